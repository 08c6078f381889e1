/*
 * Runs the main window of a spectral image viewer. On load it starts the camera and translation
 * tools, creates the camera, motor, lens, common-settings and photo sub-forms, and docks them into
 * the designer's tabs and panels. It sends every sub-form's PropertyChanged callback to one
 * dispatcher, which keeps the sub-forms in step with each other. Opening a .spe or .hdr file loads
 * a SpecStream and renders an RGB preview off the UI thread. Spectra are plotted in the chart
 * either per image column from raw or reflectance buffers, or per selected region through the
 * picture tools, with optional moving-average smoothing. All settings live in the shared
 * GlobalData.defaultSetting object, so the sub-forms must exist before UpdateUI reads it.
 */
using LorvaTix.Popups;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using ImageSpec.Spectral;
using ImageSpec.UserControls;
using ImageSpec.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraCharts;
using ColorScience;
using LorvaTix.Models.Enums;
using LorvaTix.Tools;

namespace ImageSpec
{
    public partial class FormMain : Form
    {
        #region 变量定义

        /// <summary>
        /// Expression-bodied, so every read goes back to GlobalData.defaultSetting; if that global
        /// object is replaced, this form sees the new one at once.
        /// </summary>
        private DefaultSetting defaultSetting => GlobalData.defaultSetting;

        /// <summary>
        /// 当前选择的点
        /// </summary>
        private List<int> selectPosition = new List<int>();

        /// <summary>
        /// 当前选择的框
        /// </summary>
        private List<FormUserControl.MyRegion> selectPoint = new List<FormUserControl.MyRegion>();

        /// <summary>
        /// Created in FormMain_Load rather than here, so UpdateUI, EnableLightButton and
        /// OnPropertyChanged may only run after the form has loaded.
        /// </summary>
        private FormSimpleSetting formSimpleSetting;      //常用参数设置窗口
        private FormDeviceSetting formDeviceSetting;        //相机参数
        private FormMotorSetting formMotorSetting;          //电机
        private FormLens formLens;                          //镜头
        private FormTakePhotos formTakePhotos;              //照片捕获

        /// <summary>
        /// Set by OpenFile and released by ClearData; ShowCurve, AddSeries, AddCurrentSeries and
        /// BtnCustomZoom do nothing while it is null.
        /// </summary>
        private SpecStream spec;                            //当前打开的光谱图像
        /// <summary>
        /// Read by ShowCurve as 16-bit samples laid out band by band: the value for band b and
        /// column p starts at byte (b * Samples + p) * 2.
        /// </summary>
        private byte[] currentData;                         //当前原始信号
        /// <summary>
        /// Uses the same band-major layout as currentData, with one float per sample, so band b and
        /// column p sit at index b * Samples + p.
        /// </summary>
        private float[] currentFData;                       //当前反射率
        /// <summary>
        /// The region being drawn in the picture. ShowCurve plots it only when it is not already in
        /// selectPoint.
        /// </summary>
        private FormUserControl.MyRegion currentRegion;     //当前选框

        #endregion

        #region 构造函数

        public FormMain()
        {
            // Creates the designer controls. The sub-forms are not created here, which is why
            // FormMain_Load does that before calling UpdateUI.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// 菜单文件
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The camera is set up first because RefreshPoint, called from UpdateUI at the end of
            // this method, reads GlobalData.baseCamera to fill the column list.
            GlobalData.InitBaslerCamera();

            //初始化菜单栏语言
            InitLanItems();  //初始化语言

            #region 菜单栏按键 初始化

            // The sub-forms must be created before their PropertyChanged delegates are assigned
            // and before they are docked, because both steps dereference them.
            formSimpleSetting = new FormSimpleSetting();                 // 菜单栏中的常用设置
            formDeviceSetting = new FormDeviceSetting();                 //菜单栏中相机按键 窗口
            formMotorSetting = new FormMotorSetting();
            formLens = new FormLens();

            formTakePhotos = new FormTakePhotos();

            //添加事件
            formDeviceSetting.PropertyChanged = OnPropertyChanged;
            // All sub-forms share one callback, so any setting change, from whichever sub-form,
            // goes through the switch in OnPropertyChanged.
            formMotorSetting.PropertyChanged = OnPropertyChanged;
            formLens.PropertyChanged = OnPropertyChanged;
            formSimpleSetting.PropertyChanged = OnPropertyChanged;

            // Each sub-form goes into the detail tab with the same position as its index in
            // ShowTabPage: 0 camera, 1 motor, 2 lens.
            GlobalData.DockParentControl(formDeviceSetting, xtraTabPageCamera);
            GlobalData.DockParentControl(formMotorSetting, xtraTabPageMotor);
            GlobalData.DockParentControl(formLens, xtraTabPageLens);
            GlobalData.DockParentControl(formSimpleSetting, dockPanelCommonSettings);
            GlobalData.DockParentControl(formTakePhotos, tabPage3);

            #endregion

            // Must come last. It calls into formSimpleSetting, formMotorSetting, formLens and
            // formTakePhotos, which would be null before the lines above.
            UpdateUI();     //根据用户配置文件  刷新常用参数
        }

        #region 菜单栏 文件按键

        //打开文件
        private void BarLargeButtonItemOpenFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFile();
        }

        //保存文件
        private void BarLargeButtonItemSaveFile_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        //导入配置
        private void BarLargeButtonItemImportSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        //导入白板数据
        private void BarLargeButtonItemImportWhiteBandData_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        //导入相机配置
        private void BarLargeButtonItemImportCameraSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        //导出配置
        private void BarLargeButtonItemExportSetting_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        //导出图片
        private void BarLargeButtonItemExportImage_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 菜单栏 设置按钮

        //相机配置
        private void BarLargeButtonItemCameraSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The index picks a page in the order xtraTabControl1.TabPages was filled: 0 camera, 1
            // motor, 2 lens, 3 light source, 4 calibration.
            ShowTabPage(0);
        }

        //电机配置
        private void BarLargeButtonItemMotorSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(1);
        }

        //镜头配置
        private void BarLargeButtonItemLensSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(2);
        }

        //光源配置
        private void BarLargeButtonItemLightSourceSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(3);
        }

        //校正配置
        private void BarLargeButtonItemAdjustSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(4);
        }

        //配置向导
        private void BarLargeButtonItemSettingGuide_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 菜单栏 帮助功能

        private void BarLargeButtonItemHelp_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 菜单栏 语言按键

        /// <summary>
        /// Attached to CheckedChanged, so both checking and unchecking a language item land here.
        /// Unchecking the current language returns at the same-language test before any prompt
        /// appears.
        /// </summary>
        private void LanItemClick(object sender, ItemClickEventArgs e)
        {
            // The entries pair an enum key with its description, and the clicked item's caption is
            // matched against that description.
            var dic = EnumHelper.GetItems(Tools.Local.ZH.GetType());
            for (int i = 0; i < dic.Count; i++)
            {
                if ((string) ((System.Collections.DictionaryEntry) dic[i]).Value == e.Item.Caption)
                {
                    // The key is used as a position in Enum.GetNames, so this lookup holds only
                    // when each key equals the member's position in declaration order.
                    var num = (int) ((System.Collections.DictionaryEntry) dic[i]).Key;
                    var names = Enum.GetNames(Tools.Local.ZH.GetType());
                    var name = names[num];
                    if (Enum.TryParse(name, out Tools.Local local))
                    {
                        // Picking the language already in use changes nothing and shows no prompt.
                        if (defaultSetting.Local == local) return;
                        if (MessageBox.Show(ExFun.ToLanguage("key_toggle_language_tips"), "", MessageBoxButtons.YesNo) ==
                            DialogResult.Yes)
                        {
                            // The new language is saved to the settings file before
                            // Application.Restart, so the restarted process reads it in
                            // InitLanItems.
                            defaultSetting.Local = local;
                            GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
                            Application.Restart();
                        }
                    }
                }
            }
        }

        #endregion

        #region 快捷按键栏 最左边

        //打开相机
        private void BarLargeButtonItemOpenCamera_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 快捷按键栏 打开文件

        private void BarLargeButtonItemOpenFile_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            // The toolbar button and the File menu's Open item both end in OpenFile.
            OpenFile();
        }

        #endregion

        #region 快捷按键栏 保存文件

        private void BarLargeButtonItemSave_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 快捷按键栏 清空界面

        //清空界面
        private void BarLargeButtonItemClear_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 快捷按键栏 暗电流测量

        private void BarLargeButtonItemDark_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 快捷按键栏 白平衡校准

        private void BarLargeButtonItemWhiteAdjust_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 快捷按键栏 预览

        private void BarLargeButtonItemPeview_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 快捷按键栏 测量

        /// <summary>
        ///  测量
        /// </summary>
        private void BarLargeButtonItemGrab_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 快捷按键栏 停止

        private void BarLargeButtonItem1Stop_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        #region 左边图像选择工具

        private void BtnMoveTool_Click(object sender, EventArgs e)
        {
            // Each tool button passes its tool to SelectTool, which both switches the picture
            // control's tool and moves the highlight border to that button.
            SelectTool(PictureTool.Move);
        }

        private void BtnRectSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.RectangleSelect);
        }

        private void BtnEllipseSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.EllipseSelect);
        }

        private void BtnPolygonSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.PolygonSelection);
        }

        private void BtnLocationTool_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.Location);
        }

        #endregion

        #region 自定义缩放 进度条显示

        private void BtnCustomZoom_Click(object sender, EventArgs e)
        {
            // Needs both a rendered image and an open SpecStream, because the fit uses the image
            // height and the header's line count.
            if (picturePreview.Image != null && spec != null)
            {
                // rY fits the header's line count into the control width, and rZ fits the image
                // height into the control height.
                var rY = picturePreview.PicWidth * 1.0f / spec.Hdr.Lines;
                var rZ = picturePreview.PicHeight * 1.0f / picturePreview.Image.Height;
                // The smaller fit wins. For example, with PicWidth 351 and 700 lines, rY is about
                // 0.501; with PicHeight 426 and an image 640 high, rY × 640 is about 321, which is
                // not above 426, so Zoom becomes rY. Had the product been larger, rZ (about 0.666
                // here) would be used instead.
                if (rY * (picturePreview.Image.Height) > picturePreview.PicHeight)
                {
                    picturePreview.Zoom = rZ;
                }
                else
                {
                    picturePreview.Zoom = rY;
                }
                // The scroll positions are reset so the refitted image starts at its top-left
                // corner.
                picturePreview.hScrollValue = 0;
                picturePreview.vScrollValue = 0;
            }
        }

        #endregion

        #region 菜单栏语言

        private void InitLanItems()
        {
            // The translation tool must be ready before currentLocal is read below to mark the
            // active language.
            GlobalData.InitTranslateTool();

            // Clearing the links first keeps repeated calls from adding a second copy of every
            // language item.
            this.barSubItemLanguage.ItemLinks.Clear();          //刷新菜单栏语言
            var dic = EnumHelper.GetItems(Tools.Local.ZH.GetType());
            for (int i = 0; i < dic.Count; i++)
            {
                var lanItem = new BarCheckItem();
                lanItem.Caption = (string) ((System.Collections.DictionaryEntry) dic[i]).Value;
                // Only the item whose description matches the current locale starts checked. The
                // CheckedChanged handler is attached after this, so setting Checked here does not
                // fire LanItemClick.
                if (EnumHelper.ToDescription(GlobalData.TranslateTool.currentLocal) ==
                    (string) ((System.Collections.DictionaryEntry) dic[i]).Value)
                {
                    lanItem.Checked = true;
                }
                lanItem.CheckedChanged += LanItemClick;
                this.barSubItemLanguage.AddItem(lanItem);
            }

            // Only ZH and EN change the thread's UI culture; any other locale keeps the culture
            // the thread already had.
            if (GlobalData.TranslateTool.currentLocal == Tools.Local.ZH)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh");
            }
            else if (GlobalData.TranslateTool.currentLocal == Tools.Local.EN)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
        }

        #endregion

        #region 刷新框选区域

        private void RefreshPoint()
        {
            // With no camera, or a width of zero or less, the measure range and the column list
            // are left untouched.
            if (GlobalData.baseCamera == null) return;
            if (GlobalData.baseCamera.baslerWidth <= 0) return;

            // The measure window is reset to the full sensor width. For example, a width of 640
            // gives MeasureDown 0 and MeasureUp 639.
            defaultSetting.EnableReferArea = false;
            defaultSetting.MeasureDown = 0;
            defaultSetting.MeasureUp = GlobalData.baseCamera.baslerWidth - 1;

            // The list holds one entry per column index, so an entry's position equals the column
            // number that ShowCurve later reads back from SelectedItem.
            cbxPoint.Items.Clear();
            for (int i = 0; i < GlobalData.baseCamera.baslerWidth; i++)
            {
                cbxPoint.Items.Add(i);
            }
            if (cbxPoint.Items.Count > 0)
            {
                // A saved index is restored only when it is greater than 0 and inside the list.
                // Anything else, including 0 itself, selects entry 0, which gives the same result
                // for 0.
                if (defaultSetting.SelectPointIndex < cbxPoint.Items.Count && defaultSetting.SelectPointIndex > 0)
                {
                    cbxPoint.SelectedIndex = defaultSetting.SelectPointIndex;
                }
                else
                {
                    cbxPoint.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region 显示菜单栏

        private void ShowTabPage(int selectIndex)
        {
            // Also makes the bottom dock panel visible, so a menu choice brings back that panel if
            // it had been hidden.
            xtraTabControl1.SelectedTabPageIndex = selectIndex;
            dockPanel1.Visibility = DockVisibility.Visible;
        }

        #endregion

        #region 菜单栏刷新图片

        private async void UpdateImageMode()
        {
        }

        #endregion

        /// <summary>
        /// 启用光源按钮
        /// </summary>
        /// <param name="enabled"></param>
        private void EnableLightButton(bool enabled)
        {
            // The manual on and off buttons and the sync/manual choice are enabled or disabled
            // together.
            btnOpenLight.Enabled = enabled;
            btnCloseLight.Enabled = enabled;
            rdoSync.Enabled = enabled;
            rdoManual.Enabled = enabled;
            // formSimpleSetting is refreshed as well so that its light-related state matches; this
            // needs the sub-form to exist already.
            formSimpleSetting.UpdateUI();
        }

        #region 根据默认参数进行刷新 相当于主页面刷新函数

        private void UpdateUI()
        {

            // RefreshPoint runs first so the column list and measure range match the current
            // camera width before the sub-forms refresh.
            RefreshPoint();
            if (formSimpleSetting != null)
            {
                formSimpleSetting.UpdateUI();
            }

            formSimpleSetting.UpdateWaveIndex();
            formMotorSetting.UpdateUI();
            formLens.UpdateUI();

            // The preview tab is shown only for the FS2X and FS5XImaging device types in ImageSpec
            // use. It then takes half the split width.
            if (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS2X
                || GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
            {
                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                {
                    tabControl2.Visible = true;
                    splitContainer1.SplitterDistance = splitContainer1.Width / 2;
                }
                else
                {
                    // In every other combination the picture side takes the whole split and the
                    // photo form is disconnected, so the hidden tab holds no live connection.
                    tabControl2.Visible = false;
                    splitContainer1.SplitterDistance = splitContainer1.Width;
                    formTakePhotos.DisConnect();
                }
            }
            else
            {
                tabControl2.Visible = false;
                splitContainer1.SplitterDistance = splitContainer1.Width;
                formTakePhotos.DisConnect();
            }


            #region 光源
            // The radio pairs are set from the same flag and its inverse, so exactly one button in
            // each pair ends up checked.
            EnableLightButton(defaultSetting.ledControl);
            rdoEnableLight.Checked = defaultSetting.ledControl;
            rdoDisableLight.Checked = !defaultSetting.ledControl;
            rdoSync.Checked = !defaultSetting.ledManual;
            rdoManual.Checked = defaultSetting.ledManual;
            #endregion

            #region 校准相关

            radioButtonDarkCurrentEnable.Checked = defaultSetting.EnableDarkCurrent;
            radioButtonDarkCurrentDisable.Checked = !defaultSetting.EnableDarkCurrent;

            // If WhiteCalibMode matches neither value, both buttons end up unchecked.
            rdoWBFactor.Checked = defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor;
            rdoWBRef.Checked = defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData;

            // The area button is never set here. If AdjustType is neither Line nor Face, both of
            // these buttons are cleared and the area button keeps its last state.
            radioButtonAdjustTypeLine.Checked = defaultSetting.AdjustType == EnumAdjustType.Line;
            radioButtonAdjustTypeFace.Checked = defaultSetting.AdjustType == EnumAdjustType.Face;

            // NumericUpDown throws if the value is outside Minimum and Maximum. The designer sets
            // neither, so the library range of 0 to 100 applies.
            nudWBFactor.Value = (decimal) defaultSetting.whiteBalanceFactor;

            #endregion

        }

        #endregion

        #region 常用参数 刷新

        /// <summary>
        /// Dispatches on the setting name sent by any sub-form. The value argument is unboxed with
        /// a direct cast, so its boxed type must match each case exactly: for example a double sent
        /// for "targetSpeed" throws InvalidCastException. Names with no case are ignored.
        /// </summary>
        private void OnPropertyChanged(string name, object value)
        {
            switch (name)
            {
                case "MeasureSize":
                    // The measure size changes the column range, so the column list is rebuilt.
                    RefreshPoint();
                    break;
                case "BinningVertical":
                case "ROIZone":
                case "ROIZoneMode":
                case "ROIZoneSize":
                case "ROIZoneOffset":
                case "StartWave":
                case "EndWave":
                    // These settings change which bands fall in the window, so only the wave
                    // indices are recomputed.
                    formSimpleSetting.UpdateWaveIndex();
                    break;
                case "BinningHorizontal":
                    // Horizontal binning changes the column count and the scan speed, so both are
                    // refreshed.
                    RefreshPoint();
                    formSimpleSetting.RefreshSpeed();
                    break;
                case "EnableWhiteBalance":
                    // Turning white balance off also turns off the CIE colour options that depend
                    // on it.
                    if (!defaultSetting.EnableWhiteBalance)
                    {
                        formSimpleSetting.EnableCIE = false;        //启用白平衡
                        defaultSetting.EnableCIERgb = false;
                    }
                    // The case above reads the shared defaultSetting, but this line uses the value
                    // that came with the event; both are expected to agree.
                    formSimpleSetting.EnableWB = (bool)value;
                    UpdateImageMode();
                    break;
                case "EnableCIERgb":
                    formSimpleSetting.EnableWB = defaultSetting.EnableWhiteBalance;
                    Console.WriteLine("EnableCIERgb");
                    UpdateImageMode();
                    break;
                case "EnableDarkCurrent":
                    UpdateImageMode();
                    break;
                case "WhiteBalanceFactor":
                    UpdateImageMode();
                    break;
                case "focalLength":
                case "lenDistance":
                    formSimpleSetting.RefreshSpeed();
                    break;
                case "MotorType":
                case "focusControl":
                case "EnableMotor":
                    formSimpleSetting?.UpdateUI();
                    break;
                case "deviceType":
                case "deviceUseType":
                    formSimpleSetting.RefreshSpeed();
                    formSimpleSetting.RefreshAutoFrameRate();
                    formSimpleSetting.initRGBIndex();
                    formLens.UpdateUI();
                    break;
                case "config_deviceType":
                    formDeviceSetting.SetDeviceType();
                    break;

                //刷新tabcontrol界面框
                case "targetSpeed":
                    // A chained assignment: the common-settings form is set first, and the same
                    // value is then copied to the motor form, so both panels show it.
                    formMotorSetting.TargetSpeed = formSimpleSetting.TargetSpeed = (float)value;
                    break;
                case "MeasureLength":
                    // The frame count is copied the same way into both the device form and the
                    // common-settings form.
                    formDeviceSetting.FrameNum = formSimpleSetting.FrameNum = (int)value;
                    break;
                case "ExposureTime":
                    formDeviceSetting.ExporsueTime = formSimpleSetting.ExporsueTime = (int)value;
                    break;
                case "AcquisitionFrameRate":
                    formDeviceSetting.FrameRate = formSimpleSetting.FrameRate = (double)value;
                    break;
                case "Gain":
                    formDeviceSetting.Gain = formSimpleSetting.Gain = (float)value;
                    break;
                case "GainEther":
                    // The chain runs the other way here: the device form is set first and its
                    // value is copied to the common-settings form.
                    formSimpleSetting.GainEther = formDeviceSetting.GainEther = (bool)value;
                    break;
            }
        }

        #endregion

        #region 清空数据

        /// <summary>
        /// 清空图像数据与采集图像
        /// </summary>
        public void ClearData()
        {
            // The image is detached from the control before it is disposed, so the control never
            // holds a disposed bitmap.
            var img = picturePreview.Image;
            picturePreview.Image = null;
            if (img != null)
            {
                img.Dispose();
            }

            if (spec != null)
            {
                // The stream is released and the field is set to null, so later curve and zoom
                // calls see that no file is open.
                spec.Dispose();
                spec = null;
            }

            chartControl1.Series.Clear();
        }
        #endregion

        #region 异步打开文件

        /// <summary>
        /// async void, so exceptions that escape here cannot be awaited by the caller; the
        /// try/catch below reports them in a message box instead.
        /// </summary>
        private async void OpenFile()
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                Multiselect = false,
                Filter = "Spe (*.spe)|*.spe|Hdr (*.hdr)|*.hdr",
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {

                // The current data is cleared only after a file is confirmed; cancelling the
                // dialog leaves the shown image in place.
                ClearData();
                FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_opening_file"), 2000, true);
                try
                {
                    // The stream is opened on the UI thread. If this constructor throws, spec
                    // stays null because ClearData has already reset it.
                    spec = new SpecStream(dlg.FileName);

                    // Rendering runs on the thread pool with the configured RGB band indices and
                    // per-channel thresholds; control resumes on the UI thread, where the bitmap
                    // is set.
                    ImageSplitData dataSplit = await Task.Run(() =>
                    {
                        return spec.Render(defaultSetting.rIndex, defaultSetting.gIndex, defaultSetting.bIndex,
                            defaultSetting.SignalThresholdR, defaultSetting.SignalThresholdG, defaultSetting.SignalThresholdB, null);
                    });
                    // Only the first bitmap from the render result is shown.
                    picturePreview.Image = dataSplit.Bitmaps[0];
                    SetFileName(spec.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // The loading form closes whether the load worked or failed.
                    FormShowHelper.CloseLoadingForm();
                }
            }
        }
        #endregion


        #region  工程页曲线的初始化

        /// <summary>
        /// 显示曲线
        /// </summary>
        public void ShowCurve()
        {
            // With no open stream there is nothing to plot, and the chart keeps its current
            // series.
            if (spec == null) return;    //当前SpecStream为空  则返回

            // When live display is on, curves are taken per column from the line buffers;
            // otherwise they are built from regions through AddSeries and AddCurrentSeries.
            if (chxShowCurve.Checked)       //如果实时显示 则在dev控件中作图
            {
                chartControl1.Series.Clear();

                if (cbxPoint.SelectedItem == null)      //当前下拉框为空  不作图
                {
                    return;
                }

                // The selected item is the column number that RefreshPoint added.
                int p = Convert.ToInt16(cbxPoint.SelectedItem.ToString());

                if (rdoPixel.Checked)   //原始信号 的 series 图绘制
                {
                    if (currentData == null)
                    {
                        return;
                    }

                    //如果 选中的点为下拉框的值
                    if (!selectPosition.Contains(p))
                    {
                        Series series = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), p),
                            ViewType.Line);   //创建一条series 文本内容 以 ”key-position-p“ 命名

                        series.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        chartControl1.Series.Add(series);           //显示 series 曲线
                                                                    //获得相机波段
                        for (int i = 0; i < spec.Hdr.Bands; i++)     //将原始数据添加到 dev曲线图上
                        {
                            // Reads a 16-bit value at byte offset (band × Samples + column) × 2.
                            // For example, with 640 samples, band 2 and column 10 start at byte
                            // (1280 + 10) × 2 = 2580.
                            series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i],
                                BitConverter.ToUInt16(currentData, (i * spec.Hdr.Samples + p) * 2)));
                        }
                    }

                    // Every saved column gets its own line series, named after its position.
                    for (int k = 0; k < selectPosition.Count; k++)
                    {
                        int i = selectPosition[k];
                        Series series = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), i),
                            ViewType.Line);
                        series.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        chartControl1.Series.Add(series);


                        for (int j = 0; j < spec.Hdr.Bands; j++)
                        {
                            series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[j],
                                BitConverter.ToUInt16(currentData, (j * spec.Hdr.Samples + i) * 2)));
                        }
                    }
                }
                else         //反射率的 series 图绘制
                {
                    if (currentFData == null)
                    {
                        return;
                    }
                    // The smoothed array is kept apart from currentFData, and the plots below read
                    // from the smoothed values.
                    float[] smoothFData = DataSmooth(currentFData, defaultSetting.DataSmooth);
                    if (!selectPosition.Contains(p))
                    {
                        Series series = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), p),
                            ViewType.Line);
                        series.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        chartControl1.Series.Add(series);
                        for (int i = 0; i < spec.Hdr.Bands; i++)
                        {
                            // The reflectance value for band i and column p sits at index i ×
                            // Samples + p in the smoothed copy.
                            series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i],
                                smoothFData[i * spec.Hdr.Samples + p]));
                        }
                    }

                    for (int k = 0; k < selectPosition.Count; k++)
                    {
                        int i = selectPosition[k];             //每个点
                        Series series = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), i),
                            ViewType.Line);
                        series.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        chartControl1.Series.Add(series);      //实例化这条series

                        for (int j = 0; j < spec.Hdr.Bands; j++)      //通过特征波段来绘制图线
                        {
                            series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[j],
                                smoothFData[j * spec.Hdr.Samples + i]));
                        }
                    }
                }
            }
            else            //实时 不作图 
            {
                // In region mode the chart is rebuilt from scratch: first every saved region, then
                // the region being drawn.
                chartControl1.Series.Clear();
                for (int m = 0; m < selectPoint.Count; m++)
                {
                    AddSeries(selectPoint[m]);         //添加待选区域的曲线
                }

                // The current region is added only when it is not saved yet and a selection tool,
                // not the move tool, is active.
                if (!selectPoint.Contains(currentRegion) && picturePreview.currentTool != picturePreview.moveTool)     //画不存在的曲线
                {
                    AddSeries(currentRegion);         //添加待选区域的曲线
                    AddCurrentSeries(currentRegion);        //添加选框内 实时范围的曲线
                }
            }
        }

        #endregion

        #region 返回series图的过程

        //添加待选区域的曲线
        public void AddSeries(FormUserControl.MyRegion myRegion)
        {
            // Returns without adding a series when no file is open or the picture control has no
            // active tool.
            if (spec == null) return;         //光谱相机图像为空  则返回
            if (picturePreview.currentTool == null) return;   //当前选取的框为空  则返回

            System.Drawing.PointF[] points = new System.Drawing.PointF[0];    //创建空的点数组
            // The region's own tool type decides which tool turns its rectangle into pixel points.
            // Any other type leaves the point array empty.
            if (myRegion.toolType == PictureTool.RectangleSelect)        //矩形选中时
            {
                points = picturePreview.rectSelectTool.GetSelectPoints(myRegion.rect);
            }
            else if (myRegion.toolType == PictureTool.EllipseSelect)     //椭圆选中时
            {
                points = picturePreview.ellipseTool.GetSelectPoints(myRegion.rect);
            }
            else if (myRegion.toolType == PictureTool.PolygonSelection)        //多边形选中时
            {
                points = ((BaseTools)picturePreview.polygonTool).GetSelectPoints(myRegion.rect);
            }
            else if (myRegion.toolType == PictureTool.Location)           //定位点选中时
            {
                points = picturePreview.locationTool.GetSelectPoints(myRegion.rect);
            }

            // The line series is named after the region, so saved regions show in the legend under
            // their own text.
            Series series = new Series(myRegion.ToString(), ViewType.Line);   //根据矩形选框重命名曲线名称
            Series redSeries = null;

            // A region whose rectangle equals an entry in the control's SelectRect gets an extra
            // point series, which draws it with markers on top of its line.
            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                var rectangle = picturePreview.SelectRect[i];
                if (rectangle.X == myRegion.rect.X && rectangle.Y == myRegion.rect.Y && rectangle.Width == myRegion.rect.Width && rectangle.Height == myRegion.rect.Height)
                {
                    redSeries =
                        new Series(myRegion.ToString(), ViewType.Point);
                    break;
                }
            }

            // A match on X and Y alone also creates the point series, so a rectangle with the same
            // corner but a different size still gets markers.
            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                var rectangle = picturePreview.SelectRect[i];
                if (rectangle.X == myRegion.rect.X && rectangle.Y == myRegion.rect.Y)
                {
                    redSeries =
                        new Series(myRegion.ToString(), ViewType.Point);
                    break;
                }
            }


            if (rdoPixel.Checked)     //复选框中的原始信号点 被选中时
            {
                // In raw-signal mode only non-float data (DataType other than 4) is plotted; float
                // data adds no series here.
                if (spec.Hdr.DataType != 4)
                {
                    int[] resultBuffer = spec.GetUshortTypeSpecData(points);
                    // A null buffer means no data could be read for these points, so no series is
                    // added.
                    if (resultBuffer == null) return;
                    resultBuffer = DataSmooth(resultBuffer, defaultSetting.DataSmooth);
                    for (int i = 0; i < spec.Hdr.Bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        if (redSeries != null)
                        {
                            redSeries.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        }
                    }
                    series.CrosshairLabelPattern = "{A:F1}nm:{V}";
                    if (redSeries != null)
                    {
                        redSeries.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        ((PointSeriesView)redSeries.View).PointMarkerOptions.Size = 4;        //选中的框 着重标红  半径为4
                        // When the point series is present, the line is kept out of the legend,
                        // which avoids two legend entries for one region.
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.True;

                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(redSeries);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                    }
                    return;
                }
            }
            else
            {
                float[] resultBuffer = null;
                // Float files (DataType 4) are read as they are. Other types go through the
                // overload that takes GlobalData.userData and the settings to produce reflectance.
                if (spec.Hdr.DataType == 4)
                {
                    resultBuffer = spec.GetFloatTypeSpecData(points);
                }
                else if (spec.Hdr.DataType != 4)
                {
                    resultBuffer = spec.GetFloatTypeSpecData(points, GlobalData.userData, defaultSetting);
                }

                // If neither read returns data, the method ends without adding a series.
                if (resultBuffer != null)
                {
                    resultBuffer = DataSmooth(resultBuffer, defaultSetting.DataSmooth);
                    for (int i = 0; i < spec.Hdr.Bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        if (redSeries != null)
                        {
                            redSeries.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        }
                    }

                    series.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                    if (redSeries != null)
                    {
                        redSeries.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        ((PointSeriesView)redSeries.View).PointMarkerOptions.Size = 4;
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.True;
                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(redSeries);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                    }
                    return;
                }
            }
        }

        //画出实时选框内 范围的曲线
        public void AddCurrentSeries(FormUserControl.MyRegion myRegion)
        {
            // Works like AddSeries, but always uses the picture control's current tool to collect
            // points and names the series after the rectangle's top-left corner.
            if (spec == null) return;
            if (picturePreview.currentTool == null) return;

            // The current tool is used whatever the region's own tool type is, because the region
            // is the one being drawn right now.
            System.Drawing.PointF[] points = picturePreview.currentTool.GetSelectPoints(myRegion.rect);
            Series series = new Series(string.Format("{0}({1},{2})", ExFun.ToLanguage("key_position"), myRegion.rect.X, myRegion.rect.Y), ViewType.Line);
            Series redSeries = null;

            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                var rectangle = picturePreview.SelectRect[i];
                if (rectangle.X == myRegion.rect.X && rectangle.Y == myRegion.rect.Y && rectangle.Width == myRegion.rect.Width && rectangle.Height == myRegion.rect.Height)
                {
                    redSeries = new Series(string.Format("{0}({1},{2})", ExFun.ToLanguage("key_position"), myRegion.rect.X, myRegion.rect.Y), ViewType.Point);
                    break;
                }
            }

            // The looser corner-only match also produces the marker series here, the same as in
            // AddSeries.
            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                var rectangle = picturePreview.SelectRect[i];
                if (rectangle.X == myRegion.rect.X && rectangle.Y == myRegion.rect.Y)
                {
                    redSeries = new Series(string.Format("{0}({1},{2})", ExFun.ToLanguage("key_position"), myRegion.rect.X, myRegion.rect.Y), ViewType.Point);
                    break;
                }
            }


            if (rdoPixel.Checked)
            {
                // As in AddSeries, raw mode with DataType 4 adds nothing.
                if (spec.Hdr.DataType != 4)
                {
                    int[] resultBuffer = spec.GetUshortTypeSpecData(points);
                    if (resultBuffer == null) return;
                    resultBuffer = DataSmooth(resultBuffer, defaultSetting.DataSmooth);
                    for (int i = 0; i < spec.Hdr.Bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        if (redSeries != null)
                        {
                            redSeries.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        }
                    }
                    series.CrosshairLabelPattern = "{A:F1}nm:{V}";
                    if (redSeries != null)
                    {
                        redSeries.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        ((PointSeriesView)redSeries.View).PointMarkerOptions.Size = 4;
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.True;

                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(redSeries);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                    }
                    return;
                }
            }
            else
            {
                float[] resultBuffer = null;
                // The same split between float data and calibrated conversion as in AddSeries.
                if (spec.Hdr.DataType == 4)
                {
                    resultBuffer = spec.GetFloatTypeSpecData(points);
                }
                else if (spec.Hdr.DataType != 4)
                {
                    resultBuffer = spec.GetFloatTypeSpecData(points, GlobalData.userData, defaultSetting);
                }

                if (resultBuffer != null)
                {
                    resultBuffer = DataSmooth(resultBuffer, defaultSetting.DataSmooth);
                    for (int i = 0; i < spec.Hdr.Bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        if (redSeries != null)
                        {
                            redSeries.Points.Add(new SeriesPoint(spec.Hdr.WaveLength[i], resultBuffer[i]));
                        }
                    }

                    series.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                    if (redSeries != null)
                    {
                        redSeries.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        ((PointSeriesView)redSeries.View).PointMarkerOptions.Size = 4;
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.True;
                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(redSeries);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DevExpress.Utils.DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                    }
                }
            }
        }

        #endregion

        #region 曲线数据平滑处理

        /// <summary>
        /// 数据平滑
        /// </summary>
        /// <param name="data">数据点</param>
        /// <param name="dataSmooth">平滑等级</param>
        /// <returns></returns>
        public int[] DataSmooth(int[] data, int dataSmooth)
        {
            // A centred moving average of width 2 × level + 1 on a copy, so the input array is
            // never changed. Entries closer than level to either end keep their original value.
            // For example, with level 1, [2, 8, 5, 1] becomes [2, 5, 4, 1], since (8+5+1)/3 is
            // 14/3, which truncates to 4.
            int[] dataNow = new int[data.Length];
            for (int i = 0; i < dataNow.Length; i++)
            {
                dataNow[i] = data[i];
            }

            // Levels of zero or less return the plain copy.
            if (dataSmooth > 0)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (i - dataSmooth >= 0 && i + dataSmooth <= data.Length - 1)
                    {
                        int count = 0;
                        for (int j = i - dataSmooth; j < i + dataSmooth + 1; j++)
                        {
                            count += data[j];
                        }

                        // Integer division truncates the average towards zero.
                        dataNow[i] = count / (dataSmooth * 2 + 1);
                    }
                }
            }
            return dataNow;
        }

        /// <summary>
        /// 数据平滑
        /// </summary>
        /// <param name="data">数据点</param>
        /// <param name="dataSmooth">平滑等级</param>
        /// <returns></returns>
        public float[] DataSmooth(float[] data, int dataSmooth)
        {
            // The same moving average in floating point, so nothing is truncated: with level 1,
            // [2, 8, 5, 1] gives [2, 5, 4.667, 1].
            float[] dataNow = new float[data.Length];
            for (int i = 0; i < dataNow.Length; i++)
            {
                dataNow[i] = data[i];
            }

            if (dataSmooth > 0)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (i - dataSmooth >= 0 && i + dataSmooth <= data.Length - 1)
                    {
                        float count = 0;
                        for (int j = i - dataSmooth; j < i + dataSmooth + 1; j++)
                        {
                            count += data[j];
                        }

                        dataNow[i] = count / (dataSmooth * 2 + 1);
                    }
                }
            }
            return dataNow;
        }


        /// <summary>
        /// 数据平滑
        /// </summary>
        /// <param name="data">数据点</param>
        /// <param name="dataSmooth">平滑等级</param>
        /// <returns></returns>
        public List<int> DataSmooth(ushort[] data, int dataSmooth)
        {
            // Widens each ushort to int in a new list and averages over the same window as the
            // array overloads, with integer division.
            List<int> dataNow = new List<int>();

            for (int i = 0; i < data.Length; i++)
            {
                dataNow.Add(data[i]);
            }
            if (dataSmooth > 0)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (i - dataSmooth >= 0 && i + dataSmooth <= data.Length - 1)
                    {
                        int count = 0;
                        for (int j = i - dataSmooth; j < i + dataSmooth + 1; j++)
                        {
                            // The sum is kept in an int, so each ushort is widened before it is
                            // added.
                            count += data[j];
                        }

                        dataNow[i] = count / (dataSmooth * 2 + 1);
                    }
                }
            }
            return dataNow;
        }

        /// <summary>
        /// 数据平滑
        /// </summary>
        /// <param name="data">数据点</param>
        /// <param name="dataSmooth">平滑等级</param>
        /// <returns></returns>
        public List<int> DataSmooth(List<int> data, int dataSmooth)
        {
            // A level of 0 returns the caller's own list rather than a copy, so any later change
            // to the result also changes the input.
            if (dataSmooth == 0)
            {
                return data;
            }
            List<int> dataNow = new List<int>();
            for (int i = 0; i < data.Count; i++)
            {
                dataNow.Add(data[i]);
            }
            for (int i = 0; i < data.Count; i++)
            {
                if (i - dataSmooth >= 0 && i + dataSmooth <= data.Count - 1)
                {
                    int count = 0;
                    for (int j = i - dataSmooth; j < i + dataSmooth + 1; j++)
                    {
                        count += data[j];
                    }

                    // Truncates like the int[] overload; edge entries keep their values.
                    dataNow[i] = count / (dataSmooth * 2 + 1);
                }
            }
            return dataNow;
        }

        /// <summary>
        ///  数据平滑
        /// </summary>
        public List<ushort> DataSmooth(List<ushort> data, int dataSmooth)
        {
            // As in the List<int> version, level 0 hands back the same list instance.
            if (dataSmooth == 0)
            {
                return data;
            }
            List<ushort> dataNow = new List<ushort>();
            for (int i = 0; i < data.Count; i++)
            {
                dataNow.Add(data[i]);
            }
            for (int i = 0; i < data.Count; i++)
            {
                if (i - dataSmooth >= 0 && i + dataSmooth <= data.Count - 1)
                {
                    int count = 0;
                    for (int j = i - dataSmooth; j < i + dataSmooth + 1; j++)
                    {
                        count += data[j];
                    }

                    // The average of ushort values is never larger than the largest of them, so
                    // the cast back to ushort keeps the value.
                    dataNow[i] = (ushort)(count / (dataSmooth * 2 + 1));
                }
            }
            return dataNow;
        }
        /// <summary>
        /// 数据平滑
        ///  </summary>
        /// <param name="data">数据点</param>
        /// <param name="dataSmooth">平滑等级</param>
        /// <returns></returns>
        public static List<float> DataSmooth(List<float> data, int dataSmooth)
        {
            // Static, unlike the other overloads, though none of them read instance state; level 0
            // again returns the input list itself.
            if (dataSmooth == 0)
            {
                return data;
            }
            List<float> dataNow = new List<float>();
            for (int i = 0; i < data.Count; i++)
            {
                dataNow.Add(data[i]);
            }
            for (int i = 0; i < data.Count; i++)
            {
                if (i - dataSmooth >= 0 && i + dataSmooth <= data.Count - 1)
                {
                    float count = 0;
                    for (int j = i - dataSmooth; j < i + dataSmooth + 1; j++)
                    {
                        count += data[j];
                    }

                    // Float division, so the average keeps its fractional part.
                    dataNow[i] = count / (dataSmooth * 2 + 1);
                }
            }
            return dataNow;
        }

        #endregion
        /// <summary>
        /// 相机标题栏设置
        /// </summary>
        /// <param name="name"></param>
        private void SetFileName(string name)
        {
            // The status bar shows the translated label followed by the file name that SpecStream
            // reports.
            barStaticItemFile.Caption = ExFun.ToLanguage("key_currently_opened_file") + ":" + name;
        }

        /// <summary>
        /// 选择当前预览图的工具栏
        /// </summary>
        /// <param name="pictureTool"></param>
        private void SelectTool(PictureTool pictureTool)
        {
            // The selection-size item in the status bar shows for every tool except Move, since
            // only the selection tools produce a rectangle.
            if (pictureTool != PictureTool.Move)
            {
                barStaticItemSize.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barStaticItemSize.Visibility = BarItemVisibility.Never;
            }
            picturePreview.PictureTool = pictureTool;
            // A border width of 2 marks the active tool's button; all the other buttons go back to
            // 0, so exactly one is highlighted.
            btnMoveTool.FlatAppearance.BorderSize = pictureTool == PictureTool.Move ? 2 : 0;
            btnLocationTool.FlatAppearance.BorderSize = pictureTool == PictureTool.Location ? 2 : 0;
            btnRectSelect.FlatAppearance.BorderSize = pictureTool == PictureTool.RectangleSelect ? 2 : 0;
            btnEllipseSelect.FlatAppearance.BorderSize = pictureTool == PictureTool.EllipseSelect ? 2 : 0;
            btnPolygonSelect.FlatAppearance.BorderSize = pictureTool == PictureTool.PolygonSelection ? 2 : 0;
        }

        /// <summary>
        /// 校准设置中白板校正 导入反射率的系数
        /// </summary>
        private void btnWhiteFactor_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 在曲线图底部绘制波长色带
        /// </summary>
        private void ChartControl1_Paint(object sender, PaintEventArgs e)
        {
            // Paint runs on every redraw of the chart, so the colour strip is drawn again each
            // time the visible range scrolls or zooms.
            XYDiagram xyDiagram = (XYDiagram)chartControl1.Diagram;
            if (xyDiagram == null)
            {
                return;
            }

            // xMin and xMax hold the visible X-axis range, which is the wavelength in nm. A colour
            // strip is painted under the chart in 0.5 nm steps.
            double xMin = xyDiagram.AxisX.VisualRange.MinValueInternal;
            // The visible X range is read in axis units, which are the wavelengths from
            // spec.Hdr.WaveLength.
            double xMax = xyDiagram.AxisX.VisualRange.MaxValueInternal;
            // The width of the largest Y label moves the strip's start to the right, so it begins
            // at the plot area and not under the axis labels.
            SizeF sizeF = e.Graphics.MeasureString(((int)(xyDiagram.AxisY.VisualRange.MaxValueInternal)).ToString(), xyDiagram.AxisX.Label.Font);

            float x = sizeF.Width + 5 + 6 + 4;
            int y = chartControl1.Height - 8;
            // per is the pixel width of each 0.5 nm slice. For example, with a chart 498 wide, x
            // at 35 and a range of 400 to 1000 nm, there are 1200 slices, so per is (498 − 96 −
            // 35) / 1200, about 0.31 px.
            float per = (float)((chartControl1.Width - 96 - x) / ((xMax - xMin) / 0.5));
            // The loop includes xMax, so one more slice than the range divided by 0.5 is drawn.
            for (double i = xMin; i <= xMax; i += 0.5)
            {
                // Each wavelength is mapped to an RGB triple and painted as a rectangle 5 px high,
                // 8 px above the chart's bottom edge.
                int[] rgb = ColorSource.lambdaToColor(i, 0.8, 255d);
                // A brush is created and disposed for each slice, so no GDI handles build up over
                // the many slices of one paint.
                using (Brush brush = new SolidBrush(Color.FromArgb(rgb[0], rgb[1], rgb[2])))
                {
                    e.Graphics.FillRectangle(brush, x, y, per, 5);
                }
                x += per;
            }
        }
    }
}
