/*
 * Shows camera and measurement settings in a property grid bound to one CameraProperty object, and
 * writes each edit to the camera held in GlobalData.baseCamera. SetProperty fills that object from
 * GlobalData.defaultSetting and lets a connected camera override the values. For a camera that is
 * not running, it also pushes the stored ROI to the camera, and it decides which properties are
 * visible. Each edit then goes through propertyGrid1_PropertyValueChanged to one handler per
 * camera class. That handler calls the camera, stores the accepted value in
 * GlobalData.defaultSetting and the grid object, and raises PropertyChanged. The radio buttons
 * store device type, use type and mirroring directly in GlobalData.defaultSetting, the state this
 * form shares with the rest of the program.
 */
using Basler.Pylon;
using ImageSpec.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ImageSpec.UserControls
{
    public partial class FormDeviceSetting : Form
    {
        /// <summary>
        /// Object bound to the property grid. Its values are filled from the settings and the
        /// camera in SetProperty, and every grid edit arrives in the vendor handler for the
        /// connected camera.
        /// </summary>
        public CameraProperty cameraProperty = new CameraProperty();
        /// <summary>
        /// Raised after a setting changes, with a key name and the new value. Some keys pass null,
        /// and "MeasureSize" is used for both work bounds.
        /// </summary>
        public Action<string, object> PropertyChanged;
        /// <summary>
        /// Property names hidden after the vendor-specific visibility is set. It is applied both
        /// with and without a connected camera.
        /// </summary>
        public List<string> HideItems = new List<string>();
        /// <summary>
        /// Basler parameter collection. It is set only in SetProperty for a connected, non-running
        /// Basler camera, and the Basler handlers index it without a null check.
        /// </summary>
        IParameterCollection Parameters;
        /// <summary>
        /// When true, SetProperty keeps the grid's enabled state. Offline, it shows only properties
        /// in the "Regular" category.
        /// </summary>
        public bool showMode;

        /// <summary>
        /// Builds the designer controls before anything else, because the labels and radio buttons
        /// whose texts are set next are created by InitializeComponent. Each caption comes from
        /// ExFun.ToLanguage with a fixed key.
        /// </summary>
        public FormDeviceSetting()
        {
            InitializeComponent();

            this.label1.Text = ExFun.ToLanguage("key_data_mirroring");
            this.label2.Text = ExFun.ToLanguage("key_camera_type");
            this.label4.Text = ExFun.ToLanguage("key_type_of_use");
            this.rbFigSpec.Text = ExFun.ToLanguage("key_hyperspectral_camera");
            this.rbImageSpec.Text = ExFun.ToLanguage("key_imaging_spectrometer");
            this.rdofs1x.Text = ExFun.ToLanguage("key_fs_1x");
            this.rdofs2x.Text = ExFun.ToLanguage("key_fs_2x");
            this.rdofs5x.Text = ExFun.ToLanguage("key_fs_15");
            this.rdofs5xImaging.Text = ExFun.ToLanguage("key_fs_25");
            this.rdo2.Text = ExFun.ToLanguage("key_enable");
            this.rdo1.Text = ExFun.ToLanguage("key_disable");
        }
        /// <summary>
        /// Load handler, run when the form first shows. SetProperty must run first, because it
        /// fills cameraProperty and may apply the ROI to the camera, and the editable-state calls
        /// after it act on that filled object. The radio buttons are set last, so their change
        /// handlers compare against a device type already in GlobalData.defaultSetting.
        /// </summary>
        private void FormDeviceSetting_Load(object sender, EventArgs e)
        {
            // With a connected camera, this can show message boxes from the camera read or the ROI
            // write before the form appears. Loading continues after each one.
            SetProperty();
            // Unlocks the ROIZoneMode switch. The zone, size, offset and wave fields unlock as
            // well only when the stored mode is not Off.
            EnableROIAttribute(true);
            // The image height and wave count come from the camera or binning, so they are not
            // edited directly. WhiteCalibMode starts editable, though EnableAttribute may lock it.
            PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ImageHeight", true);
            PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "WaveCount", true);
            PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "WhiteCalibMode", false);
            // Device type and use type are set after the property values. Checking the radio
            // buttons here also raises their CheckedChanged handlers.
            SetDeviceType();
            SetDeviceUseType();
        }
        /// <summary>
        /// Maps the stored EnumDeviceType to one checked radio button and sets whether the use-type
        /// buttons can be changed. Checking a button can raise its CheckedChanged handler.
        /// DeviceTypeChanged derives the type from the buttons and stores only a type that differs
        /// from the stored one.
        /// </summary>
        public void SetDeviceType()
        {
            switch (GlobalData.defaultSetting.deviceType)
            {
                case EnumDeviceType.FS1X:
                    this.rdofs1x.Checked = true;
                    // Only FS2X and FS5XImaging let the user choose the use type. FS1X and FS5X
                    // lock it.
                    EnableDeviceUseType(false);
                    break;
                case EnumDeviceType.FS2X:
                    this.rdofs2x.Checked = true;
                    EnableDeviceUseType(true);
                    break;
                case EnumDeviceType.FS5X:
                    this.rdofs5x.Checked = true;
                    EnableDeviceUseType(false);
                    break;
                case EnumDeviceType.FS5XImaging:
                    this.rdofs5xImaging.Checked = true;
                    EnableDeviceUseType(true);
                    break;
                // An unknown device type leaves the radio buttons as the designer set them.
                default:
                    break;
            }
        }
        /// <summary>
        /// Changes only presentation: the grid font and whether panel1 is shown. Property values,
        /// per-property visibility and the stored settings are left as they are.
        /// </summary>
        public void SetFont(bool visible, Font font)
        {
            // A null font keeps the current grid font. The visible flag always applies to the top
            // panel.
            if (font != null)
            {
                this.propertyGrid1.Font = font;
            }
            // Set on every call, unlike the font, so each caller chooses the panel's visibility
            // explicitly.
            this.panel1.Visible = visible;
        }
        /// <summary>
        /// 设置属性的显示
        /// </summary>
        /// <param name="name"></param>
        /// <param name="visible"></param>
        public void ShowProperty(string name, bool visible)
        {
            // Visibility is changed by property name on cameraProperty through PropertyHelper.
            // SetProperty reassigns SelectedObject after its own ShowProperty calls, so the grid
            // picks them up.
            PropertyHelper.SetPropertyVisibility(this.cameraProperty, name, visible);
        }
        /// <summary>
        /// 设置可编辑状态
        /// </summary>
        /// <param name="name"></param>
        /// <param name="enabled"></param>
        public void EnableProperty(string name, bool enabled)
        {
            // The flag is inverted for PropertyHelper, which takes a read-only flag, so
            // EnableProperty(name, false) marks the property read-only. Used by the ToupCamera
            // branch of EnableAttribute and by SetAcquisitionFrameRate.
            PropertyHelper.SetPropertyReadOnly(this.cameraProperty, name, !enabled);
        }
        /// <summary>
        /// Sets which ROI fields accept edits. It reads the stored ROIZoneMode from
        /// GlobalData.defaultSetting, not from the grid. For that reason each ROIZoneMode case in
        /// the handlers stores the new mode first and then calls this method.
        /// </summary>
        public void EnableROIAttribute(bool enabled)
        {
            PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ROIZoneMode", !enabled);
            // With ROI off, the zone fields stay read-only whatever enabled is. Only the mode
            // switch follows enabled.
            if (GlobalData.defaultSetting.ROIZoneMode == ROIZoneMode.Off)
            {
                // With mode Off, the size, offset, zone selector and both wave fields are locked.
                // For example, EnableROIAttribute(true) with mode Off leaves only ROIZoneMode
                // editable.
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ROIZone", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ROIZoneSize", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ROIZoneOffset", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "StartWave", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "EndWave", true);
            }
            else
            {
                // Any mode other than Off follows enabled, so with mode On and enabled false all
                // six ROI fields are read-only.
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ROIZone", !enabled);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ROIZoneSize", !enabled);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "ROIZoneOffset", !enabled);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "StartWave", !enabled);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "EndWave", !enabled);
            }
        }
        /// <summary>
        /// Sets which acquisition fields accept edits, by camera class. They are fixed for
        /// EtherCamera and PFCamera, locked for ToupCamera, and follow enabled for other classes.
        /// It then applies the ROI rules and redraws the grid on the UI thread.
        /// </summary>
        public void EnableAttribute(bool enabled)
        {
            bool disable = !enabled;
            // For these two camera types, format, binning, width and height are always read-only,
            // whatever enabled is.
            if (GlobalData.baseCamera is EtherCamera || GlobalData.baseCamera is PFCamera)
            {
                // WhiteCalibMode is locked here too, which replaces the editable state that Load
                // gives it, so with these two classes it stays read-only once this method has run.
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "PixelFormat", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningHorizontalMode", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningVerticalMode", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningHorizontal", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningVertical", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "WhiteCalibMode", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "Width", true);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "Height", true);
            }
            else if (GlobalData.baseCamera is ToupCamera)
            {
                // ROIZone is locked here, but EnableROIAttribute below sets it again. With a mode
                // other than Off and enabled true it ends up editable. With mode Off or enabled
                // false it stays locked.
                EnableProperty("ROIZone", false);
                EnableProperty("BinningHorizontalMode", false);
                EnableProperty("BinningHorizontal", false);
                EnableProperty("BinningVerticalMode", false);
                EnableProperty("BinningVertical", false);
                EnableProperty("PixelFormat", false);
                EnableProperty("Height", false);
                EnableProperty("Width", false);
                // Trigger, frame-rate enable and auto-exposure fields are locked only for this
                // camera class. The other branches leave their editable state as it was.
                EnableProperty("TriggerSource", false);
                EnableProperty("TriggerMode", false);
                EnableProperty("AcquisitionFrameRateEnable", false);
                EnableProperty("ExposureAuto", false);
            }
            else
            {
                // Other classes, including BaslerCamera and MVCamera, follow enabled for format,
                // binning and WhiteCalibMode. Width and Height are not touched here, so their
                // editable state stays whatever it was.
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "PixelFormat", disable);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningHorizontalMode", disable);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningVerticalMode", disable);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningHorizontal", disable);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "BinningVertical", disable);
                PropertyHelper.SetPropertyReadOnly(this.cameraProperty, "WhiteCalibMode", disable);
            }
            // Runs after the class-specific settings, so its ROIZone result replaces any ROIZone
            // setting made above.
            EnableROIAttribute(enabled);
            // Invoke lets a non-UI thread call this method. It needs the form's window handle to
            // exist.
            this.Invoke(new Action(() => { this.propertyGrid1.Refresh(); }));
        }
        /// <summary>
        /// 设置属性显示
        /// </summary>
        public void SetProperty()
        {
            // Mirroring is stored as isTranspose. rdo2 means enabled and rdo1 means disabled.
            this.rdo1.Checked = !GlobalData.defaultSetting.isTranspose;
            this.rdo2.Checked = GlobalData.defaultSetting.isTranspose;
            // Accumulation time is read from userData, unlike the other values. This matches the
            // AccumulationTime cases, which write it back to userData and to the camera object.
            this.cameraProperty.AccumulationTime = GlobalData.userData.AccumulationTime;
            // Bounds map as RefDown/RefUp to ReferMin/ReferMax and MeasureDown/MeasureUp to
            // WorkMin/WorkMax. The bound cases in each handler and RefreshWorkAera write the same
            // fields back.
            this.cameraProperty.ReferMin = GlobalData.defaultSetting.RefDown;
            this.cameraProperty.ReferMax = GlobalData.defaultSetting.RefUp;
            this.cameraProperty.WorkMin = GlobalData.defaultSetting.MeasureDown;
            this.cameraProperty.WorkMax = GlobalData.defaultSetting.MeasureUp;
            this.cameraProperty.EnableReferArea = GlobalData.defaultSetting.EnableReferArea;
            // The white-balance enable and factor come from the stored settings. The handlers'
            // EnableWhiteBalance and WhiteBalanceFactor cases write them back and also notify
            // listeners.
            this.cameraProperty.EnableWhiteBalance = GlobalData.defaultSetting.EnableWhiteBalance;
            // EnableLight shows ledControl, and the EnableLight cases in every handler store edits
            // back to ledControl without raising an event.
            this.cameraProperty.EnableLight = GlobalData.defaultSetting.ledControl;
            this.cameraProperty.WhiteBalanceFactor = GlobalData.defaultSetting.whiteBalanceFactor;
            this.cameraProperty.WhiteCalibMode = GlobalData.defaultSetting.WhiteCalibMode;
            // MeasureLength shows the stored GrabCount, and the MeasureLength cases store edits
            // back there.
            this.cameraProperty.MeasureLength = GlobalData.defaultSetting.GrabCount;
            this.cameraProperty.AcquisitionFrameRate = GlobalData.defaultSetting.AcquisitionFrameRate;
            // The single-zone mode, offset and size are copied here. For a BaslerCamera that is
            // not running, SetBaslerROI later replaces offset and size with the values of the
            // stored zone.
            this.cameraProperty.ROIZoneMode = GlobalData.defaultSetting.ROIZoneMode;
            this.cameraProperty.ROIZoneOffset = GlobalData.defaultSetting.ROIZoneOffset;
            this.cameraProperty.ROIZoneSize = GlobalData.defaultSetting.ROIZoneSize;
            // Read once, so all the checks below use one camera object.
            BaseCamera baseCamera = GlobalData.baseCamera;
            // Camera values override the stored settings only when a camera is connected. Any
            // message from the read is shown, and the form still loads.
            if (baseCamera != null && baseCamera.IsCameraConnect)
            {
                // A non-empty return is treated as a message to show. Loading continues either
                // way, with whatever values the call left in cameraProperty.
                string ret = baseCamera.GetCameraProperty(this.cameraProperty);
                if (!string.IsNullOrEmpty(ret))
                {
                    MessageBox.Show(ret);
                }
                // Parameters must be set before SetBaslerROI, which indexes it directly, and
                // before any edit in the grid, running or not.
                Parameters = (baseCamera as BaslerCamera)?.camera.Parameters;
                // ROI and height are pushed to the camera only when it is not running, because
                // most of these parameters cannot be written while grabbing. A zone the camera
                // refuses is shown, and the form still loads.
                if (baseCamera.deviceStatus != BaseCamera.DeviceStatus.Running)
                {
                    // The try covers only the vendor ROI calls. A failure there still lets the
                    // visibility steps below run and the grid be bound to cameraProperty.
                    try
                    {
                        if (baseCamera is BaslerCamera)
                        {
                            // Uses the Parameters set just above. For a BaslerCamera, this writes
                            // all four zones and requests the full binned Height.
                            SetBaslerROI();
                        }
                        else if (baseCamera is MVCamera)
                        {
                            // SetMVROI reports SDK failures in message boxes and returns. Only
                            // exceptions such as an out-of-range wavelength index reach the catch
                            // here.
                            SetMVROI();
                        }
                        else if(baseCamera is EtherCamera)
                        {
                            SetEtherROI();
                            // Only EtherCamera syncs the frame-rate lock at load, from whatever
                            // AcquisitionFrameRateEnable value cameraProperty holds at this point.
                            SetAcquisitionFrameRate();
                        }
                        else if (baseCamera is PFCamera)
                        {
                            SetPFROI();
                        }
                        else if(baseCamera is ToupCamera)
                        {
                            SetToupROI();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                ShowProperty("BinningHorizontalMode", baseCamera is BaslerCamera);

                // Every property is shown first, and the vendor-specific hides follow. Reversing
                // the order would undo the hides.
                PropertyInfo[] PropertyInfos = cameraProperty.GetType().GetProperties();
                // Reflection walks the public properties of CameraProperty and marks each visible.
                // Hides left over from an earlier SetProperty call, or from an offline showMode
                // pass, are cleared before the camera-specific hides.
                foreach (PropertyInfo info in PropertyInfos)
                {
                    CategoryAttribute catName = (CategoryAttribute)Attribute.GetCustomAttribute(info, typeof(CategoryAttribute));
                    PropertyHelper.SetPropertyVisibility(this.cameraProperty, info.Name, true);
                }
                // The zone selector is shown only for BaslerCamera, the one class whose handlers
                // select among four zones. The other classes work with one offset and size.
                ShowProperty("ROIZone", baseCamera is BaslerCamera);
                // EtherCamera shows GainAuto and the enum GainEther and hides the numeric Gain.
                // Every other camera class does the opposite for these three.
                ShowProperty("GainAuto", baseCamera is EtherCamera);
                ShowProperty("GainEther", baseCamera is EtherCamera);
                ShowProperty("Gain", !(baseCamera is EtherCamera));
                // AccumulationTime is hidden whenever a camera is connected.
                ShowProperty("AccumulationTime", false);
                // HideItems comes last, so a caller can hide any property, including ones the
                // lines above just showed. A null or empty list skips the loop.
                if (HideItems != null && HideItems.Count > 0)
                {
                    foreach (var item in HideItems)
                    {
                        ShowProperty(item, false);
                    }
                }
                // Without a connected camera the grid is disabled, unless showMode keeps it as it
                // was.
                if (!showMode)
                {
                    // With a connected camera, the grid is enabled here unless showMode asks to
                    // keep its state.
                    this.propertyGrid1.Enabled = true;
                }
            }
            else
            {
                if (!showMode)
                {
                    this.propertyGrid1.Enabled = false;
                }
                else
                {
                    PropertyInfo[] PropertyInfos = cameraProperty.GetType().GetProperties();
                    foreach (PropertyInfo info in PropertyInfos)
                    {
                        CategoryAttribute catName = (CategoryAttribute)Attribute.GetCustomAttribute(info, typeof(CategoryAttribute));
                        if (catName != null)
                        {
                            // With showMode and no camera, only properties in the "Regular"
                            // category stay visible. Properties without a category keep their
                            // current visibility.
                            PropertyHelper.SetPropertyVisibility(this.cameraProperty, info.Name, catName.Category == "Regular");
                        }
                    }
                }
                // Offline, HideItems is still applied after any category pass, so it can hide
                // Regular properties too. The camera-specific show and hide lines above are
                // skipped in this case.
                if (HideItems != null && HideItems.Count > 0)
                {
                    foreach (var item in HideItems)
                    {
                        ShowProperty(item, false);
                    }
                }
            }
            // Reassigning SelectedObject makes the grid pick up the visibility and read-only
            // attributes changed above.
            this.propertyGrid1.SelectedObject = this.cameraProperty;
            this.propertyGrid1.Refresh();
        }
        /// <summary>
        /// 采图数
        /// </summary>
        public int FrameNum
        {
            // These write-only properties let other code push live values into the grid. They
            // change only cameraProperty and redraw it. No camera call, stored setting or
            // PropertyChanged event follows.
            set
            {
                this.cameraProperty.MeasureLength = value;
                this.propertyGrid1.Refresh();
            }
        }
        /// <summary>
        /// 曝光时间
        /// </summary>
        public int ExporsueTime
        {
            // Same pattern as FrameNum, for the exposure time shown in the grid.
            set
            {
                this.cameraProperty.ExposureTime = value;
                this.propertyGrid1.Refresh();
            }
        }
        /// <summary>
        /// 帧率
        /// </summary>
        public double FrameRate
        {
            set
            {
                // Frame rate is shown to two decimal places. For example, 29.987 shows as 29.99.
                this.cameraProperty.AcquisitionFrameRate = Math.Round(value, 2);
                this.propertyGrid1.Refresh();
            }
        }
        public float Gain
        {
            set
            {
                // Sets the numeric Gain, the one shown for every class except EtherCamera.
                this.cameraProperty.Gain = value;
                this.propertyGrid1.Refresh();
            }
        }
        public bool GainEther
        {
            set
            {
                // true maps to Gain value 0 and false to value 1. This matches
                // OnEtherPropertyChange, which reports true for gain 0.
                this.cameraProperty.GainEther = (Gain)(value ? 0 : 1);
                this.propertyGrid1.Refresh();
            }
        }
        /// <summary>
        /// Keeps the stored reference and work bounds inside the current width after a width
        /// change. It is called by the Width and BinningHorizontal cases of the MVCamera and
        /// BaslerCamera handlers after they store the new baslerWidth. It then copies the clamped
        /// bounds into the grid.
        /// </summary>
        public void RefreshWorkAera()
        {
            // Reference and work bounds are cut to the last valid column, width - 1, after a width
            // change. For example, with width 960, a bound of 1500 becomes 959. Bounds are not
            // raised.
            GlobalData.defaultSetting.RefDown = Math.Min(GlobalData.baseCamera.baslerWidth - 1, GlobalData.defaultSetting.RefDown);
            GlobalData.defaultSetting.RefUp = Math.Min(GlobalData.baseCamera.baslerWidth - 1, GlobalData.defaultSetting.RefUp);
            GlobalData.defaultSetting.MeasureDown = Math.Min(GlobalData.baseCamera.baslerWidth - 1, GlobalData.defaultSetting.MeasureDown);
            GlobalData.defaultSetting.MeasureUp = Math.Min(GlobalData.baseCamera.baslerWidth - 1, GlobalData.defaultSetting.MeasureUp);
            // The clamped bounds are copied back, so the grid shows the values now stored in
            // GlobalData.defaultSetting.
            this.cameraProperty.ReferMin = GlobalData.defaultSetting.RefDown;
            this.cameraProperty.ReferMax = GlobalData.defaultSetting.RefUp;
            this.cameraProperty.WorkMin = GlobalData.defaultSetting.MeasureDown;
            this.cameraProperty.WorkMax = GlobalData.defaultSetting.MeasureUp;
            this.propertyGrid1.Refresh();
        }
        /// <summary>
        /// Writes the four ROI zones from the per-zone settings to the Basler camera and copies the
        /// stored zone into the grid. It then rebuilds the wave labels and requests the full binned
        /// Height. It indexes Parameters directly, so it needs SetProperty to have set that
        /// collection for a connected BaslerCamera. Callers are SetProperty, for a camera that is
        /// not running, and the ROIZone, ROIZoneMode, ROIZoneOffset, ROIZoneSize, StartWave and
        /// EndWave cases of OnBaslerPropertyChange.
        /// </summary>
        private void SetBaslerROI()
        {
            // The enum name is written unchanged to each zone's ROIZoneMode parameter, so the
            // ROIZoneMode member names must match the camera's value names.
            string mode = GlobalData.defaultSetting.ROIZoneMode.ToString();
            // Frame height comes from a 1200-row sensor base divided by vertical binning. For
            // example, binning 2 gives 600. It is used only in the range checks below.
            int framheight = 1200 / GlobalData.defaultSetting.BinningVertical;
            // The smallest allowed value for a zone's size plus offset.
            int roiminSize = 2;
            // Local copies of the per-zone values feed the parity checks and the grid update
            // below. The camera writes read the same settings again, and nothing changes them in
            // between.
            int roiZone0Size = GlobalData.defaultSetting.ROIZone0Size;
            int roiZone1Size = GlobalData.defaultSetting.ROIZone1Size;
            int roiZone2Size = GlobalData.defaultSetting.ROIZone2Size;
            int roiZone3Size = GlobalData.defaultSetting.ROIZone3Size;
            int roiZone0Offset = GlobalData.defaultSetting.ROIZone0Offset;
            int roiZone1Offset = GlobalData.defaultSetting.ROIZone1Offset;
            int roiZone2Offset = GlobalData.defaultSetting.ROIZone2Offset;
            int roiZone3Offset = GlobalData.defaultSetting.ROIZone3Offset;
            // With ROI on, each of the four zones is selected in turn and given the mode, an even
            // size and an even offset. Any rejected write or odd value throws, which leaves the
            // zones written so far already applied on the camera.
            if (GlobalData.defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {
                // Each zone follows the same order: select it, set its mode, check size and
                // offset, then write size and offset. The selector comes first because
                // ROIZoneMode, ROIZoneSize and ROIZoneOffset act on the zone currently selected.
                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone0.ToString()))
                {
                    throw new Exception("Set ROIZone0 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone0Mode fail");
                }
                // Zone size and offset must be even. An odd stored value stops the whole update at
                // this zone.
                if (roiZone0Size % 2 != 0)
                {
                    throw new Exception("ROIZone0Size Must be an even number");
                }
                if (roiZone0Offset % 2 != 0)
                {
                    throw new Exception("ROIZone0Offset Must be an even number");
                }
                if(roiZone0Size + roiZone0Offset < roiminSize && roiZone0Size + roiZone0Offset > framheight)
                {
                    throw new Exception(string.Format("roiZone0Size + roiZone0Offset Must be[{0},{1}]", roiminSize, framheight));
                }
                // TrySetValue returns false instead of throwing when the camera refuses a value.
                // Each false result becomes an exception naming the zone and the parameter.
                if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone0Size))
                {
                    throw new Exception("Set ROIZone0Size fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone0Offset))
                {
                    throw new Exception("Set ROIZone0Offset fail");
                }

                // Zone1 repeats the Zone0 steps with its own stored size and offset.
                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone1.ToString()))
                {
                    throw new Exception("Set ROIZone1 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone1Mode fail");
                }
                if(roiZone1Size % 2 != 0)
                {
                    throw new Exception("ROIZone1Size Must be an even number");
                }
                if(roiZone1Offset % 2 != 0)
                {
                    throw new Exception("ROIZone1Offset Must be an even number");
                }
                if(roiZone1Size + roiZone1Offset < roiminSize && roiZone1Size + roiZone1Offset > framheight)
                {
                    throw new Exception(string.Format("roiZone1Size + roiZone1Offset Must be[{0},{1}]", roiminSize, framheight));
                }
                if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone1Size))
                {
                    throw new Exception("Set ROIZone1Size fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone1Offset))
                {
                    throw new Exception("Set ROIZone1Offset fail");
                }

                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone2.ToString()))
                {
                    throw new Exception("Set ROIZone2 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone2Mode fail");
                }
                if(roiZone2Size % 2 != 0)
                {
                    throw new Exception("ROIZone2Size Must be an even number");
                }
                if(roiZone2Offset % 2 != 0)
                {
                    throw new Exception("ROIZone2Offset Must be an even number");
                }
                if(roiZone2Size + roiZone2Offset < roiminSize && roiZone2Size + roiZone2Offset > framheight)
                {
                    throw new Exception(string.Format("roiZone2Size + roiZone2Offset Must be[{0},{1}]", roiminSize, framheight));
                }
                if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone2Size))
                {
                    throw new Exception("Set ROIZone2Size fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone2Offset))
                {
                    throw new Exception("Set ROIZone2Offset fail");
                }

                // Zone3 is written last in both branches, so the camera's selector is left on
                // Zone3 whichever zone is stored. The wave case in OnBaslerPropertyChange
                // reselects the stored zone before reading.
                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone3.ToString()))
                {
                    throw new Exception("Set ROIZone3 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone3Mode fail");
                }
                if(roiZone3Size % 2 != 0)
                {
                    throw new Exception("ROIZone3Size Must be an even number");
                }
                if(roiZone3Offset % 2 != 0)
                {
                    throw new Exception("ROIZone3Offset Must be an even number");
                }
                if(roiZone3Size + roiZone3Offset < roiminSize && roiZone3Size + roiZone3Offset < framheight)
                {
                    throw new Exception(string.Format("roiZone3Size + roiZone3Offset Must be[{0},{1}]", roiminSize, framheight));
                }
                if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone3Size))
                {
                    throw new Exception("Set ROIZone3Size fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone3Offset))
                {
                    throw new Exception("Set ROIZone3Offset fail");
                }
            }
            else if (GlobalData.defaultSetting.ROIZoneMode == ROIZoneMode.Off)
            {
                // With ROI off, only each zone's mode is written, and the sizes and offsets held
                // by the camera stay as they were. A mode that is neither On nor Off writes
                // nothing to the camera and goes straight to the grid update.
                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone0.ToString()))
                {
                    throw new Exception("Set ROIZone0 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone0Mode fail");
                }

                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone1.ToString()))
                {
                    throw new Exception("Set ROIZone1 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone1Mode fail");
                }

                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone2.ToString()))
                {
                    throw new Exception("Set ROIZone2 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone2Mode fail");
                }

                if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone3.ToString()))
                {
                    throw new Exception("Set ROIZone3 fail");
                }
                if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                {
                    throw new Exception("Set ROIZone3Mode fail");
                }
            }
            // 更新参数
            this.cameraProperty.ROIZone = GlobalData.defaultSetting.ROIZone;
            // Only the zone stored in ROIZone is shown in the grid. If it matches none of the four
            // checks, the offset and size already in cameraProperty are used for the labels.
            if (this.cameraProperty.ROIZone == ROIZone.Zone0)
            {
                this.cameraProperty.ROIZoneSize = roiZone0Size;
                this.cameraProperty.ROIZoneOffset = roiZone0Offset;
            }
            else if (this.cameraProperty.ROIZone == ROIZone.Zone1)
            {
                this.cameraProperty.ROIZoneSize = roiZone1Size;
                this.cameraProperty.ROIZoneOffset = roiZone1Offset;
            }
            else if (this.cameraProperty.ROIZone == ROIZone.Zone2)
            {
                this.cameraProperty.ROIZoneSize = roiZone2Size;
                this.cameraProperty.ROIZoneOffset = roiZone2Offset;
            }
            else if (this.cameraProperty.ROIZone == ROIZone.Zone3)
            {
                this.cameraProperty.ROIZoneSize = roiZone3Size;
                this.cameraProperty.ROIZoneOffset = roiZone3Offset;
            }
            // StartWave shows a 1-based row index and that row's wavelength to one decimal place.
            // For example, offset 10 gives "11-" followed by waveLengths[10]. WaveLengths_Camera
            // must hold at least offset + size entries, or indexing throws.
            double[] waveLengths = GlobalData.defaultSetting.WaveLengths_Camera;
            int tempWave = cameraProperty.ROIZoneOffset;
            Math.Max(0, tempWave);
            // The label text is the 1-based row number, a dash, the wavelength with one decimal,
            // and "nm". The StartWave and EndWave cases parse only the part before the first dash,
            // so the wavelength part is for display.
            this.cameraProperty.StartWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            // The end row is offset + size - 1, held at no less than 0. For example, offset 10 and
            // size 100 give row 109, shown as "110-…".
            tempWave = Math.Max(0, cameraProperty.ROIZoneOffset + cameraProperty.ROIZoneSize - 1);
            this.cameraProperty.EndWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";

            // The grid is redrawn before the height step, so the new labels appear even if reading
            // Height throws.
            this.propertyGrid1.Refresh();


            // Height is requested back at the full binned frame height after the zones are set.
            // The value kept is the one the camera reports, and it becomes WaveCount and
            // baslerHeight.
            this.Parameters[PLCamera.Height].TrySetValue(1200 / GlobalData.defaultSetting.BinningVertical);
            BaseCamera baseCamera = GlobalData.baseCamera;
            {
                int height;
                // One read feeds Height, WaveCount and baslerHeight, so the three match after this
                // method.
                this.cameraProperty.Height = this.cameraProperty.WaveCount = height = (int)this.Parameters[PLCamera.Height].GetValue();
                baseCamera.baslerHeight = height;
            }
        }
        /// <summary>
        /// Applies the stored ROI to the MV camera and refreshes the wave labels and height. Both
        /// WaveLengths_Camera lookups need offset and offset + size - 1 to be valid indexes.
        /// </summary>
        private void SetMVROI()
        {
            // The grid takes the stored mode, offset and size before the SDK call. The labels
            // therefore reflect the request even when SetROI fails and the method returns.
            this.cameraProperty.ROIZoneMode = GlobalData.defaultSetting.ROIZoneMode;
            this.cameraProperty.ROIZoneOffset = GlobalData.defaultSetting.ROIZoneOffset;
            this.cameraProperty.ROIZoneSize = GlobalData.defaultSetting.ROIZoneSize;
            double[] waveLengths = GlobalData.defaultSetting.WaveLengths_Camera;
            int tempWave = GlobalData.defaultSetting.ROIZoneOffset;
            this.cameraProperty.StartWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            // For offset 0 and size 256 the end row is 255, shown as "256-" with waveLengths[255].
            tempWave = GlobalData.defaultSetting.ROIZoneOffset + GlobalData.defaultSetting.ROIZoneSize - 1;
            this.cameraProperty.EndWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";

            // The as-cast gives null for any other class. Both callers reach this only when
            // baseCamera is an MVCamera: the SetProperty branch, and OnMVPropertyChanged through
            // the dispatcher.
            MVCamera m = GlobalData.baseCamera as MVCamera;
            // The SDK gets the stored offset only when ROI is on. Otherwise the offset is 0, while
            // the stored size is passed either way.
            int ZoneMode = GlobalData.defaultSetting.ROIZoneMode == ROIZoneMode.On ? GlobalData.defaultSetting.ROIZoneOffset : 0;
            string ret = m.SetROI(GlobalData.defaultSetting.ROIZoneSize, ZoneMode);
            // A failed SetROI shows the message and returns before any height is read, so
            // baslerHeight keeps its previous value.
            if (!string.IsNullOrEmpty(ret))
            {
                // The labels and ROI fields set above stay, so the grid shows the requested ROI
                // even though the camera refused it.
                MessageBox.Show(ret);
                return;
            }
            // One read gives both the current Height and its device maximum. nMax is reused below
            // when ROI is off.
            MvCamCtrl.NET.MyCamera.MVCC_INTVALUE stParam = new MvCamCtrl.NET.MyCamera.MVCC_INTVALUE();
            int nRet = m.m_MyCamera.MV_CC_GetIntValue_NET("Height", ref stParam);
            if (nRet != MvCamCtrl.NET.MyCamera.MV_OK)
            {
                // Returns after the message, so baslerHeight, Height and WaveCount keep their
                // earlier values.
                MessageBox.Show($"Get Height Fail！ {nRet}");
                return;
            }
            // With ROI off, Height is reset to the device maximum and read again. The value then
            // shown is the one the camera settled on, not the requested maximum.
            if (GlobalData.defaultSetting.ROIZoneMode != ROIZoneMode.On)
            {
                nRet = m.m_MyCamera.MV_CC_SetIntValue_NET("Height", stParam.nMax);
                if (nRet != MvCamCtrl.NET.MyCamera.MV_OK)
                {
                    MessageBox.Show($"Get Height Fail！ {nRet}");
                    return;
                }
                nRet = m.m_MyCamera.MV_CC_GetIntValue_NET("Height", ref stParam);
                if (nRet != MvCamCtrl.NET.MyCamera.MV_OK)
                {
                    MessageBox.Show($"Get Height Fail！ {nRet}");
                    return;
                }
            }
            // One read-back value feeds baslerHeight, Height and WaveCount, so the three never
            // differ after this call.
            GlobalData.baseCamera.baslerHeight = cameraProperty.Height = cameraProperty.WaveCount = (int)stParam.nCurValue;
            this.propertyGrid1.Refresh();
        }
        /// <summary>
        /// Applies the stored ROI through the camera's UpdateROI. A non-empty reply throws before
        /// the labels change. The shown height is the camera's stored baslerHeight.
        /// </summary>
        private void SetEtherROI()
        {
            // The grid copies the stored ROI first. If UpdateROI then throws, these three fields
            // keep the request while the wave labels keep the old range.
            this.cameraProperty.ROIZoneMode = GlobalData.defaultSetting.ROIZoneMode;
            this.cameraProperty.ROIZoneOffset = GlobalData.defaultSetting.ROIZoneOffset;
            this.cameraProperty.ROIZoneSize = GlobalData.defaultSetting.ROIZoneSize;
            // The handlers store the new ROI in GlobalData.defaultSetting before calling this
            // method, and UpdateROI is passed no values. Its reply is thrown, so the caller's
            // catch shows it.
            string ret = ((EtherCamera)GlobalData.baseCamera).UpdateROI();
            if (!string.IsNullOrEmpty(ret))
            {
                throw new Exception(ret);
            }
            double[] waveLengths = GlobalData.defaultSetting.WaveLengths_Camera;
            int tempWave = cameraProperty.ROIZoneOffset;
            this.cameraProperty.StartWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            tempWave = cameraProperty.ROIZoneOffset + cameraProperty.ROIZoneSize - 1;
            // A size of 0 would give index -1, so the end row is held at 0.
            if (tempWave < 0)
            {
                tempWave = 0;
            }
            this.cameraProperty.EndWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            this.propertyGrid1.Refresh();
            cameraProperty.Height = cameraProperty.WaveCount = GlobalData.baseCamera.baslerHeight;
        }
        /// <summary>
        /// Same flow as SetEtherROI, for the PF camera.
        /// </summary>
        private void SetPFROI()
        {
            this.cameraProperty.ROIZoneMode = GlobalData.defaultSetting.ROIZoneMode;
            this.cameraProperty.ROIZoneOffset = GlobalData.defaultSetting.ROIZoneOffset;
            this.cameraProperty.ROIZoneSize = GlobalData.defaultSetting.ROIZoneSize;
            // Needs baseCamera to be a PFCamera. SetProperty and OnPFPropertyChange call it only
            // in that case, so the cast holds there.
            string ret = ((PFCamera)GlobalData.baseCamera).UpdateROI();
            if (!string.IsNullOrEmpty(ret))
            {
                throw new Exception(ret);
            }
            double[] waveLengths = GlobalData.defaultSetting.WaveLengths_Camera;
            int tempWave = cameraProperty.ROIZoneOffset;
            this.cameraProperty.StartWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            tempWave = cameraProperty.ROIZoneOffset + cameraProperty.ROIZoneSize - 1;
            if (tempWave < 0)
            {
                tempWave = 0;
            }
            this.cameraProperty.EndWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            this.propertyGrid1.Refresh();
            cameraProperty.Height = cameraProperty.WaveCount = GlobalData.baseCamera.baslerHeight;
        }
        /// <summary>
        /// Same flow as SetEtherROI, for the Toup camera.
        /// </summary>
        private void SetToupROI()
        {
            this.cameraProperty.ROIZoneMode = GlobalData.defaultSetting.ROIZoneMode;
            this.cameraProperty.ROIZoneOffset = GlobalData.defaultSetting.ROIZoneOffset;
            this.cameraProperty.ROIZoneSize = GlobalData.defaultSetting.ROIZoneSize;
            // Needs baseCamera to be a ToupCamera. The callers are the ToupCamera branch of
            // SetProperty and OnToupPropertyChange.
            string ret = ((ToupCamera)GlobalData.baseCamera).UpdateROI();
            if (!string.IsNullOrEmpty(ret))
            {
                throw new Exception(ret);
            }
            double[] waveLengths = GlobalData.defaultSetting.WaveLengths_Camera;
            int tempWave = cameraProperty.ROIZoneOffset;
            this.cameraProperty.StartWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            tempWave = cameraProperty.ROIZoneOffset + cameraProperty.ROIZoneSize - 1;
            if (tempWave < 0)
            {
                tempWave = 0;
            }
            this.cameraProperty.EndWave = (tempWave + 1).ToString() + "-" + waveLengths[tempWave].ToString("f1") + "nm";
            this.propertyGrid1.Refresh();
            cameraProperty.Height = cameraProperty.WaveCount = GlobalData.baseCamera.baslerHeight;
        }
        /// <summary>
        /// 设置帧率
        /// </summary>
        private void SetAcquisitionFrameRate()
        {
            // The frame-rate value is editable only while the frame-rate limit is enabled.
            bool enableFrameRate = cameraProperty.AcquisitionFrameRateEnable;
            // Called at load for EtherCamera and again by that class's AcquisitionFrameRateEnable
            // case after the flag is stored in cameraProperty. No other class calls it.
            EnableProperty("AcquisitionFrameRate", enableFrameRate);
        }
        /// <summary>
        /// Applies one grid edit to an MVCamera through its SDK object. It then stores the accepted
        /// value in GlobalData.defaultSetting and the grid object, and notifies listeners for some
        /// keys. SDK failures come back as return codes in ret, and the finally block uses the last
        /// code to decide whether the grid value is put back.
        /// </summary>
        private void OnMVPropertyChanged(PropertyValueChangedEventArgs e)
        {
            // Starts at 0 and is overwritten by each SDK call assigned to it, so it holds the
            // result of the last such call when finally runs.
            int ret = 0;
            // m is the SDK camera object held by the MVCamera. The cast relies on the dispatcher
            // having matched MVCamera.
            MvCamCtrl.NET.MyCamera m = (GlobalData.baseCamera as MVCamera).m_MyCamera;
            string name = e.ChangedItem.PropertyDescriptor.Name;
            // pi is null for a name CameraProperty does not have. Every later use goes through
            // pi?, so such a name causes no reflection error.
            PropertyInfo pi = this.cameraProperty.GetType().GetProperty(name);
            try
            {
                switch (name)
                {
                    case "Width":
                        {
                            MvCamCtrl.NET.MyCamera.MVCC_INTVALUE stParam = new MvCamCtrl.NET.MyCamera.MVCC_INTVALUE();
                            // Width limits are read at edit time, before the write, so the clamp
                            // below uses the device's current range.
                            ret = m.MV_CC_GetIntValue_NET("Width", ref stParam);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                // Returns with ret nonzero, so finally restores the old Width in
                                // the grid and nothing is stored.
                                MessageBox.Show($"Get Width Fail！ {ret}");
                                return;
                            }
                            long min = stParam.nMin;
                            long max = stParam.nMax;
                            // The grid value is unboxed as int, then clamped to the device's
                            // current min/max before writing. For example, 5000 on a device with a
                            // maximum of 2448 is written as 2448.
                            uint nWidth = (uint)(int)e.ChangedItem.Value;
                            nWidth = nWidth < min ? (uint)min : nWidth > max ? (uint)max : nWidth;
                            ret = m.MV_CC_SetIntValue_NET("Width", nWidth);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                // The write failed, so finally restores the old Width, and
                                // baslerWidth and the bounds are left unchanged.
                                MessageBox.Show($"Set Width Fail! {ret}");
                                return;
                            }
                            // Width is mirrored into ImageHeight and baslerWidth, then the
                            // reference and work areas are clamped to the new width.
                            GlobalData.baseCamera.baslerWidth = cameraProperty.Width = cameraProperty.ImageHeight = (int)nWidth;
                            this.RefreshWorkAera();
                        }
                        break;
                    // WaveCount and Height are kept equal in the grid, so an edit to either
                    // becomes a camera Height write.
                    case "WaveCount":
                    case "Height":
                        {
                            MvCamCtrl.NET.MyCamera.MVCC_INTVALUE stParam = new MvCamCtrl.NET.MyCamera.MVCC_INTVALUE();
                            ret = m.MV_CC_GetIntValue_NET("Height", ref stParam);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                MessageBox.Show($"Get Height Fail！ {ret}");
                                return;
                            }
                            long min = stParam.nMin;
                            long max = stParam.nMax;
                            // Same clamp as Width. For example, 10 on a device whose minimum is 16
                            // is written as 16, and the grid then shows 16.
                            uint nHeight = (uint)(int)e.ChangedItem.Value;
                            nHeight = nHeight < min ? (uint)min : nHeight > max ? (uint)max : nHeight;
                            ret = m.MV_CC_SetIntValue_NET("Height", nHeight);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                MessageBox.Show($"Set Height Fail! {ret}");
                                return;
                            }
                            // The reference and work bounds are checked against width only, so a
                            // height change does not call RefreshWorkAera.
                            GlobalData.baseCamera.baslerHeight = cameraProperty.Height = cameraProperty.WaveCount = (int)nHeight;
                            this.propertyGrid1.Refresh();
                        }
                        break;
                    case "Gain":
                        // The grid value is unboxed as float. If the write fails, the case breaks
                        // without storing, and the nonzero ret makes finally restore the old
                        // value.
                        ret = m.MV_CC_SetFloatValue_NET("Gain", (float)e.ChangedItem.Value);
                        if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                        {
                            MessageBox.Show($"Set Gain Fail! {ret}");
                            break;
                        }
                        GlobalData.defaultSetting.Gain = (float)e.ChangedItem.Value;
                        break;
                    case "ExposureTime":
                        // Auto exposure is switched off first, so the manual exposure time takes
                        // effect. The result of that call is not checked.
                        m.MV_CC_SetEnumValue_NET("ExposureAuto", 0);
                        // The int exposure is passed as a float. Its return code decides the
                        // rollback; the ExposureAuto write before it does not.
                        ret = m.MV_CC_SetFloatValue_NET("ExposureTime", (int)e.ChangedItem.Value);
                        if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                        {
                            MessageBox.Show($"Set Exposure Time Fail! {ret}");
                            break;
                        }
                        GlobalData.defaultSetting.ExposureTime = (int)e.ChangedItem.Value;
                        break;
                    case "AcquisitionFrameRate":
                        // The grid holds a double, so it is unboxed as double before narrowing to
                        // float for the SDK. A failure leaves the stored rate unchanged.
                        ret = m.MV_CC_SetFloatValue_NET("AcquisitionFrameRate", (float)(double)e.ChangedItem.Value);
                        if(ret != MvCamCtrl.NET.MyCamera.MV_OK)
                        {
                            MessageBox.Show($"Set AcquisitionFrameRate Fail! {ret}");
                            break;
                        }
                        // The stored rate is the double from the grid, not the float sent to the
                        // camera.
                        GlobalData.defaultSetting.AcquisitionFrameRate = (double)e.ChangedItem.Value;
                        break;
                    case "BinningHorizontal":
                        {
                            // Convert.ToInt32 takes the numeric value of the edited item, which is
                            // written as the SDK enum value for horizontal binning.
                            int HValue = System.Convert.ToInt32(e.ChangedItem.Value);
                            ret = m.MV_CC_SetEnumValue_NET("BinningHorizontal", (uint)HValue);
                            // On a failed binning write the method returns without a message. The
                            // finally block sees the nonzero ret and restores the old grid value.
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                HValue = System.Convert.ToInt32(e.OldValue);
                                return;
                            }
                            // Stored only after the camera accepts the binning, and before the
                            // width and height are read again.
                            GlobalData.defaultSetting.BinningHorizontal = HValue;

                            MvCamCtrl.NET.MyCamera.MVCC_INTVALUE stParam = new MvCamCtrl.NET.MyCamera.MVCC_INTVALUE();
                            ret = m.MV_CC_GetIntValue_NET("Width", ref stParam);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                MessageBox.Show($"Get Width Fail！ {ret}");
                                return;
                            }
                            // Changing binning changes the width range, so Width is pushed to the
                            // new maximum and read again before it is stored.
                            if (stParam.nCurValue != stParam.nMax)
                            {
                                ret = m.MV_CC_SetIntValue_NET("Width", stParam.nMax);
                                if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                {
                                    MessageBox.Show($"Get Width Fail！ {ret}");
                                    return;
                                }
                                ret = m.MV_CC_GetIntValue_NET("Width", ref stParam);
                                if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                {
                                    MessageBox.Show($"Get Width Fail！ {ret}");
                                    return;
                                }
                            }
                            // For example, a width reading 800 with a new maximum of 1224 is
                            // raised to 1224, read again, and stored in Width, ImageHeight and
                            // baslerWidth.
                            GlobalData.baseCamera.baslerWidth = cameraProperty.ImageHeight = cameraProperty.Width = (int)stParam.nCurValue;

                            MvCamCtrl.NET.MyCamera.MVCC_ENUMVALUE valueMode1 = new MvCamCtrl.NET.MyCamera.MVCC_ENUMVALUE();
                            // Vertical binning is read back here because the device may change it
                            // along with horizontal binning. Only values 1, 2 and 4 update the
                            // grid enum, while the raw value is always stored.
                            ret = m.MV_CC_GetEnumValue_NET("BinningVertical", ref valueMode1);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                MessageBox.Show(string.Format("Get BinningVertical failed:{0:x8}", ret));
                                return;
                            }
                            GlobalData.defaultSetting.BinningVertical = (int)valueMode1.nCurValue;
                            if (valueMode1.nCurValue == 1)
                            {
                                cameraProperty.BinningVertical = BinningVertical.BinningVertical1;
                            }
                            else if (valueMode1.nCurValue == 2)
                            {
                                cameraProperty.BinningVertical = BinningVertical.BinningVertical2;
                            }
                            else if (valueMode1.nCurValue == 4)
                            {
                                cameraProperty.BinningVertical = BinningVertical.BinningVertical4;
                            }

                            stParam = new MvCamCtrl.NET.MyCamera.MVCC_INTVALUE();
                            ret = m.MV_CC_GetIntValue_NET("Height", ref stParam);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                MessageBox.Show($"Get Height Fail！ {ret}");
                                return;
                            }
                            // Height is also moved to its new maximum after binning, then re-read,
                            // so WaveCount matches the new frame.
                            if (stParam.nCurValue != stParam.nMax)
                            {
                                ret = m.MV_CC_SetIntValue_NET("Height", stParam.nMax);
                                if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                {
                                    MessageBox.Show($"Get Height Fail！ {ret}");
                                    return;
                                }
                                ret = m.MV_CC_GetIntValue_NET("Height", ref stParam);
                                if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                {
                                    MessageBox.Show($"Get Height Fail！ {ret}");
                                    return;
                                }
                            }
                            // Height, WaveCount and baslerHeight take the final read. Only then
                            // are the bounds clamped to the new width and the grid redrawn.
                            GlobalData.baseCamera.baslerHeight = cameraProperty.WaveCount = cameraProperty.Height = (int)stParam.nCurValue;
                            this.RefreshWorkAera();
                            this.propertyGrid1.Refresh();
                            // Listeners get both binning values, because a horizontal change can
                            // also alter the vertical one.
                            PropertyChanged?.Invoke("BinningHorizontal", HValue);
                            PropertyChanged?.Invoke("BinningVertical", valueMode1.nCurValue);
                        }
                        break;
                    case "BinningVertical":
                        {
                            // The binning is written first and then read back. VValue takes the
                            // read-back value, so what is stored and announced is what the camera
                            // holds.
                            int VValue = System.Convert.ToInt32(e.ChangedItem.Value);
                            ret = m.MV_CC_SetEnumValue_NET("BinningVertical", (uint)VValue);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                VValue = System.Convert.ToInt32(e.OldValue);
                                return;
                            }
                            else
                            {
                                MvCamCtrl.NET.MyCamera.MVCC_ENUMVALUE valueMode1 = new MvCamCtrl.NET.MyCamera.MVCC_ENUMVALUE();
                                ret = m.MV_CC_GetEnumValue_NET("BinningVertical", ref valueMode1);
                                if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                {
                                    MessageBox.Show(string.Format("Get BinningVertical failed:{0:x8}", ret));
                                    return;
                                }
                                VValue = (int)valueMode1.nCurValue;
                                GlobalData.defaultSetting.BinningVertical = VValue;
                                if (valueMode1.nCurValue == 1)
                                {
                                    cameraProperty.BinningVertical = BinningVertical.BinningVertical1;
                                }
                                else if (valueMode1.nCurValue == 2)
                                {
                                    cameraProperty.BinningVertical = BinningVertical.BinningVertical2;
                                }
                                else if (valueMode1.nCurValue == 4)
                                {
                                    cameraProperty.BinningVertical = BinningVertical.BinningVertical4;
                                }


                                // Height is raised to its new maximum with the same steps as after
                                // horizontal binning. Width is not touched in this case, so the
                                // work bounds are not clamped.
                                MvCamCtrl.NET.MyCamera.MVCC_INTVALUE stParam = new MvCamCtrl.NET.MyCamera.MVCC_INTVALUE();
                                ret = m.MV_CC_GetIntValue_NET("Height", ref stParam);
                                if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                {
                                    MessageBox.Show($"Get Height Fail！ {ret}");
                                    return;
                                }
                                if (stParam.nCurValue != stParam.nMax)
                                {
                                    ret = m.MV_CC_SetIntValue_NET("Height", stParam.nMax);
                                    if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                    {
                                        MessageBox.Show($"Get Height Fail！ {ret}");
                                        return;
                                    }
                                    ret = m.MV_CC_GetIntValue_NET("Height", ref stParam);
                                    if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                                    {
                                        MessageBox.Show($"Get Height Fail！ {ret}");
                                        return;
                                    }
                                }
                                GlobalData.baseCamera.baslerHeight = cameraProperty.WaveCount = cameraProperty.Height = (int)stParam.nCurValue;
                                this.propertyGrid1.Refresh();
                                // Announces the read-back binning, not the value the user picked.
                                PropertyChanged?.Invoke("BinningVertical", VValue);
                            }
                        }
                        break;
                    case "AcquisitionFrameRateEnable":
                        // Only the camera flag changes. Unlike the EtherCamera handler, this case
                        // does not relock the AcquisitionFrameRate field, and nothing is stored in
                        // GlobalData.defaultSetting.
                        ret = m.MV_CC_SetBoolValue_NET("AcquisitionFrameRateEnable", (bool)e.ChangedItem.Value);
                        if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                        {
                            MessageBox.Show($"Set AcquisitionFrameRateEnable Fail！ {ret}");
                            break;
                        }
                        break;
                    case "ExposureAuto":
                        // The grid enum's numeric value is written directly as the SDK enum value.
                        // When auto exposure is turned off (0), the stored exposure time is
                        // written again so the camera returns to the saved manual value.
                        int value = (int)Enum.Parse(typeof(AutoExposure), e.ChangedItem.Value.ToString());
                        ret = m.MV_CC_SetEnumValue_NET("ExposureAuto", (uint)value);
                        if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                        {
                            MessageBox.Show($"Set ExposureAuto Fail! {ret}");
                            break;
                        }
                        if (value == 0)
                        {
                            ret = m.MV_CC_SetFloatValue_NET("ExposureTime", GlobalData.defaultSetting.ExposureTime);
                            if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                            {
                                MessageBox.Show($"Set ExposureTime Fail! {ret}");
                                break;
                            }
                        }
                        break;
                    case "GainAuto":
                        // The grid enum's numeric value is written as the SDK value, as for
                        // ExposureAuto. The return code is not assigned to ret, so it has no part
                        // in the rollback.
                        value = (int)Enum.Parse(typeof(GainAuto), e.ChangedItem.Value.ToString());
                        m.MV_CC_SetEnumValue_NET("GainAuto", (uint)value);
                        break;
                    case "TriggerMode":
                        // The return code is kept in ret but not shown, so a refusal restores the
                        // old grid value in finally with no message.
                        value = (int)Enum.Parse(typeof(TriggerMode), e.ChangedItem.Value.ToString());
                        ret = m.MV_CC_SetEnumValue_NET("TriggerMode", (uint)value);
                        break;
                    case "TriggerSource":
                        string source = e.ChangedItem.Value.ToString();
                        // The trigger source names map to SDK values: Software to 7, Line1 to
                        // Line4 to 0 to 3. Any other name falls back to 7.
                        uint triggerSource = 7;
                        if (source == "Software")
                            triggerSource = 7;
                        else if (source == "Line1")
                            triggerSource = 0;
                        else if (source == "Line2")
                            triggerSource = 1;
                        else if (source == "Line3")
                            triggerSource = 2;
                        else if (source == "Line4")
                            triggerSource = 3;
                        // As with TriggerMode, a nonzero result restores the old grid value with
                        // no message.
                        ret = m.MV_CC_SetEnumValue_NET("TriggerSource", triggerSource);
                        break;
                    case "ROIZoneMode":
                        // Enum.Parse turns the grid enum's name back into ROIZoneMode, so the two
                        // enums must share member names. An unknown name throws into the catch.
                        GlobalData.defaultSetting.ROIZoneMode = (ROIZoneMode)Enum.Parse(typeof(ROIZoneMode), e.ChangedItem.Value.ToString());
                        this.EnableROIAttribute(true);
                        // Changing the ROI mode first updates which ROI fields are editable, then
                        // applies the ROI to the camera, then notifies listeners.
                        this.SetMVROI();
                        // Listeners get only the key; the value argument is null.
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneOffset":
                        // The offset is stored without checks and then sent by SetMVROI together
                        // with the stored size. An offset past the end of WaveLengths_Camera makes
                        // the label lookup throw, which the catch shows.
                        GlobalData.defaultSetting.ROIZoneOffset = (int)e.ChangedItem.Value;
                        this.SetMVROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneSize":
                        // Same flow for the size, which SetMVROI sends together with the stored
                        // offset.
                        GlobalData.defaultSetting.ROIZoneSize = (int)e.ChangedItem.Value;
                        this.SetMVROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "StartWave":
                        string[] waveStart = e.ChangedItem.Value.ToString().Split('-');
                        int intStart;
                        if ((waveStart.Length != 0) && (int.TryParse(waveStart[0], out intStart)))
                        {
                            // The number before '-' is a 1-based row index, so the stored offset
                            // is that index minus 1. Text that does not parse leaves the ROI
                            // unchanged but still notifies listeners.
                            GlobalData.defaultSetting.ROIZoneOffset = intStart - 1;
                            this.SetMVROI();
                        }
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "EndWave":
                        string[] waveEnd = e.ChangedItem.Value.ToString().Split('-');
                        int intEnd;
                        if ((waveEnd.Length != 0) && (int.TryParse(waveEnd[0], out intEnd)))
                        {
                            // The new size is the end index minus the stored offset. For example,
                            // end 110 with offset 10 gives size 100.
                            GlobalData.defaultSetting.ROIZoneSize = intEnd - GlobalData.defaultSetting.ROIZoneOffset;
                            this.SetMVROI();
                        }
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "AccumulationTime":
                        // Goes to userData and to the camera object's own field, not to
                        // GlobalData.defaultSetting.
                        GlobalData.userData.AccumulationTime = (int)e.ChangedItem.Value;
                        GlobalData.baseCamera.accumulationTime = (int)e.ChangedItem.Value;
                        break;
                    case "ReferMin":
                        {
                            long wref1 = (int)e.ChangedItem.Value;
                            // Reference and work bounds are clamped to [0, width - 1]. For
                            // example, with a 1920 width, 2000 becomes 1919 and -5 becomes 0. A
                            // clamped value is written back so the grid shows it.
                            wref1 = wref1 < 0 ? 0 : (wref1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref1;
                            // The write-back runs only when clamping changed the value, so an
                            // in-range edit stays as typed. Each bound is clamped on its own;
                            // ReferMin is not compared with ReferMax.
                            if (wref1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)wref1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefDown = (int)wref1;
                        }
                        break;
                    case "ReferMax":
                        {
                            long wref2 = (int)e.ChangedItem.Value;
                            wref2 = wref2 < 0 ? 0 : (wref2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref2;
                            if (wref2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)wref2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefUp = (int)wref2;
                        }
                        break;
                    case "WorkMin":
                        {
                            long work1 = (int)e.ChangedItem.Value;
                            work1 = work1 < 0 ? 0 : (work1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work1;
                            if (work1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)work1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureDown = (int)work1;
                            // Listeners get the "MeasureSize" key for both work bounds, carrying
                            // only the bound that changed.
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureDown);
                        }
                        break;
                    case "WorkMax":
                        {
                            long work2 = (int)e.ChangedItem.Value;
                            work2 = work2 < 0 ? 0 : (work2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work2;
                            if (work2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)work2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureUp = (int)work2;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureUp);
                        }
                        break;
                    case "EnableReferArea":
                        // These settings are stored in GlobalData.defaultSetting only, with no
                        // camera call. Of them, EnableWhiteBalance, WhiteBalanceFactor and
                        // WhiteCalibMode are also announced to listeners.
                        GlobalData.defaultSetting.EnableReferArea = (bool)e.ChangedItem.Value;
                        break;
                    case "EnableWhiteBalance":
                        GlobalData.defaultSetting.EnableWhiteBalance = (bool)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("EnableWhiteBalance", GlobalData.defaultSetting.EnableWhiteBalance);
                        break;
                    case "EnableLight":
                        GlobalData.defaultSetting.ledControl = (bool)e.ChangedItem.Value;
                        break;
                    case "WhiteBalanceFactor":
                        // The factor is unboxed as float and announced with the same value that
                        // was stored.
                        GlobalData.defaultSetting.whiteBalanceFactor = (float)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteBalanceFactor", (float)e.ChangedItem.Value);
                        break;
                    case "WhiteCalibMode":
                        GlobalData.defaultSetting.WhiteCalibMode = (LorvaTix.Models.Enums.EnumWhiteCalibMode)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteCalibMode", e.ChangedItem.Value);
                        break;
                    case "MeasureLength":
                        // MeasureLength is stored as GrabCount, the field SetProperty reads it
                        // from.
                        GlobalData.defaultSetting.GrabCount = (int)e.ChangedItem.Value;
                        break;
                    default:
                        // Only names handled above are applied. Any other grid property is
                        // reported and not stored.
                        MessageBox.Show("Property does not exist " + name);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logged, then shown. ret still decides in finally, so an exception thrown after a
                // successful SDK call keeps the new value in the grid.
                LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // ret holds the result of the last SDK call in the case that ran. Any nonzero code
                // puts the previous value back into the grid object. Cases that never set ret
                // leave it at 0, so their edits are always kept.
                if (ret != MvCamCtrl.NET.MyCamera.MV_OK)
                {
                    // This reverts only the grid object. GlobalData.defaultSetting entries already
                    // written before a failing call keep their new values.
                    pi?.SetValue(this.cameraProperty, e.OldValue);
                }
            }
        }
        /// <summary>
        /// Applies one grid edit to a BaslerCamera through the Parameters collection that
        /// SetProperty set, turning away locked parameters first. TrySetValue results are checked
        /// only in the ROIZoneMode case and in SetBaslerROI's zone writes. Several cases store a
        /// value read back from the camera. Any exception puts the old value back in the catch,
        /// since there is no finally.
        /// </summary>
        private void OnBaslerPropertyChange(PropertyValueChangedEventArgs e)
        {
            string name = e.ChangedItem.PropertyDescriptor.Name;
            PropertyInfo pi = this.cameraProperty.GetType().GetProperty(name);
            try
            {
                // Basler parameters can be locked, for example while grabbing. A locked parameter
                // is not written. Size edits are refreshed from the camera's actual Width/Height,
                // and any other edit is rolled back to its old value.
                if (this.Parameters != null)
                {
                    // The lock check applies only when the grid property name is also a parameter
                    // name in the collection. A name the collection does not contain goes straight
                    // to the switch.
                    if (this.Parameters.Contains(name) && !this.Parameters[name].IsWritable)
                    {
                        // Width and Height are both re-read here, so ImageHeight/Width and
                        // WaveCount/Height stay paired with the camera.
                        if (name == "ImageSize" || name == "Width" || name == "Height")
                        {
                            int height;
                            this.cameraProperty.ImageHeight = height = (int)this.Parameters[PLCamera.Width].GetValue();
                            this.cameraProperty.Width = height;
                            this.cameraProperty.WaveCount = height = (int)this.Parameters[PLCamera.Height].GetValue();
                            this.cameraProperty.Height = height;
                        }
                        else
                        {
                            pi?.SetValue(this.cameraProperty, e.OldValue);
                        }
                        this.propertyGrid1.Refresh();
                        // The message depends on whether a measurement is running, so the user can
                        // tell a busy device from a fixed parameter.
                        if (GlobalData.baseCamera.deviceStatus == BaseCamera.DeviceStatus.Running)
                        {
                            MessageBox.Show(ExFun.ToLanguage("key_measureing_tip"));
                        }
                        else
                        {
                            MessageBox.Show("Unable to modify current parameters");
                        }
                        // Returns before the switch, so nothing is written to the camera or stored
                        // for a locked parameter.
                        return;
                    }
                }

                switch (name)
                {
                    case "Width":
                        {
                            // The limits are read from the camera at edit time, so the clamp uses
                            // its current range.
                            long min = this.Parameters[PLCamera.Width].GetMinimum();
                            long max = this.Parameters[PLCamera.Width].GetMaximum();
                            long val = (int)e.ChangedItem.Value;
                            val = val < min ? min : val > max ? max : val;
                            this.Parameters[PLCamera.Width].TrySetValue(val);
                            // The clamped request, not a value read back, becomes baslerWidth,
                            // Width and ImageHeight before the bounds are clamped to it.
                            GlobalData.baseCamera.baslerWidth = cameraProperty.ImageHeight = cameraProperty.Width = (int)val;
                            this.RefreshWorkAera();
                        }
                        break;
                    case "WaveCount":
                    case "Height":
                        {
                            // WaveCount edits land here too, so Height and WaveCount stay equal.
                            // The clamping is the same as for Width, and the clamped request is
                            // stored as baslerHeight.
                            long min = this.Parameters[PLCamera.Height].GetMinimum();
                            long max = this.Parameters[PLCamera.Height].GetMaximum();
                            long val = (int)e.ChangedItem.Value;
                            val = val < min ? min : val > max ? max : val;
                            this.Parameters[PLCamera.Height].TrySetValue(val);
                            GlobalData.baseCamera.baslerHeight = cameraProperty.Height = cameraProperty.WaveCount = (int)val;
                            this.propertyGrid1.Refresh();
                            break;
                        }
                    case "Gain":
                        // Gain and exposure are written and stored as entered, with no read-back.
                        // Gain is unboxed as float and exposure as int.
                        this.Parameters[PLCamera.Gain].TrySetValue((float)e.ChangedItem.Value);
                        GlobalData.defaultSetting.Gain = (float)e.ChangedItem.Value;
                        break;
                    case "ExposureTime":
                        this.Parameters[PLCamera.ExposureTime].TrySetValue((int)e.ChangedItem.Value);
                        GlobalData.defaultSetting.ExposureTime = (int)e.ChangedItem.Value;
                        break;
                    case "AcquisitionFrameRate":
                        // For example, a request of 200 is cut to 128 before the write. The rate
                        // stored and announced is whatever the camera reports afterwards.
                        double value = (double)e.ChangedItem.Value;
                        // Requests are capped at 128 fps before writing. The value stored
                        // afterwards is read back from the camera, not the one requested, so the
                        // camera's own rounding or limits win.
                        if(value > 128)
                        {
                            value = 128;
                        }
                        this.Parameters[PLCamera.AcquisitionFrameRate].TrySetValue(value);
                        
                        GlobalData.defaultSetting.AcquisitionFrameRate = cameraProperty.AcquisitionFrameRate = this.Parameters[PLCamera.AcquisitionFrameRate].GetValue();
                        PropertyChanged?.Invoke(name, GlobalData.defaultSetting.AcquisitionFrameRate);
                        break;
                    case "BinningHorizontal":
                        int IValue = System.Convert.ToInt32(e.ChangedItem.Value);
                        this.Parameters[PLCamera.BinningHorizontal].TrySetValue(IValue);
                        // The stored binning is the requested value, while the width below is the
                        // one read back.
                        GlobalData.defaultSetting.BinningHorizontal = IValue;

                        // Width follows horizontal binning from a 1920-pixel base. For example,
                        // binning 2 requests 960. The stored width is whatever the camera reports
                        // back.
                        this.Parameters[PLCamera.Width].TrySetValue(1920 / IValue);
                        GlobalData.baseCamera.baslerWidth = cameraProperty.ImageHeight = cameraProperty.Width = (int)this.Parameters[PLCamera.Width].GetValue();

                        // Runs after baslerWidth holds the read-back width, which RefreshWorkAera
                        // uses to clamp the bounds.
                        this.RefreshWorkAera();
                        this.propertyGrid1.Refresh();
                        PropertyChanged?.Invoke("BinningHorizontal", IValue);
                        break;
                    case "BinningVertical":
                        int IValue2 = System.Convert.ToInt32(e.ChangedItem.Value);
                        this.Parameters[PLCamera.BinningVertical].TrySetValue(IValue2);
                        GlobalData.defaultSetting.BinningVertical = IValue2;

                        // Height follows vertical binning from a 1200-row base. For example,
                        // binning 4 requests 300. The same base is used for the ROI height limit
                        // in SetBaslerROI.
                        this.Parameters[PLCamera.Height].TrySetValue(1200 / IValue2);
                        // Vertical binning changes height only, so the work bounds are left alone
                        // here.
                        GlobalData.baseCamera.baslerHeight = cameraProperty.Height = cameraProperty.WaveCount = (int)this.Parameters[PLCamera.Height].GetValue();
                        
                        this.propertyGrid1.Refresh();
                        PropertyChanged?.Invoke("BinningVertical", IValue2);
                        break;
                    case "AcquisitionFrameRateEnable":
                        // Only the camera flag changes. The AcquisitionFrameRate field keeps its
                        // editable state, and nothing is stored.
                        this.Parameters[PLCamera.AcquisitionFrameRateEnable].TrySetValue((bool)e.ChangedItem.Value);
                        break;
                    case "BinningHorizontalMode":
                        // Enum edits are written to the camera by member name, so these grid enums
                        // must use the camera's value names. The binning modes are also stored as
                        // strings.
                        this.Parameters[PLCamera.BinningHorizontalMode].TrySetValue(e.ChangedItem.Value.ToString());
                        GlobalData.defaultSetting.BinningHorizontalMode = e.ChangedItem.Value.ToString();
                        break;
                    case "BinningVerticalMode":
                        this.Parameters[PLCamera.BinningVerticalMode].TrySetValue(e.ChangedItem.Value.ToString());
                        GlobalData.defaultSetting.BinningVerticalMode = e.ChangedItem.Value.ToString();
                        break;
                    case "TriggerMode":
                        // TriggerMode, TriggerSource, ExposureAuto, PixelFormat and GainAuto are
                        // written to the camera only. Nothing is stored in
                        // GlobalData.defaultSetting or announced for them.
                        this.Parameters[PLCamera.TriggerMode].TrySetValue(e.ChangedItem.Value.ToString());
                        break;
                    case "TriggerSource":
                        this.Parameters[PLCamera.TriggerSource].TrySetValue(e.ChangedItem.Value.ToString());
                        break;
                    case "ExposureAuto":
                        this.Parameters[PLCamera.ExposureAuto].TrySetValue(e.ChangedItem.Value.ToString());
                        break;
                    case "PixelFormat":
                        this.Parameters[PLCamera.PixelFormat].TrySetValue(e.ChangedItem.Value.ToString());
                        break;
                    case "GainAuto":
                        this.Parameters[PLCamera.GainAuto].TrySetValue(e.ChangedItem.Value.ToString());
                        break;
                    case "ROIZone":
                        // The selector write is not checked. The zone then shown is whatever the
                        // camera reports as selected.
                        this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(e.ChangedItem.Value.ToString());
                        // After the selector changes, size and offset are read from the camera for
                        // that zone. They are then copied into the matching per-zone settings, so
                        // the zone values SetBaslerROI writes back match the camera.
                        GlobalData.defaultSetting.ROIZone = this.cameraProperty.ROIZone = (ROIZone)Enum.Parse(typeof(ROIZone), this.Parameters[PLCamera.ROIZoneSelector].GetValue());
                        // Size and offset are read for the zone just selected and become the
                        // single-zone settings shown in the grid.
                        GlobalData.defaultSetting.ROIZoneSize = cameraProperty.ROIZoneSize = (int)this.Parameters[PLCamera.ROIZoneSize].GetValue();
                        GlobalData.defaultSetting.ROIZoneOffset = cameraProperty.ROIZoneOffset = (int)this.Parameters[PLCamera.ROIZoneOffset].GetValue();
                        if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone0)
                        {
                            GlobalData.defaultSetting.ROIZone0Offset = GlobalData.defaultSetting.ROIZoneOffset;
                            GlobalData.defaultSetting.ROIZone0Size = GlobalData.defaultSetting.ROIZoneSize;
                        }
                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone1)
                        {
                            GlobalData.defaultSetting.ROIZone1Offset = GlobalData.defaultSetting.ROIZoneOffset;
                            GlobalData.defaultSetting.ROIZone1Size = GlobalData.defaultSetting.ROIZoneSize;
                        }
                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone2)
                        {
                            GlobalData.defaultSetting.ROIZone2Offset = GlobalData.defaultSetting.ROIZoneOffset;
                            GlobalData.defaultSetting.ROIZone2Size = GlobalData.defaultSetting.ROIZoneSize;
                        }
                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone3)
                        {
                            GlobalData.defaultSetting.ROIZone3Offset = GlobalData.defaultSetting.ROIZoneOffset;
                            GlobalData.defaultSetting.ROIZone3Size = GlobalData.defaultSetting.ROIZoneSize;
                        }
                        // SetBaslerROI then writes all four zones from the per-zone settings. For
                        // the selected zone, those settings now match the camera.
                        SetBaslerROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneMode":
                        // The camera writes use the mode text before it is parsed into
                        // GlobalData.defaultSetting. A refused write therefore throws with the
                        // stored mode unchanged, and the catch restores the grid.
                        string mode = e.ChangedItem.Value.ToString();
                        // With "On", each zone gets its mode, stored size and stored offset. The
                        // other branch only switches each zone's mode. Other strings skip both
                        // branches but are still parsed into the setting below.
                        if (mode == "On")
                        {
                            //获取0区间的参数
                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone0.ToString()))
                            {
                                throw new Exception("Set ROIZone0 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone0Mode fail");
                            }
                            // This path writes the stored sizes and offsets without the evenness
                            // checks. SetBaslerROI, called at the end of this case, runs those
                            // checks right after.
                            if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone0Size))
                            {
                                throw new Exception("Set ROIZone0Size fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone0Offset))
                            {
                                throw new Exception("Set ROIZone0Offset fail");
                            }

                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone1.ToString()))
                            {
                                throw new Exception("Set ROIZone1 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone1Mode fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone1Size))
                            {
                                throw new Exception("Set ROIZone1Size fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone1Offset))
                            {
                                throw new Exception("Set ROIZone1Offset fail");
                            }

                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone2.ToString()))
                            {
                                throw new Exception("Set ROIZone2 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone2Mode fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone2Size))
                            {
                                throw new Exception("Set ROIZone2Size fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone2Offset))
                            {
                                throw new Exception("Set ROIZone2Offset fail");
                            }

                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone3.ToString()))
                            {
                                throw new Exception("Set ROIZone3 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone3Mode fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneSize].TrySetValue(GlobalData.defaultSetting.ROIZone3Size))
                            {
                                throw new Exception("Set ROIZone3Size fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(GlobalData.defaultSetting.ROIZone3Offset))
                            {
                                throw new Exception("Set ROIZone3Offset fail");
                            }
                        }
                        else if (mode == "off")
                        {
                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone0.ToString()))
                            {
                                throw new Exception("Set ROIZone0 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone0Mode fail");
                            }

                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone1.ToString()))
                            {
                                throw new Exception("Set ROIZone1 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone1Mode fail");
                            }

                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone2.ToString()))
                            {
                                throw new Exception("Set ROIZone2 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone2Mode fail");
                            }

                            if (!this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(ROIZone.Zone3.ToString()))
                            {
                                throw new Exception("Set ROIZone3 fail");
                            }
                            if (!this.Parameters[PLCamera.ROIZoneMode].TrySetValue(mode))
                            {
                                throw new Exception("Set ROIZone3Mode fail");
                            }
                        }
                        // Enum.Parse throws if the grid text is not a ROIZoneMode name. The catch
                        // then restores the old value and shows the message.
                        GlobalData.defaultSetting.ROIZoneMode = (ROIZoneMode)Enum.Parse(typeof(ROIZoneMode), e.ChangedItem.Value.ToString());
                        // The ROI fields are locked or unlocked for the new mode before
                        // SetBaslerROI reapplies the zones and labels.
                        this.EnableROIAttribute(true);
                        this.SetBaslerROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneOffset":
                        // The offset is written to the zone the camera has selected and stored as
                        // the single-zone offset before SetBaslerROI runs.
                        this.Parameters[PLCamera.ROIZoneOffset].TrySetValue((int)e.ChangedItem.Value);
                        GlobalData.defaultSetting.ROIZoneOffset = (int)e.ChangedItem.Value;
                        this.SetBaslerROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneSize":
                        // Same flow as the offset case, for the size of the selected zone.
                        this.Parameters[PLCamera.ROIZoneSize].TrySetValue((int)e.ChangedItem.Value);
                        GlobalData.defaultSetting.ROIZoneSize = (int)e.ChangedItem.Value;
                        this.SetBaslerROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "StartWave":
                    case "EndWave":
                        {
                            // The selector is set to the stored zone first, so the offset and size
                            // read next belong to that zone and not to the last zone written.
                            this.Parameters[PLCamera.ROIZoneSelector].TrySetValue(GlobalData.defaultSetting.ROIZone.ToString());
                            // Offset and size come from the camera, not the settings, so the
                            // checks below use what the stored zone currently holds.
                            int offset = (int)this.Parameters[PLCamera.ROIZoneOffset].GetValue();
                            int size = (int)this.Parameters[PLCamera.ROIZoneSize].GetValue();
                            // The ROI limit is the full frame height, 1200 divided by the vertical
                            // binning. For example, binning 2 gives 600 rows.
                            int imageHeight = 1200 / GlobalData.defaultSetting.BinningVertical;
                            // The grid text has the form "index-wavelength nm". Only the part
                            // before the first '-' is parsed, as a 1-based row index. Text that
                            // does not start with a number changes nothing.
                            string[] wave = e.ChangedItem.Value.ToString().Split('-');
                            int val;
                            if ((wave.Length != 0) && (int.TryParse(wave[0], out val)))
                            {
                                if (name == "StartWave")
                                {
                                    // A 1-based index becomes a 0-based offset. For example,
                                    // "11-…" gives offset 10.
                                    val = val - 1;
                                    try
                                    {
                                        // Offsets must be even, and offset plus current size may
                                        // not exceed the frame height. Otherwise an exception is
                                        // thrown before anything is written.
                                        if(val % 2 != 0)
                                        {
                                            throw new Exception("ROIOffset Must be an even number");
                                        }
                                        if(val + size > imageHeight)
                                        {
                                            throw new Exception("ROISize + ROIOffset Must be less than Height");
                                        }
                                        // The result of TrySetValue is not checked. The finally
                                        // below reads back whatever offset the camera kept.
                                        this.Parameters[PLCamera.ROIZoneOffset].TrySetValue(val);
                                    }
                                    finally
                                    {
                                        // This runs even when validation threw. It resyncs the
                                        // settings and grid from what the camera actually holds,
                                        // then lets the exception reach the outer catch.
                                        GlobalData.defaultSetting.ROIZoneSize = this.cameraProperty.ROIZoneSize = (int)this.Parameters[PLCamera.ROIZoneSize].GetValue();
                                        GlobalData.defaultSetting.ROIZoneOffset = this.cameraProperty.ROIZoneOffset = (int)this.Parameters[PLCamera.ROIZoneOffset].GetValue();
                                        if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone0)
                                        {
                                            GlobalData.defaultSetting.ROIZone0Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone0Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone1)
                                        {
                                            GlobalData.defaultSetting.ROIZone1Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone1Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone2)
                                        {
                                            GlobalData.defaultSetting.ROIZone2Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone2Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone3)
                                        {
                                            GlobalData.defaultSetting.ROIZone3Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone3Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // The end index minus the zone offset gives the new size.
                                        // For example, end 110 with offset 10 gives size 100,
                                        // which must be even and must fit in the frame height.
                                        int roiWidth = val - offset;
                                        if(roiWidth % 2 != 0)
                                        {
                                            throw new Exception("ROISize Must be an even number");
                                        }
                                        if(offset + roiWidth > imageHeight)
                                        {
                                            throw new Exception("ROISize + ROIOffset Must be less than Height");
                                        }
                                        // As with the offset, the read-back in finally decides
                                        // what size is stored.
                                        this.Parameters[PLCamera.ROIZoneSize].TrySetValue(roiWidth);
                                    }
                                    finally
                                    {
                                        // As in the StartWave branch, this finally resyncs the
                                        // settings and grid from the camera even when a check
                                        // threw.
                                        GlobalData.defaultSetting.ROIZoneSize = this.cameraProperty.ROIZoneSize = (int)this.Parameters[PLCamera.ROIZoneSize].GetValue();
                                        GlobalData.defaultSetting.ROIZoneOffset = this.cameraProperty.ROIZoneOffset = (int)this.Parameters[PLCamera.ROIZoneOffset].GetValue();
                                        if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone0)
                                        {
                                            GlobalData.defaultSetting.ROIZone0Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone0Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone1)
                                        {
                                            GlobalData.defaultSetting.ROIZone1Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone1Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone2)
                                        {
                                            GlobalData.defaultSetting.ROIZone2Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone2Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                        else if(GlobalData.defaultSetting.ROIZone == ROIZone.Zone3)
                                        {
                                            GlobalData.defaultSetting.ROIZone3Offset = GlobalData.defaultSetting.ROIZoneOffset;
                                            GlobalData.defaultSetting.ROIZone3Size = GlobalData.defaultSetting.ROIZoneSize;
                                        }
                                    }
                                }
                                // Rewrites all zones and recomputes the StartWave/EndWave labels
                                // from the updated settings.
                                this.SetBaslerROI();
                            }
                            // Listeners are notified even when the text did not parse and nothing
                            // changed.
                            this.PropertyChanged?.Invoke(name, null);
                        }
                        break;
                    case "AccumulationTime":
                        GlobalData.userData.AccumulationTime = (int)e.ChangedItem.Value;
                        GlobalData.baseCamera.accumulationTime = (int)e.ChangedItem.Value;
                        break;
                    case "ReferMin":
                        {
                            // The Basler bound cases match the MVCamera ones. Each clamps to [0,
                            // baslerWidth - 1], writes the clamped value back when it differs, and
                            // stores it. For example, with width 960 an edit of -3 stores 0.
                            long wref1 = (int)e.ChangedItem.Value;
                            wref1 = wref1 < 0 ? 0 : (wref1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref1;
                            if (wref1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)wref1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefDown = (int)wref1;
                        }
                        break;
                    case "ReferMax":
                        {
                            long wref2 = (int)e.ChangedItem.Value;
                            wref2 = wref2 < 0 ? 0 : (wref2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref2;
                            if (wref2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)wref2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefUp = (int)wref2;
                        }
                        break;
                    case "WorkMin":
                        {
                            long work1 = (int)e.ChangedItem.Value;
                            work1 = work1 < 0 ? 0 : (work1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work1;
                            if (work1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)work1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureDown = (int)work1;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureDown);
                        }
                        break;
                    case "WorkMax":
                        {
                            long work2 = (int)e.ChangedItem.Value;
                            work2 = work2 < 0 ? 0 : (work2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work2;
                            if (work2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, (int)work2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureUp = (int)work2;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureUp);
                        }
                        break;
                    case "EnableReferArea":
                        GlobalData.defaultSetting.EnableReferArea = (bool)e.ChangedItem.Value;
                        break;
                    case "EnableWhiteBalance":
                        GlobalData.defaultSetting.EnableWhiteBalance = (bool)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("EnableWhiteBalance", GlobalData.defaultSetting.EnableWhiteBalance);
                        break;
                    case "EnableLight":
                        GlobalData.defaultSetting.ledControl = (bool)e.ChangedItem.Value;
                        break;
                    case "WhiteBalanceFactor":
                        GlobalData.defaultSetting.whiteBalanceFactor = (float)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteBalanceFactor", (float)e.ChangedItem.Value);
                        break;
                    case "WhiteCalibMode":
                        GlobalData.defaultSetting.WhiteCalibMode = (LorvaTix.Models.Enums.EnumWhiteCalibMode)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteCalibMode", e.ChangedItem.Value);
                        break;
                    case "MeasureLength":
                        GlobalData.defaultSetting.GrabCount = (int)e.ChangedItem.Value;
                        break;
                    default:
                        // Unknown names show a message without throwing, so the catch does not run
                        // and the grid keeps the new value.
                        MessageBox.Show("Property does not exist " + name);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in a Basler edit puts the old value back into the grid object
                // before showing the message. Settings written earlier in the same case are not
                // undone.
                pi?.SetValue(this.cameraProperty, e.OldValue);
                this.propertyGrid1.Refresh();
                LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Applies one grid edit to an EtherCamera through wrapper methods that return a message
        /// string on failure. Each call overwrites ret, so only the last message of a case is shown
        /// after the switch. Several cases pause and read values back, storing the read-back value
        /// rather than the request.
        /// </summary>
        private void OnEtherPropertyChange(PropertyValueChangedEventArgs e)
        {
            string name = e.ChangedItem.PropertyDescriptor.Name;
            PropertyInfo pi = this.cameraProperty.GetType().GetProperty(name);
            // The cast relies on the dispatcher having matched EtherCamera.
            EtherCamera etherCamera = (EtherCamera)GlobalData.baseCamera;
            string ret = "";
            // The ROI height on this camera is kept between 32 and 256 rows.
            int minH = 32;      //最小高度
            int maxH = 256;     //最大高度
            try
            {
                switch (name)
                {
                    case "ExposureTime":
                        {
                            uint val = 0;
                            // The setter's message is overwritten by the getter's below, so only a
                            // failed read is reported.
                            ret = etherCamera.SetExposureTime((int)e.ChangedItem.Value);
                            // The camera is given 100 ms before the exposure is read back. The
                            // stored value is the read-back one, so device rounding is kept.
                            Thread.Sleep(100);
                            ret = etherCamera.GetExposureTime(ref val);
                            // The read-back exposure goes to the settings, the grid and listeners
                            // alike.
                            GlobalData.defaultSetting.ExposureTime = this.cameraProperty.ExposureTime = (int)val;
                            PropertyChanged?.Invoke(name, (int)val);
                            this.propertyGrid1.Refresh();
                        }
                        break;
                    case "ExposureAuto":
                        // Only the AutoExposure value 2 turns auto exposure on. Every other value
                        // turns it off.
                        if ((int)Enum.Parse(typeof(AutoExposure), e.ChangedItem.Value.ToString()) == 2)
                        {
                            ret = etherCamera.SetExposureMode(true);
                        }
                        else
                        {
                            ret = etherCamera.SetExposureMode(false);
                        }
                        break;
                    case "AcquisitionFrameRateEnable":
                        // The flag is written to the camera and to the grid object. Only then does
                        // SetAcquisitionFrameRate read it to lock or unlock the rate field.
                        ret = etherCamera.SetAcquisitionFrameRateEnable((bool)e.ChangedItem.Value);
                        cameraProperty.AcquisitionFrameRateEnable = (bool)e.ChangedItem.Value;
                        SetAcquisitionFrameRate();
                        // Turning the frame-rate limit on or off can change the exposure, so
                        // exposure is re-read after a 100 ms pause.
                        Thread.Sleep(100);
                        uint val1 = 0;
                        // The exposure read here is announced under "ExposureTime", not under the
                        // edited name.
                        ret = etherCamera.GetExposureTime(ref val1);
                        GlobalData.defaultSetting.ExposureTime = this.cameraProperty.ExposureTime = (int)val1;
                        PropertyChanged?.Invoke("ExposureTime", (int)val1);
                        this.propertyGrid1.Refresh();
                        break;
                    case "AcquisitionFrameRate":
                        // The frame rate is truncated to a whole number before sending. For
                        // example, 29.9 sends 29. Both the frame rate and the exposure it may have
                        // changed are read back afterwards.
                        int val2 = (int)(double)e.ChangedItem.Value;
                        ret = etherCamera.SetAcquisitionFrameRate(val2);
                        Thread.Sleep(100);
                        uint v1 = 0;
                        ret = etherCamera.GetAcquisitionFrameRate(ref v1);
                        // The rate comes back as a uint, so the grid and settings hold a whole
                        // frame rate. Listeners get it as a double.
                        GlobalData.defaultSetting.AcquisitionFrameRate = this.cameraProperty.AcquisitionFrameRate = v1;
                        PropertyChanged?.Invoke(name, (double)v1);
                        Thread.Sleep(100);
                        uint v2 = 0;
                        ret = etherCamera.GetExposureTime(ref v2);
                        GlobalData.defaultSetting.ExposureTime = this.cameraProperty.ExposureTime = (int)v2;
                        PropertyChanged?.Invoke("ExposureTime", (int)v2);
                        this.propertyGrid1.Refresh();
                        break;
                    case "GainEther":
                        // Any nonzero Gain enum value is sent as 2, so the camera sees only 0 or
                        // 2. Listeners get true for gain 0.
                        int value1 = (int)Enum.Parse(typeof(Gain), e.ChangedItem.Value.ToString());
                        if (value1 > 0)
                        {
                            value1 = 2;
                        }
                        // The code is passed as a char holding 0 or 2.
                        ret = etherCamera.SetGain((char)value1);
                        // GlobalData.defaultSetting.Gain gets the code actually sent, so a grid
                        // enum value of 1 is stored as 2.
                        GlobalData.defaultSetting.Gain = value1;
                        PropertyChanged.Invoke("GainEther", value1 == 0);
                        break;
                    case "ROIZoneMode":
                        GlobalData.defaultSetting.ROIZoneMode = (ROIZoneMode)Enum.Parse(typeof(ROIZoneMode), e.ChangedItem.Value.ToString());
                        this.EnableROIAttribute(true);
                        this.SetEtherROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneOffset":
                        int offset = (int)e.ChangedItem.Value;
                        // An odd offset falls back to the old value before the range check below.
                        if(offset % 2 != 0)
                        {
                            // For example, 201 falls back to the old offset before the range check
                            // runs.
                            offset = (int)e.OldValue;
                        }
                        // If offset plus current size exceeds 256 rows, the old offset is kept.
                        if (GlobalData.defaultSetting.ROIZoneSize + offset > maxH)
                        {
                            offset = (int)e.OldValue;
                        }
                        // The offset that survives both checks is stored and applied by
                        // SetEtherROI. For example, with size 64 an even offset of 200 ends at
                        // 264, over 256, so the old offset is kept.
                        GlobalData.defaultSetting.ROIZoneOffset = offset;
                        this.SetEtherROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneSize":
                        int size = (int)e.ChangedItem.Value;
                        if(size % 2 != 0)
                        {
                            // For example, 33 reverts to the old size, while 20 is raised to 32 by
                            // the check below.
                            size = (int)e.OldValue;
                        }
                        // The size is raised to at least 32, then cut so offset plus size stays
                        // within 256. For example, offset 200 with size 100 becomes 56.
                        if (size < minH)
                        {
                            size = minH;
                        }
                        if (size + GlobalData.defaultSetting.ROIZoneOffset > maxH)
                        {
                            size = maxH - GlobalData.defaultSetting.ROIZoneOffset;
                        }
                        // The size that survives the checks is stored and applied by SetEtherROI.
                        GlobalData.defaultSetting.ROIZoneSize = size;
                        this.SetEtherROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "StartWave":
                        string[] startWave = e.ChangedItem.Value.ToString().Split('-');
                        string[] lastStartWave = e.OldValue.ToString().Split('-');
                        int intStart;
                        int lastIntStart;
                        // Both the new and the old text must start with a number. Otherwise
                        // nothing changes, but listeners are still notified.
                        if ((startWave.Length != 0) && (int.TryParse(startWave[0], out intStart)) && int.TryParse(lastStartWave[0], out lastIntStart))
                        {
                            // 1-based index to 0-based offset. An odd result falls back to the
                            // previous start. A start that would push the ROI past 256 is moved
                            // back to 256 minus the size.
                            int roiStart = intStart - 1;
                            int lastRoiStart = lastIntStart - 1;
                            if (roiStart % 2 != 0)
                            {
                                roiStart = lastRoiStart;
                            }
                            if (GlobalData.defaultSetting.ROIZoneSize + roiStart > maxH)
                            {
                                // For example, size 100 and a start text of "201-…" give offset
                                // 200, which would end at 300, so the offset moves to 156.
                                roiStart = maxH - GlobalData.defaultSetting.ROIZoneSize;
                            }
                            GlobalData.defaultSetting.ROIZoneOffset = roiStart;
                            this.SetEtherROI();
                        }
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "EndWave":
                        string[] endWave = e.ChangedItem.Value.ToString().Split('-');
                        string[] lastEndWave = e.OldValue.ToString().Split('-');
                        int intEnd;
                        int lastIntEnd;
                        if ((endWave.Length != 0) && (lastEndWave.Length != 0) && (int.TryParse(endWave[0], out intEnd)) && (int.TryParse(lastEndWave[0], out lastIntEnd)))
                        {
                            // End index minus offset gives the size. An odd size falls back to the
                            // previous end and sets a message shown after the switch. The result
                            // is then held within [32, 256 - offset].
                            size = intEnd - GlobalData.defaultSetting.ROIZoneOffset;
                            if (size % 2 != 0)
                            {
                                size = lastIntEnd - GlobalData.defaultSetting.ROIZoneOffset;
                                // This message is shown after SetEtherROI stores the corrected
                                // size. If SetEtherROI throws first, the catch shows the exception
                                // instead.
                                ret = "ROISize Must be an even number";
                            }
                            if (size < minH)
                            {
                                size = minH;
                            }
                            if (size + GlobalData.defaultSetting.ROIZoneOffset > maxH)
                            {
                                size = maxH - GlobalData.defaultSetting.ROIZoneOffset;
                            }
                            GlobalData.defaultSetting.ROIZoneSize = size;
                            this.SetEtherROI();
                        }
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "PixelFormat":
                        PixelFormatParameter pixel = (PixelFormatParameter)Enum.Parse(typeof(PixelFormatParameter),
                            e.ChangedItem.Value.ToString());
                        // Only Mono14 selects format code 1. Every other pixel format sends 0.
                        if (pixel == PixelFormatParameter.Mono14)
                        {
                            etherCamera.SetImageFormat((char)1);
                        }
                        else
                        {
                            etherCamera.SetImageFormat((char)0);
                        }
                        // Listeners get the parsed enum, not the code sent. The format is not
                        // stored in GlobalData.defaultSetting here.
                        this.PropertyChanged?.Invoke(name, pixel);
                        break;
                    case "AccumulationTime":
                        GlobalData.userData.AccumulationTime = (int)e.ChangedItem.Value;
                        GlobalData.baseCamera.accumulationTime = (int)e.ChangedItem.Value;
                        break;
                    case "ReferMin":
                        {
                            int wref1 = (int)e.ChangedItem.Value;
                            // The same clamping to [0, baslerWidth - 1] as in the other handlers,
                            // done in int here.
                            wref1 = wref1 < 0 ? 0 : (wref1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref1;
                            if (wref1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, wref1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefDown = wref1;
                        }
                        break;
                    case "ReferMax":
                        {
                            int wref2 = (int)e.ChangedItem.Value;
                            wref2 = wref2 < 0 ? 0 : (wref2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref2;
                            if (wref2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, wref2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefUp = wref2;
                        }
                        break;
                    case "WorkMin":
                        {
                            int work1 = (int)e.ChangedItem.Value;
                            work1 = work1 < 0 ? 0 : (work1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work1;
                            if (work1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, work1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureDown = work1;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureDown);
                        }
                        break;
                    case "WorkMax":
                        {
                            int work2 = (int)e.ChangedItem.Value;
                            work2 = work2 < 0 ? 0 : (work2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work2;
                            if (work2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, work2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureUp = work2;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureUp);
                        }
                        break;
                    case "EnableReferArea":
                        GlobalData.defaultSetting.EnableReferArea = (bool)e.ChangedItem.Value;
                        break;
                    case "EnableWhiteBalance":
                        GlobalData.defaultSetting.EnableWhiteBalance = (bool)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("EnableWhiteBalance", GlobalData.defaultSetting.EnableWhiteBalance);
                        break;
                    case "EnableLight":
                        GlobalData.defaultSetting.ledControl = (bool)e.ChangedItem.Value;
                        break;
                    case "WhiteBalanceFactor":
                        GlobalData.defaultSetting.whiteBalanceFactor = (float)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteBalanceFactor", (float)e.ChangedItem.Value);
                        break;
                    case "WhiteCalibMode":
                        GlobalData.defaultSetting.WhiteCalibMode = (LorvaTix.Models.Enums.EnumWhiteCalibMode)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteCalibMode", e.ChangedItem.Value);
                        break;
                    case "MeasureLength":
                        GlobalData.defaultSetting.GrabCount = (int)e.ChangedItem.Value;
                        break;
                    default:
                        // Any other name is ignored without a message.
                        break;
                }
                // Messages from a setter or getter are shown once here, after the case has already
                // stored its values.
                if (!string.IsNullOrEmpty(ret))
                {
                    MessageBox.Show(ret);
                }
            }
            catch (Exception ex)
            {
                LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The old grid value is restored only when the camera has disconnected. Failed
                // calls on a connected camera keep the new value in the grid.
                if(!GlobalData.baseCamera.IsCameraConnect)
                {
                    pi?.SetValue(this.cameraProperty, e.OldValue);
                }
            }
        }
        /// <summary>
        /// Applies one grid edit to a PFCamera. Setter and getter results are not checked, and the
        /// camera cases store values that are read back and rounded. ROI edits are held to a
        /// 256-row limit, and sizes to at least 32 rows in multiples of 16, before SetPFROI applies
        /// them.
        /// </summary>
        private void OnPFPropertyChange(PropertyValueChangedEventArgs e)
        {
            string name = e.ChangedItem.PropertyDescriptor.Name;
            // The cast relies on the dispatcher having matched PFCamera.
            PFCamera pfCamera = (PFCamera)GlobalData.baseCamera;
            PropertyInfo pi = this.cameraProperty.GetType().GetProperty(name);
            object value = e.ChangedItem.Value;
            int minH = 32;      //最小高度
            int maxH = 256;     //最大高度
            // fps, ExposureTime and gain receive values through ref from the getters and start at
            // 0.
            double fps = 0;
            double ExposureTime = 0;
            double gain = 0;
            try
            {

                switch (name)
                {
                    case "ExposureTime":
                        // Setter results are not checked. Exposure and frame rate are both read
                        // back and rounded, because one can limit the other on this camera.
                        pfCamera.SetExposureTime((int)value);
                        pfCamera.GetExposureTime(ref ExposureTime);
                        pfCamera.GetAcquisitionFrameRate(ref fps);
                        // Math.Round with no digits rounds to the nearest whole number, and to
                        // even on a tie. So 29.5 becomes 30 and 28.5 becomes 28.
                        GlobalData.defaultSetting.AcquisitionFrameRate = this.cameraProperty.AcquisitionFrameRate = Math.Round(fps);
                        GlobalData.defaultSetting.ExposureTime = this.cameraProperty.ExposureTime = (int)Math.Round(ExposureTime);
                        // Listeners get both values, since an exposure change can move the frame
                        // rate as well.
                        PropertyChanged?.Invoke(name, (int)Math.Round(ExposureTime));
                        PropertyChanged?.Invoke("AcquisitionFrameRate", Math.Round(fps));
                        this.propertyGrid1.Refresh();
                        break;
                    case "Gain":
                        pfCamera.SetGain((float)value);
                        pfCamera.GetGain(ref gain);
                        // Gain is kept to two decimal places. For example, 3.14159 is stored as
                        // 3.14.
                        gain = Math.Round((gain * 100)) / 100;
                        GlobalData.defaultSetting.Gain = this.cameraProperty.Gain = (float)gain;
                        PropertyChanged?.Invoke(name, (float)gain);
                        break;
                    case "AcquisitionFrameRate":
                        // The rate is sent as a double, unlike the EtherCamera and ToupCamera
                        // cases, which truncate it to an int first.
                        pfCamera.SetAcquisitionFrameRate((double)value);
                        pfCamera.GetAcquisitionFrameRate(ref fps);
                        fps = Math.Round(fps);
                        GlobalData.defaultSetting.AcquisitionFrameRate = this.cameraProperty.AcquisitionFrameRate = fps;
                        PropertyChanged?.Invoke(name, fps);
                        break;
                    case "ROIZoneMode":
                        GlobalData.defaultSetting.ROIZoneMode = (ROIZoneMode)Enum.Parse(typeof(ROIZoneMode), e.ChangedItem.Value.ToString());
                        this.EnableROIAttribute(true);
                        this.SetPFROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneOffset":
                        int offset = (int)e.ChangedItem.Value;
                        // Offset plus size may not exceed 256 rows. Otherwise the old offset is
                        // kept and a message is shown.
                        if (GlobalData.defaultSetting.ROIZoneSize + offset > 256)
                        {
                            offset = (int)e.OldValue;
                            MessageBox.Show("ROISize + Offset Must be less than the maximum height");
                        }
                        // For example, with size 64 an offset of 200 would end at 264. The old
                        // offset is kept, and the message is shown before SetPFROI runs.
                        GlobalData.defaultSetting.ROIZoneOffset = offset;
                        this.SetPFROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneSize":
                        int size = (int)e.ChangedItem.Value;
                        // Sizes below 32 are raised to 32. A size that is not a multiple of 16
                        // falls back to the old value, and the result is finally cut to fit within
                        // 256 minus the offset.
                        if (size < minH)
                        {
                            size = minH;
                        }
                        // For example, 20 is raised to 32 and kept, while 40 falls back to the old
                        // size with a message.
                        if (size % 16 != 0)
                        {
                            GlobalData.defaultSetting.ROIZoneSize = (int)e.OldValue;
                            size = (int)e.OldValue;
                            MessageBox.Show("ROISize Must be a multiple of 16");
                        }
                        if (size + GlobalData.defaultSetting.ROIZoneOffset > maxH)
                        {
                            size = maxH - GlobalData.defaultSetting.ROIZoneOffset;
                        }
                        // The size that survives the checks is stored and applied by SetPFROI.
                        GlobalData.defaultSetting.ROIZoneSize = size;
                        this.SetPFROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "StartWave":
                        {
                            string[] startWave = e.ChangedItem.Value.ToString().Split('-');
                            int intStart;
                            if ((startWave.Length != 0) && (int.TryParse(startWave[0], out intStart)))
                            {
                                // For example, "201-…" gives offset 200. With size 64 that would
                                // end at 264, so the offset moves to 192.
                                int roiStart = intStart - 1;
                                // A start that would push the ROI past 256 rows is moved back to
                                // 256 minus the current size, with a message.
                                if (GlobalData.defaultSetting.ROIZoneSize + roiStart > 256)
                                {
                                    roiStart = 256 - GlobalData.defaultSetting.ROIZoneSize;
                                    MessageBox.Show("ROISize + Offset Must be less than the maximum height");
                                }
                                GlobalData.defaultSetting.ROIZoneOffset = roiStart;
                                this.SetPFROI();
                            }
                            // Notified even when the text did not parse and nothing changed.
                            this.PropertyChanged?.Invoke(name, null);
                        }
                        break;
                    case "EndWave":
                        {
                            string[] endWave = e.ChangedItem.Value.ToString().Split('-');
                            string[] lastEndWave = e.OldValue.ToString().Split('-');
                            int intEnd;
                            int lastIntEnd;
                            if ((endWave.Length != 0) && (lastEndWave.Length != 0) && (int.TryParse(endWave[0], out intEnd)) && (int.TryParse(lastEndWave[0], out lastIntEnd)))
                            {
                                // End index minus offset gives the size, held at no less than 32.
                                // A size that is not a multiple of 16 falls back to the previous
                                // end, and the result is cut to fit within 256.
                                size = intEnd - GlobalData.defaultSetting.ROIZoneOffset;
                                if (size < minH)
                                {
                                    size = minH;
                                }
                                if (size % 16 != 0)
                                {
                                    size = lastIntEnd - GlobalData.defaultSetting.ROIZoneOffset;
                                    MessageBox.Show("ROISize Must be a multiple of 16");
                                }
                                if (size + GlobalData.defaultSetting.ROIZoneOffset > maxH)
                                {
                                    size = maxH - GlobalData.defaultSetting.ROIZoneOffset;
                                }
                                GlobalData.defaultSetting.ROIZoneSize = size;
                                this.SetPFROI();
                            }
                            this.PropertyChanged?.Invoke(name, null);
                        }
                        break;
                    case "ReferMin":
                        {
                            int wref1 = (int)e.ChangedItem.Value;
                            wref1 = wref1 < 0 ? 0 : (wref1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref1;
                            if (wref1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, wref1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefDown = wref1;
                        }
                        break;
                    case "ReferMax":
                        {
                            int wref2 = (int)e.ChangedItem.Value;
                            wref2 = wref2 < 0 ? 0 : (wref2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref2;
                            if (wref2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, wref2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefUp = wref2;
                        }
                        break;
                    case "WorkMin":
                        {
                            int work1 = (int)e.ChangedItem.Value;
                            work1 = work1 < 0 ? 0 : (work1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work1;
                            if (work1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, work1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureDown = work1;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureDown);
                        }
                        break;
                    case "WorkMax":
                        {
                            int work2 = (int)e.ChangedItem.Value;
                            work2 = work2 < 0 ? 0 : (work2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work2;
                            if (work2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, work2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureUp = work2;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureUp);
                        }
                        break;
                    case "EnableReferArea":
                        GlobalData.defaultSetting.EnableReferArea = (bool)e.ChangedItem.Value;
                        break;
                    case "EnableWhiteBalance":
                        GlobalData.defaultSetting.EnableWhiteBalance = (bool)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("EnableWhiteBalance", GlobalData.defaultSetting.EnableWhiteBalance);
                        break;
                    case "EnableLight":
                        GlobalData.defaultSetting.ledControl = (bool)e.ChangedItem.Value;
                        break;
                    case "WhiteBalanceFactor":
                        GlobalData.defaultSetting.whiteBalanceFactor = (float)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteBalanceFactor", (float)e.ChangedItem.Value);
                        break;
                    case "WhiteCalibMode":
                        GlobalData.defaultSetting.WhiteCalibMode = (LorvaTix.Models.Enums.EnumWhiteCalibMode)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteCalibMode", e.ChangedItem.Value);
                        break;
                    case "MeasureLength":
                        GlobalData.defaultSetting.GrabCount = (int)e.ChangedItem.Value;
                        break;
                    default:
                        // Any other name is ignored without a message.
                        break;
                }
            }
            catch (Exception ex)
            {
                LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (!GlobalData.baseCamera.IsCameraConnect)
                {
                    pi?.SetValue(this.cameraProperty, e.OldValue);
                }
            }
        }
        /// <summary>
        /// Applies one grid edit to a ToupCamera. Exposure, gain and frame rate throw on any
        /// returned message, so nothing is stored for them. ROI edits instead fall back to the old
        /// value, show the message and still reapply the ROI through SetToupROI.
        /// </summary>
        private void OnToupPropertyChange(PropertyValueChangedEventArgs e)
        {
            string name = e.ChangedItem.PropertyDescriptor.Name;
            ToupCamera toupCamera = (ToupCamera)GlobalData.baseCamera;
            PropertyInfo pi = this.cameraProperty.GetType().GetProperty(name);
            object value = e.ChangedItem.Value;
            string ret = string.Empty;
            try
            {
                switch (name)
                {
                    case "ExposureTime":
                        // Each Toup setter or getter that returns text throws. The catch shows the
                        // message and the settings keep their earlier values.
                        ret = toupCamera.SetExposureTime((uint)(int)value);
                        if(!string.IsNullOrEmpty(ret))
                        {
                            // Nothing has been stored when this throws, so the settings keep their
                            // old values. The grid reverts only if the camera has disconnected.
                            throw new Exception(ret);
                        }
                        uint exposureTime;
                        ret = toupCamera.GetExposureTime(out exposureTime);
                        if (!string.IsNullOrEmpty(ret))
                        {
                            throw new Exception(ret);
                        }
                        float fps;
                        ret = toupCamera.GetFrameRate(out fps);
                        if (!string.IsNullOrEmpty(ret))
                        {
                            throw new Exception(ret);
                        }
                        // Exposure changes can move the frame rate, so both are read back. The
                        // frame rate is rounded to a whole number.
                        GlobalData.defaultSetting.AcquisitionFrameRate = this.cameraProperty.AcquisitionFrameRate = Math.Round(fps);
                        GlobalData.defaultSetting.ExposureTime = this.cameraProperty.ExposureTime = (int)exposureTime;
                        PropertyChanged?.Invoke(name, (int)exposureTime);
                        PropertyChanged?.Invoke("AcquisitionFrameRate", Math.Round(fps));
                        this.propertyGrid1.Refresh();
                        break;
                    case "Gain":
                        ret = toupCamera.SetGain((float)value);
                        if (!string.IsNullOrEmpty(ret))
                        {
                            throw new Exception(ret);
                        }
                        float gain;
                        ret = toupCamera.GetGain(out gain);
                        if (!string.IsNullOrEmpty(ret))
                        {
                            throw new Exception(ret);
                        }
                        // Gain read from the camera is rounded to a whole number before storing.
                        gain = (float)Math.Round(gain);
                        GlobalData.defaultSetting.Gain = this.cameraProperty.Gain = gain;
                        PropertyChanged?.Invoke(name, gain);
                        break;
                    case "AcquisitionFrameRate":
                        // The frame rate is truncated to an int before sending, and the value read
                        // back is rounded.
                        ret = toupCamera.SetFrameRate((int)(double)value);
                        if (!string.IsNullOrEmpty(ret))
                        {
                            throw new Exception(ret);
                        }
                        float fps1;
                        ret = toupCamera.GetFrameRate(out fps1);
                        fps1 = (float)Math.Round(fps1);
                        GlobalData.defaultSetting.AcquisitionFrameRate = this.cameraProperty.AcquisitionFrameRate = fps1;
                        // Listeners get the rounded rate as a double, as with the other camera
                        // classes' AcquisitionFrameRate events.
                        PropertyChanged?.Invoke(name, (double)fps1);
                        break;
                    case "ROIZoneMode":
                        GlobalData.defaultSetting.ROIZoneMode = (ROIZoneMode)Enum.Parse(typeof(ROIZoneMode), e.ChangedItem.Value.ToString());
                        this.EnableROIAttribute(true);
                        this.SetToupROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneOffset":
                        int offset = (int)e.ChangedItem.Value;
                        // The offset is sent straight to the camera. If the camera refuses it, the
                        // old offset is stored and SetToupROI reapplies it.
                        ret = toupCamera.SetROIOffsetY(offset);
                        if (!string.IsNullOrEmpty(ret))
                        {
                            offset = (int)e.OldValue;
                            MessageBox.Show(ret);
                        }
                        // Stored even after a revert, so SetToupROI reapplies the old offset.
                        GlobalData.defaultSetting.ROIZoneOffset = offset;
                        this.SetToupROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "ROIZoneSize":
                        int size = (int)e.ChangedItem.Value;
                        // Sizes below 16 rows revert to the old size before being sent. A size the
                        // camera refuses also reverts.
                        int minH = 16;
                        if (size < minH)
                        {
                            size = (int)e.OldValue;
                        }
                        ret = toupCamera.SetROIHeight(size);
                        if (!string.IsNullOrEmpty(ret))
                        {
                            size = (int)e.OldValue;
                            MessageBox.Show(ret);
                        }
                        // The size, possibly reverted, is stored and reapplied through SetToupROI.
                        GlobalData.defaultSetting.ROIZoneSize = size;
                        this.SetToupROI();
                        this.PropertyChanged?.Invoke(name, null);
                        break;
                    case "StartWave":
                        {
                            string[] startWave = e.ChangedItem.Value.ToString().Split('-');
                            string[] lastStartWave = e.OldValue.ToString().Split('-');
                            int intStart;
                            int lastIntStart;
                            // If either the new or the old text does not start with a number,
                            // nothing is changed and listeners are not notified.
                            if ((startWave.Length == 0) || (lastStartWave.Length == 0) || (!int.TryParse(startWave[0], out intStart) ||
                                !int.TryParse(lastStartWave[0], out lastIntStart)))
                            {
                                break;
                            }
                            // 1-based index to 0-based offset. A refused offset falls back to the
                            // previous start.
                            int roiStart = intStart - 1;
                            int lastRoiStart = lastIntStart - 1;
                            // The offset is sent to the camera here, and again through SetToupROI
                            // below.
                            ret = toupCamera.SetROIOffsetY(roiStart);
                            if (!string.IsNullOrEmpty(ret))
                            {
                                roiStart = lastRoiStart;
                                MessageBox.Show(ret);
                            }
                            GlobalData.defaultSetting.ROIZoneOffset = roiStart;
                            this.SetToupROI();
                            this.PropertyChanged?.Invoke(name, null);
                        }
                        break;
                    case "EndWave":
                        {
                            string[] endWave = e.ChangedItem.Value.ToString().Split('-');
                            string[] lastEndWave = e.OldValue.ToString().Split('-');
                            int intEnd;
                            int lastIntEnd;
                            if ((endWave.Length == 0) || (lastEndWave.Length == 0) || (!int.TryParse(endWave[0], out intEnd) ||
                                !int.TryParse(lastEndWave[0], out lastIntEnd)))
                            {
                                break;
                            }
                            // For example, offset 100 and end 150 give size 50. End 110 gives 10,
                            // below 16, so the previous end decides the size.
                            size = intEnd - GlobalData.defaultSetting.ROIZoneOffset;
                            minH = 16;
                            if (size < minH)
                            {
                                size = lastIntEnd - GlobalData.defaultSetting.ROIZoneOffset;
                            }
                            ret = toupCamera.SetROIHeight(size);
                            if (!string.IsNullOrEmpty(ret))
                            {
                                size = lastIntEnd - GlobalData.defaultSetting.ROIZoneOffset;
                                MessageBox.Show(ret);
                            }
                            GlobalData.defaultSetting.ROIZoneSize = size;
                            this.SetToupROI();
                            this.PropertyChanged?.Invoke(name, null);
                        }
                        break;
                    case "AccumulationTime":
                        GlobalData.userData.AccumulationTime = (int)e.ChangedItem.Value;
                        GlobalData.baseCamera.accumulationTime = (int)e.ChangedItem.Value;
                        break;
                    case "ReferMin":
                        {
                            int wref1 = (int)e.ChangedItem.Value;
                            // The same clamping to [0, baslerWidth - 1] as in the other handlers.
                            wref1 = wref1 < 0 ? 0 : (wref1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref1;
                            if (wref1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, wref1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefDown = wref1;
                        }
                        break;
                    case "ReferMax":
                        {
                            int wref2 = (int)e.ChangedItem.Value;
                            wref2 = wref2 < 0 ? 0 : (wref2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : wref2;
                            if (wref2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, wref2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.RefUp = wref2;
                        }
                        break;
                    case "WorkMin":
                        {
                            int work1 = (int)e.ChangedItem.Value;
                            work1 = work1 < 0 ? 0 : (work1 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work1;
                            if (work1 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, work1);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureDown = work1;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureDown);
                        }
                        break;
                    case "WorkMax":
                        {
                            int work2 = (int)e.ChangedItem.Value;
                            work2 = work2 < 0 ? 0 : (work2 > GlobalData.baseCamera.baslerWidth - 1) ? GlobalData.baseCamera.baslerWidth - 1 : work2;
                            if (work2 != (int)e.ChangedItem.Value)
                            {
                                pi?.SetValue(this.cameraProperty, work2);
                                this.propertyGrid1.Refresh();
                            }
                            GlobalData.defaultSetting.MeasureUp = work2;
                            PropertyChanged?.Invoke("MeasureSize", GlobalData.defaultSetting.MeasureUp);
                        }
                        break;
                    case "EnableReferArea":
                        GlobalData.defaultSetting.EnableReferArea = (bool)e.ChangedItem.Value;
                        break;
                    case "EnableWhiteBalance":
                        GlobalData.defaultSetting.EnableWhiteBalance = (bool)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("EnableWhiteBalance", GlobalData.defaultSetting.EnableWhiteBalance);
                        break;
                    case "EnableLight":
                        GlobalData.defaultSetting.ledControl = (bool)e.ChangedItem.Value;
                        break;
                    case "WhiteBalanceFactor":
                        GlobalData.defaultSetting.whiteBalanceFactor = (float)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteBalanceFactor", (float)e.ChangedItem.Value);
                        break;
                    case "WhiteCalibMode":
                        GlobalData.defaultSetting.WhiteCalibMode = (LorvaTix.Models.Enums.EnumWhiteCalibMode)e.ChangedItem.Value;
                        PropertyChanged?.Invoke("WhiteCalibMode", e.ChangedItem.Value);
                        break;
                    case "MeasureLength":
                        GlobalData.defaultSetting.GrabCount = (int)e.ChangedItem.Value;
                        break;
                    default:
                        // Unknown names show a message, and the grid keeps the new value unless
                        // the camera has disconnected.
                        MessageBox.Show("Property does not exist " + name);
                        break;
                }
            }
            catch (Exception ex)
            {
                LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // As with the other vendors, the edit is reverted in the grid only when the camera
                // has disconnected.
                if (!GlobalData.baseCamera.IsCameraConnect)
                {
                    pi?.SetValue(this.cameraProperty, e.OldValue);
                }
            }
        }
        /// <summary>
        /// Sends each grid edit to the handler for the connected camera's type. If the camera
        /// matches none of these types, or none is connected, the edit stays in the grid but is not
        /// written anywhere.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The class is checked on each edit against GlobalData.baseCamera as it is at that
            // moment, and the first matching class decides the handler.
            if (GlobalData.baseCamera is MVCamera)
            {
                this.OnMVPropertyChanged(e);
            }
            else if (GlobalData.baseCamera is BaslerCamera)
            {
                this.OnBaslerPropertyChange(e);
            }
            else if (GlobalData.baseCamera is EtherCamera)
            {
                this.OnEtherPropertyChange(e);
            }
            else if (GlobalData.baseCamera is PFCamera)
            {
                this.OnPFPropertyChange(e);
            }
            else if (GlobalData.baseCamera is ToupCamera)
            {
                this.OnToupPropertyChange(e);
            }
        }

        /// <summary>
        /// These three handlers share DeviceTypeChanged, which reads every device-type button
        /// rather than the sender.
        /// </summary>
        private void rdofs1x_CheckedChanged(object sender, EventArgs e)
        {
            this.DeviceTypeChanged(sender, e);
        }

        private void rdofs2x_CheckedChanged(object sender, EventArgs e)
        {
            this.DeviceTypeChanged(sender, e);
        }

        private void rdofs5x_CheckedChanged(object sender, EventArgs e)
        {
            this.DeviceTypeChanged(sender, e);
        }

        /// <summary>
        /// Both use-type handlers share DeviceUseTypeChanged, which reads both buttons rather than
        /// the sender.
        /// </summary>
        private void rbFigSpec_CheckedChanged(object sender, EventArgs e)
        {
            this.DeviceUseTypeChanged(sender, e);
        }

        private void rbImageSpec_CheckedChanged(object sender, EventArgs e)
        {
            this.DeviceUseTypeChanged(sender, e);
        }

        /// <summary>
        /// Mirroring is stored from rdo1 alone. The two buttons share a group, so either change
        /// updates rdo1.
        /// </summary>
        private void rdo2_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Derives the device type from the buttons and sets whether the use type can be changed,
        /// even when the type is unchanged.
        /// </summary>
        private void DeviceTypeChanged(object sender, EventArgs e)
        {
            // Each checked button overrides the earlier ones, so with several checked the last one
            // wins. If none is checked, FS1X is used.
            EnumDeviceType type = EnumDeviceType.FS1X;
            if (this.rdofs1x.Checked)
            {
                type = EnumDeviceType.FS1X;
                EnableDeviceUseType(false);
            }
            if (this.rdofs2x.Checked)
            {
                type = EnumDeviceType.FS2X;
                EnableDeviceUseType(true);
            }
            if(this.rdofs5x.Checked)
            {
                type = EnumDeviceType.FS5X;
                EnableDeviceUseType(false);
            }
            if (this.rdofs5xImaging.Checked)
            {
                type = EnumDeviceType.FS5XImaging;
                EnableDeviceUseType(true);
            }
            // The setting and event change only when the type differs. A new device type also
            // turns EnableMotor on.
            if (type != GlobalData.defaultSetting.deviceType)
            {
                GlobalData.defaultSetting.deviceType = type;
                GlobalData.defaultSetting.EnableMotor = true;
                PropertyChanged?.Invoke("deviceType", type);
            }
        }
        /// <summary>
        /// ImageSpec is tested last, so it wins if both buttons read as checked.
        /// </summary>
        private void DeviceUseTypeChanged(object sender, EventArgs e)
        {
            // If neither button is checked the use type becomes ImageSpec. Unlike the device type,
            // it is stored and announced on every change event.
            EnumDeviceUseType type = EnumDeviceUseType.ImageSpec;
            if (this.rbFigSpec.Checked)
            {
                type = EnumDeviceUseType.FigSpec;
            }
            if (this.rbImageSpec.Checked)
            {
                type = EnumDeviceUseType.ImageSpec;
            }
            GlobalData.defaultSetting.deviceUseType = type;
            PropertyChanged?.Invoke("deviceUseType", type);
        }

        /// <summary>
        /// Stores the mirroring flag only; no PropertyChanged event is raised for it.
        /// </summary>
        private void rdo1_CheckedChanged(object sender, EventArgs e)
        {
            // Mirroring is on exactly when the "disable" button is not checked.
            GlobalData.defaultSetting.isTranspose = !this.rdo1.Checked;
        }
        /// <summary>
        /// Locks or unlocks both use-type buttons together, so they never differ.
        /// </summary>
        private void EnableDeviceUseType(bool enable)
        {
            rbFigSpec.Enabled = enable;
            rbImageSpec.Enabled = enable;
        }
        /// <summary>
        /// Called from Load after SetDeviceType, so the use-type buttons are already enabled or
        /// locked for the stored device type.
        /// </summary>
        private void SetDeviceUseType()
        {
            // Only FigSpec checks its button. Any other use type relies on the group to check the
            // other one.
            bool isFigSpec = GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.FigSpec;
            rbFigSpec.Checked = isFigSpec;
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }
    }
}
