/*
 * Main window of the spectral imaging tool: it builds the docked sub-panels, attaches to the
 * shared camera held in GlobalData, and copies saved settings into its controls. The constructor
 * runs in a fixed order: controls, camera event registration, optional gray data load, sub-panel
 * docking, result tables and picture handlers, and finally UpdateData2UI. InitData is the
 * per-measurement entry point: it rebinds the camera's grab callbacks to this form through
 * ChangeInvoke and asks the camera for measure data and images. It then swaps those images into
 * the three picture controls, disposing the ones they replace. UpdateWaveIndex rebuilds the red,
 * green and blue band lists from the current wavelength table whenever binning or measure size
 * changes in the device settings panel. The camera, defaultSetting and userData are reached
 * through GlobalData on every access, so other forms sharing GlobalData see and change the same
 * objects.
 */
using LorvaTix.Globalization;
using LorvaTix.Models;
using LorvaTix.Models.Enums;
using LorvaTix.Popups;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using ImageSpec.Properties;
using ImageSpec.UserControls;
using log4net;
using log4net.Config;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Image = System.Drawing.Image;
using SizeF = System.Drawing.SizeF;
using DevExpress.XtraEditors;
using System.Data.Common;

namespace ImageSpec
{
    /// <summary>
    /// 光谱图像系统
    /// </summary>
    public partial class FormSpectralImage : Form
    {
        //摄像头
        public byte[] blackDatas;
        /// <summary>
        /// Black and white reference frames, with blackDatas declared just above. In the HDR split
        /// mode the CalibrateCompleted handler replaces them with the averaged HDR preview after a
        /// black or white calibration.
        /// </summary>
        public byte[] whiteDatas;
        /// <summary>
        /// Created in the constructor and docked into tabPage9.
        /// </summary>
        private FormTakePhotos formTakePhotos;

        /// <summary>
        /// Docked into dockPanel2. Its PropertyChanged event calls UpdateWaveIndex and, for size or
        /// horizontal binning changes, RefreshPoint as well.
        /// </summary>
        private ImageSpec.UserControls.FormDeviceSetting formDeviceSetting;

        /// <summary>
        /// Created with SetProperty and docked into dockPanel4.
        /// </summary>
        private ImageSpec.UserControls.FormDebugMotor formDebugMotor;

        /// <summary>
        /// Receives this form in its constructor and is docked into tabPage8.
        /// </summary>
        private ImageSpec.UserControls.FormWaveFit formWaveFit;
        /// <summary>
        /// Its startGrab callback starts continuous shooting on this form and then sets
        /// calcClarity.
        /// </summary>
        private ImageSpec.UserControls.FormEvaluation formEvaluation;
        /// <summary>
        /// Set by InitData before it is passed to baseCamera.InitMeasureData, so it always names
        /// the type of the latest initialisation attempt, including a failed one.
        /// </summary>
        private MeasureType MeasureType;

        /// <summary>
        /// Holds the same bitmap as pictureOrigin.Image after InitData. The next InitData disposes
        /// that bitmap when it swaps images, so a reference kept from before that call points to a
        /// disposed image.
        /// </summary>
        private Bitmap originBmp;
        /// <summary>
        /// Starts as an empty GrayData; the constructor replaces it with the contents of
        /// grayData.xml under ApplyDataPath when that file exists.
        /// </summary>
        public GrayData grayData = new GrayData();
        private float[][] currentDivData;
        public byte[] currentData;
        /// <summary>
        /// 平均测量值
        /// </summary>
        private DataTable AvgMeasureTable;

        /// <summary>
        /// Built with the same layout as AvgMeasureTable: an int "序号" column followed by 31 float
        /// wavelength columns. It is bound to gridControl2.
        /// </summary>
        private DataTable FitTable;

        /// <summary>
        /// Set back to zero by the GrabStarted callback at the start of each grab.
        /// </summary>
        private int grabedNum;
        /// <summary>
        /// Starts with DefaultSetting.CameraPixelNum entries. InitData replaces it with a fresh
        /// array sized to the camera height, so any values stored before that call are dropped.
        /// </summary>
        float[] refData = new float[DefaultSetting.CameraPixelNum];
        List<float[][]> DivDataList = new List<float[][]>();
        List<float[][]> TestDataDiv_FIT = new List<float[][]>();
        List<byte[]> TestData_FIT = new List<byte[]>();
        /// <summary>
        /// Both refresh flags are cleared by InitData at the start of each measurement.
        /// </summary>
        private bool refreshControl2 = false;
        private bool refreshControl1 = false;

        private FormCurve formCurve;

        public Action<float[]> ShowCurveEvent;

        private bool ledMode;
        private bool sciMode;

        /// <summary>
        /// InitData clears it. The evaluation panel's startGrab handler sets it to true only after
        /// the continuous-shot handler has returned.
        /// </summary>
        private bool calcClarity = false;

        private Pen pen = new Pen(Brushes.Red);

        #region Controls
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnConnectDevice;
        private DevExpress.XtraEditors.SimpleButton btnStopGrab;
        private DevExpress.XtraEditors.SimpleButton btnContinuousShot;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private DevExpress.XtraEditors.SimpleButton btnMeasure;
        private System.Windows.Forms.ComboBox cbxPoint;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.RadioButton rdoRef;
        private System.Windows.Forms.RadioButton rdoPixel;
        private DevExpress.XtraEditors.SimpleButton btnBlack;
        private DevExpress.XtraEditors.SimpleButton btnWhite;
        private DevExpress.XtraEditors.SimpleButton btnFit;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btnYZMeasure;
        private System.Windows.Forms.TabPage tabPage3;
        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.CheckBox chxShowCurve;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// The three band lists are refilled by UpdateWaveIndex. Their selected indexes are stored
        /// in defaultSetting as rIndex, gIndex and bIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxR;
        private System.Windows.Forms.ComboBox cbxG;
        private System.Windows.Forms.ComboBox cbxB;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevExpress.XtraEditors.SimpleButton btnMode;
        private DevExpress.XtraEditors.SimpleButton btnLED;
        /// <summary>
        /// Its Minimum and Maximum are copied from nudWhiteStartX and nudWhiteEndX in
        /// UpdateData2UI.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudWhite;
        private DevExpress.XtraEditors.SimpleButton btnSetWhite;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.RadioButton rdoSci;
        private System.Windows.Forms.RadioButton rdoSce;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnInnerWhite;
        private System.Windows.Forms.NumericUpDown nudWhiteStartX;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.NumericUpDown nudWhiteEndX;
        private UserControlPicture pictureOrigin;
        private DevExpress.XtraEditors.SimpleButton btnWeightCoefficient;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.RadioButton rdoFastTest;
        private System.Windows.Forms.RadioButton rdoHighTest;
        private System.Windows.Forms.CheckBox chxInnerWhite;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox txtRectSelectY;
        private System.Windows.Forms.Button btnRectSelect;
        private System.Windows.Forms.TextBox txtRectSelectX;
        private System.Windows.Forms.TrackBar trackBarMagic;
        private System.Windows.Forms.Button btnMagicTool;
        private System.Windows.Forms.Button btnMoveTool;
        private System.Windows.Forms.TextBox txtMagicValue;
        private System.Windows.Forms.Label lblZoomStd;
        private System.Windows.Forms.Label lbl_LabStd;
        private UserControlPicture picturePreview;
        private System.Windows.Forms.Label lblPreviewZoom;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DevExpress.XtraEditors.SimpleButton btnSaveCaliberSet;
        private DevExpress.XtraEditors.SimpleButton btnDeleteCaliber;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown nudFactor;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.NumericUpDown nudTimeSpan;
        private System.Windows.Forms.Button btnPolygon;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.NumericUpDown nudLaserPosition;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.CheckBox chxEnabledLaser;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private UserControlPicture picturePreviewOrigin;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.ListBox listBox1;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnAdd2List;
        private System.Windows.Forms.CheckBox chxLedControl;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its Maximum, and trackBar2's, are set to the preview image width in InitData.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudMarkLine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar trackBar2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        /// <summary>
        /// Started with a 50 ms interval when a grab starts and stopped when it stops; both calls
        /// go through BeginInvoke.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox chxCaliberTimer;
        private System.Windows.Forms.CheckBox chxAvgTest;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel3;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel4;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel4_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel5;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel5_Container;
        private System.Windows.Forms.Button btnSaveStd;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnAdd;
        private DevExpress.XtraBars.Navigation.NavigationFrame navigationFrame1;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage1;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TextBox txtInstrumentSerial;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtOriginalNum;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtFileCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtFileSerial;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.SimpleButton btnImportConfig;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtMaxSignal;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RadioButton rdoAxisWaveLength;
        private System.Windows.Forms.RadioButton rdoAxisNumber;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown nudBlackTime;
        private System.Windows.Forms.NumericUpDown nudInnerWhiteTime;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown nudWhiteTime;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private System.Windows.Forms.Label lblFrame;
        private System.Windows.Forms.ComboBox cbxCameraType;
        /// <summary>
        /// Filled with EnumCalcDivMode descriptions; its handler maps the chosen text back to the
        /// enum in defaultSetting.calcDivType.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxCalcDivType;
        private DevExpress.XtraEditors.SimpleButton btnReadGrayData;
        private System.Windows.Forms.TabPage tabPage8;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage3;
        private System.Windows.Forms.TrackBar trackBar3;
        private System.Windows.Forms.NumericUpDown nudMarkLine2;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabPage tabPage10;
        private DevExpress.XtraEditors.SimpleButton btnClarity;
        private System.Windows.Forms.TabPage tabPage11;
        private DevExpress.XtraEditors.SimpleButton btnReMeasure;
        private DevExpress.XtraEditors.SimpleButton btnBase64;
        private DevExpress.XtraEditors.SimpleButton btnDeleteSelect;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestData;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private DevExpress.XtraEditors.SimpleButton btnReadCaliber;
        private DevExpress.XtraEditors.SimpleButton btnDownCaliber;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        /// <summary>
        /// Its index is chosen from defaultSetting.deviceType at the end of UpdateData2UI.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxDeviceType;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown nudBokuan;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox chxAutoScrol;
        private DevExpress.XtraEditors.SimpleButton btnExportWave;
        #endregion

        #region Form trigger
        /// <summary>
        /// Steps run in a fixed order. Camera registration comes before docking, and UpdateData2UI
        /// comes last, once the tables, sub-panels and picture handlers exist.
        /// </summary>
        public FormSpectralImage()
        {
            InitializeComponent();
            GlobalData.InitTranslateTool();
            formTakePhotos = new FormTakePhotos();
            // Fills WaveLength with its own index (0, 1, 2, …), giving the chart a plain
            // pixel-number axis before any wavelengths are loaded.
            for (int i = 0; i < WaveLength.Length; i++)
            {
                WaveLength[i] = i;
            }
            // When the camera cannot be created, RegisterCameraAction returns without attaching
            // handlers and construction continues.
            RegisterCameraAction();
            // Gray data from the file replaces the default instance only when the file exists;
            // otherwise the empty GrayData is kept.
            if (File.Exists(GlobalData.ApplyDataPath + "\\grayData.xml"))
            {
                grayData = XmlHelper.XmlToModel<GrayData>(GlobalData.ApplyDataPath + "\\grayData.xml") as GrayData;

            }
            //图谱融合对话框
            GlobalData.DockParentControl(formTakePhotos, tabPage9);

            //图像参数对话框
            formDeviceSetting = new UserControls.FormDeviceSetting();
            formDeviceSetting.showMode = true;
            formDeviceSetting.SetFont(true, null);
            // ImageHeight is hidden from the device settings panel, so it cannot be edited here.
            formDeviceSetting.HideItems = new List<string>() { "ImageHeight" };

            GlobalData.DockParentControl(formDeviceSetting, dockPanel2);

            // Vertical binning changes only which rows map to wavelengths, while measure size or
            // horizontal binning also move the measuring points, so those two also refresh the
            // points.
            formDeviceSetting.PropertyChanged += (e, o) =>
            {
                     
                // The first lambda argument carries the changed property name. Any name other than
                // the three checked here is ignored.
                if (e == "BinningVertical")
                {
                    UpdateWaveIndex();
                }
                else if (e == "MeasureSize" || e == "BinningHorizontal")
                {
                    UpdateWaveIndex();
                    RefreshPoint();
                }
            };
            //调试电机对话框
            formDebugMotor = new UserControls.FormDebugMotor();
            formDebugMotor.SetProperty();
            GlobalData.DockParentControl(formDebugMotor, dockPanel4);
            //波长全色校正对话框
            formWaveFit = new UserControls.FormWaveFit(this);
            GlobalData.DockParentControl(formWaveFit, tabPage8);

            formEvaluation = new FormEvaluation();
            // An evaluation grab starts continuous shooting and then sets the clarity flag.
            formEvaluation.startGrab += () =>
            {
                // The click handler is called directly with a null sender and null event
                // arguments.
                btnContinuousShot_Click(null, null);
                calcClarity = true;
            };
            GlobalData.DockParentControl(formEvaluation, tabPage11);
            GlobalData.DockParentControl(new FormFocalLength(), tabPage10);

            // ChangeInvoke sets the same field again, so the form that most recently ran InitData
            // is the one GlobalData points to.
            GlobalData.formUI = this;

            //初始化鼠标指针
            if (CursorHelper.magicCursor == null)
            {
                // Each cursor is built from an embedded resource only when CursorHelper does not
                // already hold one. Later instances of this form therefore reuse the same static
                // cursor objects.
                CursorHelper.magicCursor = new Cursor(new MemoryStream(Resources.MagicWandToolCursor));
            }

            if (CursorHelper.rectSelectCursor == null)
            {
                CursorHelper.rectSelectCursor = new Cursor(new MemoryStream(Resources.RectangleSelectToolCursor));
            }

            if (CursorHelper.moveCursor == null)
            {
                CursorHelper.moveCursor = new Cursor(new MemoryStream(Resources.PanToolCursor));
            }

            if (CursorHelper.shapeCursor == null)
            {
                CursorHelper.shapeCursor = new Cursor(new MemoryStream(Resources.ShapeToolCursor));
            }
            // Both preview pictures get their own paint handlers, one per control.
            picturePreview.PicturePaint += pictureBox_Paint;
            picturePreviewOrigin.PicturePaint += pictureBox_Paint2;
            toolTip1.SetToolTip(btnMoveTool, "移动图片");
            toolTip1.SetToolTip(btnRectSelect, "连续区域选择颜色");
            toolTip1.SetToolTip(btnMagicTool, "矩形框选择颜色");
            toolTip1.SetToolTip(btnPolygon, "多边形选择颜色");

            // The two tables are built here and bound to the grids below. Grid columns follow the
            // DataTable columns, so the layout comes from this setup code.
            AvgMeasureTable = new System.Data.DataTable("平均测量数据");

            FitTable = new System.Data.DataTable("定标数据");

            // The leading int column is the sequence number, ahead of the wavelength columns added
            // in the loop.
            AvgMeasureTable.Columns.Add(new System.Data.DataColumn("序号", typeof(int)));
            FitTable.Columns.Add(new System.Data.DataColumn("序号", typeof(int)));
            // 31 columns cover 400 to 700 nm in 10 nm steps: column i is 400 + 10·i nm, so i = 30
            // gives 700 nm.
            for (int i = 0; i < 31; i++)
            {
                AvgMeasureTable.Columns.Add(new System.Data.DataColumn(string.Format("{0}nm", (400 + 10 * i)), typeof(float)));
                FitTable.Columns.Add(new System.Data.DataColumn(string.Format("{0}nm", (400 + 10 * i)), typeof(float)));
            }

            // Each grid is refreshed and its columns are sized to fit right after binding, so the
            // empty tables show their headers at a readable width.
            gridControl1.DataSource = AvgMeasureTable;
            gridView1.RefreshData();
            gridView1.BestFitColumns();
            gridControl2.DataSource = FitTable;
            gridView2.RefreshData();
            gridView2.BestFitColumns();

            //禁用大部分按钮
            EnableButtons(false);


            // The origin picture paints through pictureOrigin_Paint and reports clicks through
            // pictureOrigin_MouseUp.
            pictureOrigin.PicturePaint += pictureOrigin_Paint;

            pictureOrigin.PictureMouseUp += pictureOrigin_MouseUp;
            // The zoom factor is shown as a percentage, so m = 1.5 gives "150%".
            pictureOrigin.ZoomChanged += (m) =>
            {
                lblZoomStd.Text = string.Format("{0}%", m * 100);
            };
            picturePreview.ZoomChanged += (m) =>
            {
                lblPreviewZoom.Text = string.Format("{0}%", m * 100);
            };
            picturePreviewOrigin.ZoomChanged += (m) =>
            {
                // The factor is cut to a whole percent before it reaches the track bar, and the
                // label shows the track bar's value. For example, 0.755 gives 75 and "75%".
                trackBar1.Value = (int)(m * 100);
                label28.Text = string.Format("{0}%", trackBar1.Value);
            };
            // This is a plain assignment, so it replaces any callback set earlier on the polygon
            // tool. Closing a polygon then calls ShowColor.
            pictureOrigin.polygonTool.PolygonSelected = () =>
            {
                ShowColor();
            };
            // Runs last because it sets controls whose handlers rely on the grids, tables and
            // sub-forms created above.
            UpdateData2UI();
        }
        #endregion

        #region Private UI Property
        /// <summary>
        /// Read through GlobalData on every access, so it always reflects the object GlobalData
        /// currently holds.
        /// </summary>
        private UserData userData { get { return GlobalData.userData; } }
        #endregion

        /// <summary>
        /// The data callbacks are set with plain assignment, so each call replaces the previous
        /// target instead of adding a second one. The handlers in RegisterCameraAction use +=
        /// instead and accumulate.
        /// </summary>
        public void ChangeInvoke()
        {
            GlobalData.formUI = this;
            // The camera is shared through GlobalData, so its callbacks are rebound to this form
            // every time InitData runs; whichever form called ChangeInvoke last receives the grab
            // data.
            GlobalData.baseCamera.GrabDivData = OnGrabMeasureData;

            GlobalData.baseCamera.MeaureCompleted = OnMeasureCompleted;
            // baseCamera is the private property over GlobalData.baseCamera, so this sets the
            // callback on the same camera object as the two lines above.
            baseCamera.GrabStarted = (o, e) =>
             {
                 // Resets the frame count for each new grab so the timer display starts from zero.
                 grabedNum = 0;
                 // The grab-started callback may arrive off the UI thread, so the timer is started
                 // through BeginInvoke; the counter reset above runs immediately on the calling
                 // thread.
                 BeginInvoke(new Action(() =>
                 {
                     timer1.Interval = 50;
                     timer1.Start();
                 }));
                 EnableButtons(false);
             };
            // Mirrors GrabStarted: buttons come back and the timer is stopped through BeginInvoke
            // so it runs on the UI thread.
            baseCamera.GrabStopped = (o, e) =>
             {
                 EnableButtons(true);
                 BeginInvoke(new Action(() =>
                 {
                     timer1.Stop();
                 }));

             };
            // Short-data frames are routed to OnGrabShortData in the same way as the divided data
            // above.
            baseCamera.GrabShortData = OnGrabShortData;
        }



        #region Camera operation

        /// <summary>
        /// 注册摄像头相关的事件
        /// </summary>
        private void RegisterCameraAction()
        {

            // Creates the shared camera in GlobalData; the baseCamera property below reads it back
            // from there.
            GlobalData.InitBaslerCamera();
            //摄像头尚未初始化
            if (baseCamera == null)
            {
                return;
            }
            //摄像头打开事件
            baseCamera.CameraOpened += OnCameraOpened;

            //摄像头关闭事件
            baseCamera.CameraClosed += OnCameraClosed;

            //摄像头移动电机时,通知移动事件
            baseCamera.LocationChanged += OnMotorLocationChanged;


            //摄像头开始移动电机
            baseCamera.ActionStarted += (MeasureType o, string e) =>
            {
                // The start and completion handlers ignore their arguments. Buttons are disabled
                // for the whole motor action and enabled again when it completes.
                EnableButtons(false);
            };

            //摄像头结束移动电机
            baseCamera.ActionCompleted += (MeasureType o) =>
            {
                EnableButtons(true);
            };

            // The second argument is not read. The handler uses only the calibration type and the
            // camera's HDR preview.
            baseCamera.CalibrateCompleted += (type, data) =>
             {
                 // Only the HDR split mode replaces the black and white reference arrays with the
                 // averaged HDR preview; other modes leave them unchanged.
                 if (defaultSetting.calcDivType == EnumCalcDivMode.HDR)
                 {
                     if (type == MeasureType.WhiteCalibrate)
                     {
                         // AverageData supplies the new reference array. The previous array is
                         // replaced, not updated in place.
                         whiteDatas = baseCamera.previewHdr.AverageData();
                     }
                     else if (type == MeasureType.BlackCalibrate)
                     {
                         blackDatas = baseCamera.previewHdr.AverageData();
                     }
                 }
             };
        }
        #endregion


        #region Private Property
        /// <summary>
        /// Can be null when the camera could not be created. RegisterCameraAction checks for that
        /// before attaching handlers.
        /// </summary>
        private BaseCamera baseCamera { get { return GlobalData.baseCamera; } }

        private DefaultSetting defaultSetting { get { return GlobalData.defaultSetting; } }

        #endregion


        #region Private operation
        /// <summary>
        /// 初始化信息
        /// </summary>
        /// <param name="type"></param>
        public string InitData(MeasureType type)
        {
            // Cleared first so a clarity flag set by an earlier evaluation grab does not carry
            // over into this measurement.
            calcClarity = false;
            // Callbacks are rebound before InitMeasureData, so anything the camera reports during
            // initialisation reaches this form.
            ChangeInvoke();
            refreshControl1 = false;
            refreshControl2 = false;
            this.MeasureType = type;

            MeasureData measureData;
            Bitmap bmp;
            // A non-empty message means initialisation failed; the method returns it straight away
            // and leaves the images and measure data as they were.
            string msg = baseCamera.InitMeasureData(this.MeasureType, out measureData, out bmp);

            if (!string.IsNullOrEmpty(msg))
            {
                return msg;
            }
            // The old preview image is held and disposed only after the new one is assigned, so
            // the control never paints a disposed bitmap.
            Image temp = picturePreview.Image;
            // The preview images come from the camera's previewBmp and previewOriginBmp, not from
            // the bmp returned through the out parameter.
            picturePreview.Image = GlobalData.baseCamera.previewBmp;
            if (temp != null)
            {
                temp.Dispose();
            }
            temp = picturePreviewOrigin.Image;
            picturePreviewOrigin.Image = GlobalData.baseCamera.previewOriginBmp;
            if (temp != null)
            {
                temp.Dispose();
            }
            // The mark line and its track bar are capped at the preview width, so a marker cannot
            // sit past the image edge.
            nudMarkLine.Maximum = picturePreviewOrigin.Image.Width;
            trackBar2.Maximum = picturePreviewOrigin.Image.Width;
            // Reference values are stored one per sensor row, so the array is resized to the
            // connected camera's height rather than the default pixel count.
            refData = new float[baseCamera.baslerHeight];//参考值数据：按照像素保存
            temp = pictureOrigin.Image;
            // The old measurement points are cleared before the new set is attached, so the
            // picture does not keep stale points.
            if (pictureOrigin.measureData != null)
            {
                pictureOrigin.measureData.Clear();
            }
            // The picture control and stdMeasureData share the same MeasureData object.
            pictureOrigin.measureData =stdMeasureData= measureData;

            // originBmp and the picture control receive the same bitmap object.
            pictureOrigin.Image = originBmp = bmp;
            if (temp != null)
            {
                temp.Dispose();
            }

            return msg;
        }

        /// <summary>
        /// A null selection (for example after the items are cleared) leaves the setting unchanged.
        /// </summary>
        private void cbxCalcDivType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxCalcDivType.SelectedItem != null)
            {
                // The items are enum descriptions added in UpdateData2UI, so the description text
                // is turned back into its EnumCalcDivMode value.
                defaultSetting.calcDivType = PropertyHelper.GetEnumByDescription<EnumCalcDivMode>(cbxCalcDivType.SelectedItem.ToString());




            }
        }


        /// <summary>
        /// Rebuilds the three band combo boxes from the wavelength table. Which bands are listed
        /// depends on whether the camera is connected and whether ROI mode is on. Saved band
        /// selections are then restored, clamped to the new lists.
        /// </summary>
        private void UpdateWaveIndex()
        {

            //读取波长数据
            defaultSetting.GetWavelength();

            // The freshly read camera wavelengths are handed to MyStringConverter, so it works
            // from the same table as the lists built below.
            MyStringConverter.SetValues(defaultSetting.WaveLengths_Camera);

            cbxR.Items.Clear();
            cbxG.Items.Clear();
            cbxB.Items.Clear();
            // The offset and size are read up front but used only in the ROI branch.
            int offset = defaultSetting.ROIZoneOffset;
            int size = defaultSetting.ROIZoneSize;
            // There are three cases: connected with ROI on, connected with ROI off, and not
            // connected. With no camera, the whole wavelength table is listed.
            if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect)
            {
                if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
                {


                    // With ROI mode on, only bands from offset to offset+size-1 are listed, but
                    // the label keeps the absolute band number (i + 1), so combo index 0 stands
                    // for band offset+1.
                    for (int i = offset; i < offset + size; i++)
                    {
                        // Each label is the one-based band number and the wavelength with one
                        // decimal. For example, with offset 10 the first item is band 11, and a
                        // wavelength of 550 prints as "550.0".
                        cbxR.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));
                        cbxG.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));
                        cbxB.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));
                    }
                }
                else
                {
                    // Lists the smaller of the sensor height and the wavelength table length, so
                    // an index never goes past either array.
                    for (int i = 0; i < (GlobalData.baseCamera.baslerHeight > defaultSetting.WaveLengths_Camera.Length ? defaultSetting.WaveLengths_Camera.Length : GlobalData.baseCamera.baslerHeight); i++)
                    {
                        cbxR.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));
                        cbxG.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));
                        cbxB.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));
                    }
                }
            }
            else
            {
                // Without a connected camera there is no sensor height to bound the list, so every
                // wavelength entry gets an item.
                for (int i = 0; i < GlobalData.defaultSetting.WaveLengths_Camera.Length; i++)
                {
                    cbxR.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));

                    cbxG.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));

                    cbxB.Items.Add(string.Format("{0}:{1}nm", i + 1, defaultSetting.WaveLengths_Camera[i].ToString("f1")));
                }
            }
            // Handlers are detached while the selection is set, so restoring saved indexes does
            // not trigger the band-change logic.
            cbxR.SelectedIndexChanged -= cbxR_SelectedIndexChanged;
            cbxG.SelectedIndexChanged -= cbxG_SelectedIndexChanged;
            cbxB.SelectedIndexChanged -= cbxB_SelectedIndexChanged;


            // Saved band indexes are clamped to the last item when the list shrinks, and the
            // clamped value is written back into the settings. With an empty list this gives -1,
            // which clears the selection.
            cbxR.SelectedIndex = defaultSetting.rIndex = defaultSetting.rIndex > cbxR.Items.Count - 1 ? cbxR.Items.Count - 1 : defaultSetting.rIndex;

            cbxG.SelectedIndex = defaultSetting.gIndex = defaultSetting.gIndex > cbxG.Items.Count - 1 ? cbxG.Items.Count - 1 : defaultSetting.gIndex;
            cbxB.SelectedIndex = defaultSetting.bIndex = defaultSetting.bIndex > cbxB.Items.Count - 1 ? cbxB.Items.Count - 1 : defaultSetting.bIndex;

            // Handlers are reattached only after all three selections are set, so later user
            // changes run them again.
            cbxR.SelectedIndexChanged += cbxR_SelectedIndexChanged;
            cbxG.SelectedIndexChanged += cbxG_SelectedIndexChanged;
            cbxB.SelectedIndexChanged += cbxB_SelectedIndexChanged;


        }

        //更新数据到UI
        private void UpdateData2UI()
        {

            // Copies values from defaultSetting and userData into the controls. Band lists and
            // measuring points are rebuilt along the way.
            txtFileCode.Text = defaultSetting.OriginalNum;
            txtFileSerial.Text = defaultSetting.InstrumentSerial;
            // NumericUpDown throws ArgumentOutOfRangeException when a value falls outside its
            // Minimum and Maximum, so stored values must fit the ranges set on these controls.
            nudFactor.Value = (decimal)defaultSetting.factor;
            // Bands are rebuilt before the points are refreshed, the same order the MeasureSize
            // handler uses.
            UpdateWaveIndex();
            //更新测量点
            RefreshPoint();
            // Both radio buttons follow one stored mode. If testMode is neither SCI nor SCE, both
            // stay unchecked.
            rdoSci.Checked = userData.testMode == EnumTestMode.SCI;
            rdoSce.Checked = userData.testMode == EnumTestMode.SCE;
            nudWhiteStartX.Value = defaultSetting.minInnerWhitePos;
            nudWhiteEndX.Value = defaultSetting.maxInnerWhitePos;
            // The range of nudWhite is taken from the two position boxes after they are set. For
            // example, positions 100 and 900 allow values from 100 to 900.
            nudWhite.Minimum = nudWhiteStartX.Value;
            nudWhite.Maximum = nudWhiteEndX.Value;
            // The speed radios follow the same rule. A speed other than Fast or HighQuality leaves
            // both unchecked.
            rdoFastTest.Checked = userData.testSpeed == EnumTestSpeed.Fast;
            rdoHighTest.Checked = userData.testSpeed == EnumTestSpeed.HighQuality;
            chxInnerWhite.Checked = userData.EnableInnerWhite;
            ShowCaliber(dataGridView1, defaultSetting.caliberInfos);
            // The second grid always shows four entries in this order: black, white, fit, then
            // verify caliber info.
            List<CaliberInfo> list = new List<CaliberInfo>();
            list.Add(defaultSetting.blackCaliberInfo);
            list.Add(defaultSetting.whiteCaliberInfo);
            list.Add(defaultSetting.fitCaliberInfo);
            list.Add(defaultSetting.verifyCaliberInfo);
            ShowCaliber(dataGridView2, list);
            nudLaserPosition.Value = (decimal)defaultSetting.laserPosition;
            chxEnabledLaser.Checked = defaultSetting.EnableLaser;
            chxLedControl.Checked = defaultSetting.ledControl;
            chxCaliberTimer.Checked = defaultSetting.caliberTimer;

            cbxCameraType.Items.Clear();
            // Items follow the enum's declaration order, each shown by its description. The
            // handler is detached while the saved type is selected, so startup does not run the
            // camera-type change logic.
            foreach (Enum value in Enum.GetValues(typeof(EnumCameraType)))
            {
                cbxCameraType.Items.Add(PropertyHelper.GetEnumDescription(value));
            }
            cbxCameraType.SelectedIndexChanged -= cbxCameraType_SelectedIndexChanged;
            cbxCameraType.SelectedItem = PropertyHelper.GetEnumDescription(defaultSetting.cameraType);
            cbxCameraType.SelectedIndexChanged += cbxCameraType_SelectedIndexChanged;

            //UI显示切分方式  单次曝光 多曝光
            cbxCalcDivType.Items.Clear();
            foreach (Enum value in Enum.GetValues(typeof(EnumCalcDivMode)))
            {
                cbxCalcDivType.Items.Add(PropertyHelper.GetEnumDescription(value));
            }
            // The handler for this combo stays attached. Selecting here runs
            // cbxCalcDivType_SelectedIndexChanged, which writes the enum for that description back
            // into calcDivType.
            cbxCalcDivType.SelectedItem = PropertyHelper.GetEnumDescription(defaultSetting.calcDivType);

            //最大信号值
            txtMaxSignal.Text = defaultSetting.SignalThreshold.ToString();

            // The stored times are divided by 1000 and then by 60, so the values appear to be
            // milliseconds shown as minutes; for example 1,800,000 gives 30. Any remainder is lost
            // in the integer divisions if the fields are integral.
            nudWhiteTime.Value = (decimal)(userData.WhiteTime / 1000 / 60);
            nudBlackTime.Value = (decimal)(userData.BlackTime / 1000 / 60);
            nudInnerWhiteTime.Value = (decimal)(userData.InnerWhiteTime / 1000 / 60);
            // Uses the first motor's time span; First() throws if the motor list is empty.
            nudTimeSpan.Value = (decimal)defaultSetting.motorList.First().timeSpan;
            // Maps several device types to combo index 1, CS828 to index 0, and every other type
            // to index 2.
            if (defaultSetting.deviceType == EnumDeviceType.CS3510FA || defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
            {
                cbxDeviceType.SelectedIndex = 1;
            }
            else if (defaultSetting.deviceType == EnumDeviceType.CS828)
            {
                cbxDeviceType.SelectedIndex = 0;
            }
            else
            {
                cbxDeviceType.SelectedIndex = 2;
            }
            nudBokuan.Value = (decimal)defaultSetting.Bokuan;
        }

        /// <summary>
        /// 记录被选中的点
        /// </summary>
        private int selectIndex = -1;
        private bool xAxisType = true;



        /// <summary>
        /// Axis array sized for up to 1200 samples; the constructor fills it with index values.
        /// </summary>
        double[] WaveLength = new double[1200];

        /// <summary>
        /// 标准板像素数据
        /// </summary>
        MeasureData stdMeasureData;
        private PickData stdData;

        #endregion
    }
}
