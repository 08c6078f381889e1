/*
 * Builds and wires the main window of the ImageSpec application, which previews images, lets the
 * user select a region with drawing tools and charts curves for that region. The constructor runs
 * InitializeComponent, registers the form in GlobalData, builds the language menu and creates the
 * settings subforms. It then sets every caption through ToLanguage, docks the subforms into tabs
 * and dock panels, and hooks picturePreview events. Mouse-up, mouse-move and tool-selection events
 * copy the active tool's rectangle into currentRegion and call ShowCurve. Those mouse handlers do
 * nothing while timer1 is running. The language menu is filled from the Local enum, and choosing a
 * different language saves the setting and restarts the application.
 */
using ImageSpec.Tools;
using ImageSpec.UserControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using System.Threading;
using LorvaTix.Tools;

namespace ImageSpec
{
    public partial class FormUserControl : Form, IMessageFilter
    {

        private List<MyRegion> selectPoint = new List<MyRegion>();
        private List<int> selectPosition = new List<int>();

        Pen pen = new Pen(Color.Black);

        /// <summary>
        /// Region shared by the picturePreview handlers: each of them copies the active tool's
        /// rectangle and tool type into it before calling ShowCurve, so ShowCurve and AddSeries see
        /// the latest selection.
        /// </summary>
        MyRegion currentRegion;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls and bar items below are assigned in InitializeComponent; the constructor only
        /// changes their captions, handlers and docking afterwards.
        /// </summary>
        private DockManager dockManager1;
        private BarDockControl barDockControlLeft;
        private BarManager barManager1;
        private Bar bar1;
        private Bar bar2;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlRight;
        private BarLargeButtonItem btnSave;
        private BarLargeButtonItem btnStop;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem1;
        private BarSubItem barSubItem3;
        private BarLargeButtonItem btnOpenCloseCamera;
        private BarButtonItem barButtonItem2;
        private ChartControl chartControl1;
        private DockPanel dockPanel2;
        private ControlContainer dockPanel2_Container;
        private BarLargeButtonItem btnCamera;
        private System.Windows.Forms.RadioButton rdoPixel;
        private System.Windows.Forms.ComboBox cbxPoint;
        private System.Windows.Forms.RadioButton rdoRef;
        private System.Windows.Forms.CheckBox chxShowCurve;
        private System.Windows.Forms.ListBox listBox1;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnAdd2List;
        private DevExpress.XtraEditors.SimpleButton btnSavePixelData;
        private BarLargeButtonItem btnImportWave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtZoom;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnLocationTool;
        private BarLargeButtonItem btnPreview;
        private System.Windows.Forms.Button btnMoveTool;
        private BarLargeButtonItem btnOpen;
        private BarLargeButtonItem btnWhiteCalib;
        private System.Windows.Forms.Timer timer1;
        private BarButtonItem btnClear;
        private BarLargeButtonItem btnImportWhite;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private BarLargeButtonItem btnCameraConfig;
        private BarLargeButtonItem btnRecord;
        private System.Windows.Forms.Button btnRectSelect;
        private BarStaticItem barStaticItemSize;
        private BarStaticItem barStaticItemPos;
        private BarLargeButtonItem barItemOpen;
        private BarLargeButtonItem barItemSave;
        private System.Windows.Forms.Button btnCustomZoom;
        private System.Windows.Forms.ToolTip toolTip1;
        private DockPanel dockPanel5;
        private ControlContainer dockPanel5_Container;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private BarSubItem barSubItem4;
        private BarLargeButtonItem barLargeButtonItem1;
        private BarLargeButtonItem barLargeButtonItem2;
        private BarLargeButtonItem barLargeButtonItem3;
        private BarSubItem barSubItem5;
        private BarSubItem barSubItem6;
        private BarSubItem barSubItem7;
        private BarLargeButtonItem barLargeButtonItem4;
        private DockPanel dockPanel1;
        private ControlContainer dockPanel1_Container;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private System.Windows.Forms.RadioButton rdoDisableLight;
        private System.Windows.Forms.RadioButton rdoEnableLight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnCloseLight;
        private DevExpress.XtraEditors.SimpleButton btnOpenLight;
        private DockPanel panelContainer1;
        private BarLargeButtonItem barLargeButtonItem5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private System.Windows.Forms.RadioButton rdoManual;
        private System.Windows.Forms.RadioButton rdoSync;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdoWBFactor;
        private System.Windows.Forms.RadioButton rdoWBRef;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown nudWBFactor;
        private System.Windows.Forms.Label label6;
        private BarLargeButtonItem btnWizard;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton btnWhiteFactor;
        private DevExpress.XtraEditors.SimpleButton btnViewWhiteData;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private UserControlPicture picturePreview;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chxGrid;
        private BarLargeButtonItem btnExportConfig;
        private BarStaticItem barStaticItemFileName;
        private BarLargeButtonItem btnDark;
        private System.Windows.Forms.RadioButton radioButtonDarkCurrentDisable;
        private System.Windows.Forms.RadioButton radioButtonDarkCurrentEnable;
        private System.Windows.Forms.Label label8;
        private BarLargeButtonItem barLargeBlackCalibration;
        private BarLargeButtonItem barLargeButtonItem6;
        private DevExpress.XtraEditors.SimpleButton btnClearAdd;
        private BarStaticItem barStaticItem1;
        private BarButtonItem barButtonItemExportPic;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.ComboBox comboBoxDataSmooth;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRename;
        private System.Windows.Forms.RadioButton radioButtonAdjustTypeFace;
        private System.Windows.Forms.RadioButton radioButtonAdjustTypeLine;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.SimpleButton btnGetColorParams;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private System.Windows.Forms.Button btnEllipseSelect;
        private System.Windows.Forms.Button btnPolygonSelect;
        private BarSubItem barSubItemHelp;
        private BarButtonItem barButtonItemAbout;
        private BarSubItem barSubItemLan;
        private BarToggleSwitchItem barToggleSwitchItem1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem;
        private System.Windows.Forms.RadioButton radioButtonAdjustTypeArea;
        private BarLargeButtonItem barLargeButtonItem7;

        public FormUserControl()
        {
            // Must run first: every line below reads controls that InitializeComponent creates,
            // and would hit null references if this call moved down.
            InitializeComponent();

            // Makes this instance reachable through GlobalData.formUI before camera actions are
            // registered and the subforms are created.
            GlobalData.formUI = this;

            // InitLanItems runs after this and before any ToLanguage call below, because it calls
            // GlobalData.InitTranslateTool, which the translated captions rely on.
            RegisterCameraAction();

            //初始化语言
            InitLanItems();

            // The subforms are created here because the PropertyChanged assignments and
            // DockParentControl calls further down need them to exist.
            formSimpleSetting = new FormSimpleSetting();
            
            formDeviceSetting = new FormDeviceSetting();
            
            formMotorSetting = new FormMotorSetting();
            formTakePhotos = new FormTakePhotos();
           
            formLens = new FormLens();
           

            // Makes the common-settings panel the visible tab of panelContainer1 when the window
            // opens.
            panelContainer1.ActiveChild = dockPanel5;
            //界面显示 
            toolTip1.SetToolTip(btnMoveTool, "key_move_tool".ToLanguage());
            toolTip1.SetToolTip(btnLocationTool, "key_position_tool".ToLanguage());
            toolTip1.SetToolTip(btnRectSelect, "key_reactangle_selection".ToLanguage());
            toolTip1.SetToolTip(btnCustomZoom, "key_adaptive_zomm_image".ToLanguage());
            toolTip1.SetToolTip(btnEllipseSelect, "key_ellipse_selection".ToLanguage());
            toolTip1.SetToolTip(btnPolygonSelect, "key_polygon_selection".ToLanguage());
            // Some controls get a caption twice in this block (btnOpen, btnOpenLight, barItemOpen,
            // btnStop). The later assignment is the one shown, so btnOpen and btnOpenLight end up
            // with "key_on" rather than "key_open".
            btnOpen.Caption = "key_open".ToLanguage();
            barItemOpen.Caption = "key_open".ToLanguage();
            btnOpenLight.Text = "key_open".ToLanguage();
            barSubItem1.Caption = "key_file".ToLanguage();
            barStaticItemFileName.Caption = "key_file".ToLanguage();
            btnSave.Caption = "key_save".ToLanguage();
            barItemSave.Caption = "key_save".ToLanguage();
            btnImportWave.Caption = "key_import_configuration".ToLanguage();
            btnExportConfig.Caption = "key_export_configuration".ToLanguage();
            barButtonItemExportPic.Caption = "key_export_image".ToLanguage();
            barStaticItem1.Caption = "key_export_image".ToLanguage();
            barSubItem4.Caption = "key_settings".ToLanguage();
            barLargeButtonItem1.Caption = "key_camera_settings".ToLanguage();
            barSubItem5.Caption = "key_camera_settings".ToLanguage();
            rdoEnableLight.Text = "key_enable".ToLanguage();
            rdoDisableLight.Text = "key_disable".ToLanguage();

            xtraTabPage1.Text = "key_camera".ToLanguage();
            barLargeButtonItem2.Caption = "key_motor_settings".ToLanguage();
            barSubItem6.Caption = "key_motor_settings".ToLanguage();
            xtraTabPage2.Text = "key_motor".ToLanguage();
            btnStop.Caption = "key_stop".ToLanguage();
            barLargeButtonItem3.Caption = "key_lens_setting".ToLanguage();
            barSubItem7.Caption = "key_lens_setting".ToLanguage();
            xtraTabPage3.Text = "key_lens".ToLanguage();
            btnCamera.Caption = "key_measure".ToLanguage();
            barLargeButtonItem4.Caption = "key_light_setup".ToLanguage();
            xtraTabPage4.Text = "key_light_source".ToLanguage();

            label2.Text = "key_whether_enable_light_source".ToLanguage();
            label3.Text = "key_manual_control_of_light_source".ToLanguage();
            label4.Text = "key_light_source_on_and_off_mode".ToLanguage();
            rdoSync.Text = "key_synchronized_with_measure".ToLanguage();
            btnCloseLight.Text = "key_close".ToLanguage();

            barItemOpen.Caption = "key_open".ToLanguage();
            btnOpen.Caption = "key_on".ToLanguage();
            btnOpenLight.Text = "key_on".ToLanguage();
            rdoManual.Text = "key_manual_control".ToLanguage();
           
            barLargeButtonItem5.Caption = "key_calibration_settings".ToLanguage();
            xtraTabPage5.Text = "key_calibration_settings".ToLanguage();
            
            groupBox2.Text ="key_white_balance_setting".ToLanguage();
            label6.Text = "key_calibrate_plate_reflectance".ToLanguage();
            btnViewWhiteData.Text = "key_check_curve".ToLanguage();
            rdoWBFactor.Text = "key_cofficient_of_reflectance".ToLanguage();
            rdoWBRef.Text = "key_import_from_a_file".ToLanguage();
            btnWhiteFactor.Text = "key_import".ToLanguage();

            label8.Text= "key_whether to deduct dark current".ToLanguage();
            radioButtonDarkCurrentEnable.Text= "key_yes".ToLanguage();
            radioButtonDarkCurrentDisable.Text= "key_no".ToLanguage();

            label10.Text = "key_calibration mode".ToLanguage();
            dockPanel1.Text = "key_detailed_setting".ToLanguage();
            btnWizard.Caption = "key_configuation_guide".ToLanguage();
            barSubItemHelp.Caption = "key_help".ToLanguage();
            barButtonItemAbout.Caption = "key_about".ToLanguage();
            dockPanel5.Text = "key_common_settings".ToLanguage();
            btnWhiteCalib.Caption = "key_white_balance_calibration".ToLanguage();
            btnStop.Caption = "key_stop".ToLanguage();
            chxGrid.Text = "key_show_grid".ToLanguage();

            dockPanel2.Text= "key_spectral_curve".ToLanguage();

            rdoPixel.Text = "key_original_signal".ToLanguage();
            rdoRef.Text = "key_reflectance".ToLanguage();
            label9.Text = "key_data_smoothing".ToLanguage();
            btnAdd2List.Text = "key_add".ToLanguage();
            btnDel.Text = "key_delete".ToLanguage();
            btnClearAdd.Text = "key_empty".ToLanguage();
            btnSavePixelData.Text = "key_export_signal".ToLanguage();
            btnGetColorParams.Text = "key_chroma_param".ToLanguage();
            btnOpenCloseCamera.Caption = "key_open_camera".ToLanguage();
            btnClear.Caption = "key_clear_interface".ToLanguage();
            btnDark.Caption = "key_measure_dark".ToLanguage();
            btnPreview.Caption = "key_preview".ToLanguage();
            tabPage3.Text = "key_preview_image".ToLanguage();
            // Placeholder status text with "--" values; the PictureMouseMove handler replaces it
            // with real coordinates once the mouse moves over the image.
            barStaticItemSize.Caption = "key_select_the_area".ToLanguage() + ":-- " + "key_reactangle_size".ToLanguage()+":--";
            barStaticItemPos.Caption = "key_current_position".ToLanguage() + " --";
            label1.Text = "key_actual_acquired_image".ToLanguage();

            //菜单栏
            barSubItemLan.Caption ="key_language".ToLanguage();

            //自适应工具栏
            toolStripMenuItemRename.Text = "key_rename".ToLanguage();

            chxShowCurve.Text= "key_real_time_display".ToLanguage();

            radioButtonAdjustTypeLine.Text= "key_calibration_line_summary".ToLanguage();
            radioButtonAdjustTypeFace.Text= "key_calibration_face_summary".ToLanguage();
            radioButtonAdjustTypeArea.Text= "key_calibration_area_summary".ToLanguage();
            //处理gridControl 的中文问题
            formDeviceSetting.SetFont(true, new Font("宋体", 12));

            //隐藏掉用户不能设置的 属性选项
            formDeviceSetting.HideItems = new List<string>() { "EnableLight", "ROIZoneSize", "ROIZoneOffset",
                "AcquisitionFrameRateEnable", "Width", "Height", "DisplayFrameRate", "ExposureAuto", "GainAuto", "ReferMin",
                "ReferMax","EnableReferArea","EnableWhiteBalance","WhiteBalanceFactor","WhiteCalibMode","WorkMin","WorkMax","PixelFormat"
            };


            // EnableTakePhoto is called with false on formTakePhotos before that form is docked
            // into tabPage3.
            formTakePhotos.EnableTakePhoto(false);

            //设置属性值改变的时候，触发的事件
            formDeviceSetting.PropertyChanged = OnPropertyChanged;
            // All four subforms share the single OnPropertyChanged handler. Because these are
            // plain assignments rather than +=, each one replaces any handler the subform held
            // before.
            formMotorSetting.PropertyChanged = OnPropertyChanged;

            formLens.PropertyChanged = OnPropertyChanged;
            formSimpleSetting.PropertyChanged = OnPropertyChanged;

            //将一些窗体显示到某些父容器里面
            GlobalData.DockParentControl(formDeviceSetting, xtraTabPage1);

            // Each subform is hosted inside a tab page or dock panel of this window, so it appears
            // as part of the main form and not as a separate window.
            GlobalData.DockParentControl(formMotorSetting, xtraTabPage2);
            GlobalData.DockParentControl(formLens, xtraTabPage3);
            GlobalData.DockParentControl(formTakePhotos, tabPage3);
            GlobalData.DockParentControl(formSimpleSetting, dockPanel5);

            // Checks exactly one of the three radio buttons when AdjustType is Line, Face or Area;
            // any other value leaves all three unchecked.
            radioButtonAdjustTypeLine.Checked = GlobalData.defaultSetting.AdjustType == LorvaTix.Models.Enums.EnumAdjustType.Line ? true : false;
            radioButtonAdjustTypeFace.Checked = GlobalData.defaultSetting.AdjustType == LorvaTix.Models.Enums.EnumAdjustType.Face ? true : false;
            radioButtonAdjustTypeArea.Checked = GlobalData.defaultSetting.AdjustType == LorvaTix.Models.Enums.EnumAdjustType.Area ? true : false;

            // The zoom factor arrives as a ratio and is shown as a percentage rounded to one
            // decimal, e.g. m = 1.25 gives "125%" and m = 0.33333 gives "33.3%".
            picturePreview.ZoomChanged += (m) =>
            {
                this.txtZoom.Text = $"{Math.Round(m * 100, 1)}%";
            };

            //鼠标事件触发之后
            //鼠标松开触发事件
            picturePreview.PictureMouseUp += (object o, MouseEventArgs e) =>
            {
                // Runs only when a drawing tool is active and timer1 is stopped; otherwise the
                // mouse-up leaves the chart and currentRegion untouched.
                if (picturePreview.currentTool != null && !timer1.Enabled)
                {
                    // Series are cleared before the negative-coordinate check, so an early return
                    // leaves the chart empty rather than showing the previous curve.
                    chartControl1.Series.Clear();
                    //选择区域  这里存在一个负数问题，当区域设置的为负数的时候，会出错
                    if (picturePreview.currentTool.X < 0 || picturePreview.currentTool.Y < 0)
                    {
                        return;
                    }
                    // Rectangle and tool type are stored before ShowCurve so the curve is built
                    // from the selection just finished.
                    currentRegion.rect = picturePreview.currentTool.GetRectangle();
                    currentRegion.toolType = picturePreview.currentTool.toolType;
                    ShowCurve();
                }
            };

            //鼠标移动事件触发过程
            picturePreview.PictureMouseMove += (object o, MouseEventArgs e) =>
            {
                //如果不是处于相机连续采图的时候
                if (!timer1.Enabled)
                {
                    // Converts the mouse position from control coordinates to image pixels by
                    // adding the scroll offset and dividing by the zoom, e.g. e.X = 100,
                    // hScrollValue = 50, Zoom = 2 gives X = 75; the int cast truncates fractions.
                    var pt = new Point(
                            (int)((e.X + picturePreview.hScrollValue) / picturePreview.Zoom),
                            (int)((e.Y + picturePreview.vScrollValue) / picturePreview.Zoom));
                    // The status bar shows the image pixel under the cursor, not the raw control
                    // position.
                    barStaticItemPos.Caption = string.Format("key_current_position".ToLanguage() + "{0},{1}", pt.X, pt.Y);

                    if (picturePreview.currentTool != null)
                    {
                        // Shows the active tool's origin and size as reported by currentTool,
                        // which can include negative X or Y before the checks below reject them.
                        barStaticItemSize.Caption = string.Format("key_select_the_area".ToLanguage() + "{0},{1} " + "key_reactangle_size".ToLanguage() + "{2},{3}",
                        picturePreview.currentTool.X, picturePreview.currentTool.Y, picturePreview.currentTool.Width, picturePreview.currentTool.Height);

                        // Only the Location tool updates the chart while the mouse moves, and only
                        // while StartDraw is true. The other tools refresh the chart on mouse-up
                        // instead.
                        if (picturePreview.currentTool.toolType == PictureTool.Location)
                        {
                            if (picturePreview.StartDraw)
                            {
                                // As on mouse-up, series are cleared first, so a negative position
                                // leaves the chart blank until the tool returns to non-negative
                                // coordinates.
                                chartControl1.Series.Clear();

                                //选择区域  这里存在一个负数问题，当区域设置的为负数的时候，会出错
                                if (picturePreview.currentTool.X < 0 || picturePreview.currentTool.Y < 0)
                                {
                                    return;
                                }
                                currentRegion.rect = picturePreview.currentTool.GetRectangle();

                                currentRegion.toolType = picturePreview.currentTool.toolType;
                                // Unlike the mouse-up path, the live Location path calls AddSeries
                                // for currentRegion before ShowCurve.
                                AddSeries(currentRegion);
                                ShowCurve();
                            }
                        }
                    }
                }


            };

            //选中画图工具
            picturePreview.SelectTool += (tool) =>
            {
                // The five listed tools all take the same path: the region is refreshed from
                // currentTool and ShowCurve is called. Any other PictureTool value is ignored.
                switch (tool)
                {
                    case PictureTool.Move:
                    case PictureTool.RectangleSelect:
                    case PictureTool.Location:
                    case PictureTool.PolygonSelection:
                    case PictureTool.EllipseSelect:
                        currentRegion.rect = picturePreview.currentTool.GetRectangle();
                        currentRegion.toolType = picturePreview.currentTool.toolType;
                        ShowCurve();
                        break;
                }
            };

            //开始的是手动模式
            btnMoveTool_Click(null, null);

            //控制可编辑界面
            EnabledButton(false);


            //隐藏已经打开的window 页面 
            dockPanel1.ClosingPanel+=(object o,DockPanelCancelEventArgs e)=> {
                // Cancelling the close and hiding instead keeps dockPanel1 and its contents alive,
                // so the same panel can be shown again later.
                e.Cancel = true;
                dockPanel1.Visibility = DockVisibility.Hidden;
            };


            
            // The detail panel starts floating at 400 by 600 and hidden until it is made visible.
            dockPanel1.Dock = DockingStyle.Float;
            dockPanel1.FloatSize = new Size(400, 600);
            // Places the floating panel from the current form and panel sizes, e.g. form width
            // 1200 and panel width 400 give X = 400; these sizes are read during construction,
            // before the form is shown.
            dockPanel1.FloatLocation = new Point((this.Width - dockPanel1.Width)/2, (this.Height-dockPanel1.Height)/2);
            dockPanel1.Visibility = DockVisibility.Hidden;

            initDataSmooth();
        }





        /// <summary>
        /// Rebuilds the language submenu from the Local enum: each entry's Value becomes a
        /// checkable caption, and the entry matching the current locale's description is checked.
        /// </summary>
        void InitLanItems()
        {
            // Must run before the loop, which reads GlobalData.TranslateTool.currentLocal.
            GlobalData.InitTranslateTool();

            // Clearing first lets this method run again without duplicating menu entries.
            barSubItemLan.ItemLinks.Clear();
            ArrayList items = EnumHelper.GetItems(typeof(Local));
            for (int i = 0; i < items.Count; i++)
            {
                BarCheckItem item = new BarCheckItem();
                item.Caption = (string)((DictionaryEntry)items[i]).Value;

                if (EnumHelper.ToDescription((Enum)GlobalData.TranslateTool.currentLocal) == (string)((DictionaryEntry)items[i]).Value)
                {
                    // Checked is set before CheckedChanged is attached, so marking the current
                    // language here does not invoke LanItemClick during construction.
                    item.Checked = true;
                }

                item.CheckedChanged += LanItemClick;
                barSubItemLan.AddItem(item);
            }

            // Only ZH and EN change the thread's UI culture; any other locale leaves the culture
            // as it was.
            if (GlobalData.TranslateTool.currentLocal == Local.ZH)
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh");
            }
            else if (GlobalData.TranslateTool.currentLocal == Local.EN)
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
        }

        //语言选择 变化
        void LanItemClick(object sender, ItemClickEventArgs e)
        {
            // Finds the enum entry whose Value equals the clicked item's caption, so captions must
            // be unique for the lookup to pick the right language.
            ArrayList items = EnumHelper.GetItems(typeof(Local));
            for (int i = 0; i < items.Count; i++)
            {
                if ((string)((DictionaryEntry)items[i]).Value == e.Item.Caption)
                {
                    // Uses the entry's Key, cast to int, as an index into Enum.GetNames, then
                    // parses that name back to Local. This relies on Key matching the member's
                    // position in declaration order; a failed parse skips the entry silently.
                    if (Enum.TryParse<Local>(Enum.GetNames(typeof(Local))[(int)((DictionaryEntry)items[i]).Key], out Local res))
                    {
                        // Clicking the language already in use returns without a prompt, save or
                        // restart.
                        if (defaultSetting.Local == res)
                        {
                            return;
                        }
                        else
                        {
                            // The new language takes effect only after the user confirms. The
                            // setting is saved to GlobalData.fileName before Application.Restart,
                            // so the restarted process reads the new Local when the menu is
                            // rebuilt.
                            if (MessageBox.Show("key_toggle_language_tips".ToLanguage(), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                defaultSetting.Local = res;
                                GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
                                Application.Restart();
                            }
                        }
                    }
                }
            }
        }
    }
}
