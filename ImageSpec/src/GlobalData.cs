/*
 * Holds the application's shared state in static fields and the helpers that act on it. The state
 * is the settings, the user calibration data, the active camera, the progress and calibration
 * popups, and the form used to reach the UI thread. InitBaslerCamera loads or creates
 * defaultSetting and userData, chooses a camera object from the device type and the devices that
 * enumerate, and wires camera events that store calibration results in userData and persist them
 * through fileName. The UI helpers act only when canInvoker reports that formUI has a handle, and
 * they post their work through formUI. The remaining members import wavelength tables and
 * white-reference sheets, save a measurement in a format chosen by file extension, export chart
 * series, and resample wavelength arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using LorvaTix.Models.Settings;
using LorvaTix.Tools;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Drawing.Imaging;
using NPOI.HSSF.UserModel;
using LorvaTix.Popups;
using System.Management;
using ImageSpec.UserControls;
using ImageSpec.Tools;
using DevExpress.XtraCharts;

namespace ImageSpec
{
    /// <summary>
    /// Has only static members, so every caller in the process shares the same settings, user data
    /// and camera.
    /// </summary>
    public class GlobalData
    {

        /// <summary>
        /// Backing field for fileName; it stays empty until the getter first builds the default
        /// settings path or a caller assigns one.
        /// </summary>
        private static string _fileName;
        /// <summary>
        /// A single calibration popup reused by the CalibrateAction handler; it is recreated only
        /// when null or disposed.
        /// </summary>
        public static FormCalibrate formCalibrate = null;
        /// <summary>
        /// Filled by InitBaslerCamera from the .chnuser read or a new UserData. The calibration
        /// handlers and ImportWhiteData write into it and save it through fileName.
        /// </summary>
        public static UserData userData = null;
        /// <summary>
        /// Null until InitBaslerCamera assigns a camera; ImportWave checks for null before querying
        /// its status or calling SetCamera.
        /// </summary>
        public static BaseCamera baseCamera = null;

        /// <summary>
        /// Built in InitTranslateTool; the progress helpers below dereference it on the UI thread,
        /// so that call has to come first.
        /// </summary>
        public static FormProgress formProgress; // 进度显示

        /// <summary>
        /// Used by SaveJob's dialog; each pair is display text followed by a pattern, giving three
        /// choices.
        /// </summary>
        public static string FileNameFilters = "*.chnimg|*.chnimg|*.spe|*.spe|*.png|*.png";

        /// <summary>
        /// Loaded or created by InitBaslerCamera; the import helpers change it and then save it to
        /// fileName.
        /// </summary>
        public static DefaultSetting defaultSetting;

        public static Tools.TranslateTool TranslateTool;

        /// <summary>
        /// Raised by SaveJob after the background write returns and before the loading form closes.
        /// </summary>
        public static Action SavedJobEvent;

        /// <summary>
        /// Raised by SaveJob once a target file is chosen and before the loading form opens; it is
        /// not raised when measureData is null or the dialog is cancelled.
        /// </summary>
        public static Action SavingJobEvent;

        /// <summary>
        /// 应用程序数据存放
        /// </summary>
        public static string ApplyDataPath { get { return GlobalSettings.ApplyInfo.MyDocuments + "\\" + GlobalSettings.ApplyInfo.SoftwareName; } }

        /// <summary>
        /// Path of the settings file. The first read formats ApplyMyDocuments with "setting",
        /// creates that folder, and caches the result. The file name is appended directly to the
        /// formatted text, so the folder part is expected to end in a separator.
        /// </summary>
        public static string fileName
        {
            get
            {
                // A null or empty value, including one assigned through the setter, makes the next
                // read rebuild the default path.
                if (string.IsNullOrEmpty(_fileName))
                {
                    string path = string.Format(GlobalSettings.ApplyInfo.ApplyMyDocuments, "setting");
                    // The folder is created here so that later saves to this path do not fail on a
                    // missing directory.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    _fileName = path + "setting.lorvatix";
                }
                return _fileName;
            }
            set { _fileName = value; }
        }

        /// <summary>
        /// Unlike fileName this is not cached: every read checks the temp folder and recreates it
        /// if needed.
        /// </summary>
        public static string TempPath
        {
            get { 
                string path = GlobalSettings.ApplyInfo.ApplyTemp;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        /// <summary>
        /// The main form, used to move camera callbacks and progress updates onto the UI thread;
        /// while it is null or has no handle, canInvoker is false and those updates are dropped.
        /// </summary>
        public static Form formUI = null;

        /// <summary>
        /// 初始化翻译工具
        /// </summary>
        public static void InitTranslateTool()
        {
            // Falls back to Local.ZH while defaultSetting is still null, so this can run before
            // InitBaslerCamera has loaded the settings.
            TranslateTool = new TranslateTool(defaultSetting == null ? Local.ZH : defaultSetting.Local);
            formProgress = new FormProgress(ExFun.ToLanguage("key_measuring")); // 加载测光提示界面
        }

        /// <summary>
        /// Settings and user data are loaded only when their fields are null, so existing objects
        /// are kept on later calls. Every caliber entry without a uid gets a new GUID, and an
        /// undefined angle is repaired. The method then closes the previous camera, builds a new
        /// one for the FS1X/FS2X or FS5X families, and subscribes its events; each call attaches a
        /// fresh set of handlers to the new object.
        /// </summary>
        public static void InitBaslerCamera()
        {
            if (defaultSetting == null)
            {
                // A null result from the read falls back to a default DefaultSetting below.
                defaultSetting = DefaultSetting.ReadDefaultSetting(fileName.Replace(".xml", ".lorvatix"));
                if (defaultSetting == null)
                {
                    defaultSetting = new DefaultSetting();
                }
            }
            // The Exists check means the settings are written only when at least one uid was
            // blank. For example, three entries with only the second blank get one new GUID and a
            // single save.
            if (defaultSetting.caliberInfos.Exists(m => string.IsNullOrEmpty(m.uid)))
            {
                for (int i = 0; i < defaultSetting.caliberInfos.Count; i++)
                {
                    if (string.IsNullOrEmpty(defaultSetting.caliberInfos[i].uid))
                    {
                        defaultSetting.caliberInfos[i].uid = Guid.NewGuid().ToString();
                    }

                }
                defaultSetting.SaveDefaultSetting(fileName);
            }

            

            if (userData == null)
            {
                // Like the settings, a null read result is replaced by a new UserData.
                userData = UserData.ReadUserData(fileName.Replace(".xml", ".chnuser"));
                if (userData == null)
                {
                    userData = new UserData();
                }
            }
            // Runs after the uid pass, so userData receives caliber entries that all carry an
            // identifier.
            userData.SetCaliber(defaultSetting.caliberInfos);
            // A stored angle that is not a defined EnumAngle member is reset to TenDegree.
            if (!Enum.IsDefined(typeof(LorvaTix.Models.Enums.EnumAngle), userData.angle))
            {
                userData.angle = LorvaTix.Models.Enums.EnumAngle.TenDegree;

            }
            // previewHdr is read before CloseCamera so it can be copied to the new camera; with no
            // previous camera the null-conditional calls leave null and do nothing.
            var previewHdr = baseCamera?.previewHdr;
            baseCamera?.CloseCamera();
            // For FS1X and FS2X, MVCamera.GetDeviceType() returning 1 selects MVCamera and any
            // other value selects BaslerCamera. cameraType is updated to match but not saved here.
            if (defaultSetting.deviceType == EnumDeviceType.FS1X || defaultSetting.deviceType == EnumDeviceType.FS2X)
            {
                if (MVCamera.GetDeviceType() == 1)
                {
                    defaultSetting.cameraType = EnumCameraType.MVCamera;
                    baseCamera = new MVCamera(defaultSetting);
                }
                else
                {
                    defaultSetting.cameraType = EnumCameraType.Basler;
                    baseCamera = new BaslerCamera(defaultSetting);
                }
                
            }
            else if (
                defaultSetting.deviceType == EnumDeviceType.FS5X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging
                )
            {
                // Both candidate objects are built only to count their devices. ToupCamera takes
                // priority, then PFCamera, and EtherCamera is used when neither finds a device.
                // For example, one Toup device and two PF devices give ToupCamera.
                PFCamera pfCamera = new PFCamera(defaultSetting);
                ToupCamera toupCamera = new ToupCamera(defaultSetting);
                int PfCameraCount = pfCamera.GetCameraInfos().Count;
                int toupCameraCount = toupCamera.EnumDevices().Length;
                if (toupCameraCount > 0)
                {
                    defaultSetting.cameraType = EnumCameraType.ToupCamera;
                    baseCamera = toupCamera;
                }
                else if (PfCameraCount > 0)
                {
                    defaultSetting.cameraType = EnumCameraType.PFCamera;
                    baseCamera = pfCamera;
                }
                else
                {
                    defaultSetting.cameraType = EnumCameraType.EtherCamera;
                    baseCamera = new EtherCamera(defaultSetting);
                }
            }
            
            // The old value is copied only when there was one, so otherwise the new camera keeps
            // its own default.
            if (previewHdr != null)
            {
                baseCamera.previewHdr = previewHdr;
            }
            // Works with the WhiteCalibrate case below: when EnableInnerWhite is on, that case
            // skips its save and this handler saves userData instead.
            baseCamera.InnerWhite0Completed += () =>
            {
                userData.SaveUserData(fileName);
            };

            // A lost connection closes the camera, but baseCamera still refers to the closed
            // object.
            baseCamera.ConnectionLost += (o, e) =>
            {
                baseCamera.CloseCamera();
            };

            // A null payload is ignored, so earlier calibration data stays in place. Black and
            // white results go to blackData/whiteData in SCI test mode and to the SCE_ fields in
            // any other mode.
            baseCamera.CalibrateCompleted += (type, data) =>
            {
                if (data == null)
                {
                    return;
                }
                if (type == MeasureType.BlackCalibrate)
                {
                    if (userData.testMode == EnumTestMode.SCI)
                    {
                        userData.blackData = data;
                    }
                    else
                    {
                        userData.SCE_blackData = data;
                    }
                    
                    userData.SaveUserData(fileName);
                }
                else if (type == MeasureType.WhiteCalibrate)
                {
                    if (userData.testMode == EnumTestMode.SCI)
                    {
                        userData.whiteData = data;
                    }
                    else
                    {
                        userData.SCE_whiteData = data;
                    }
                    // With inner white enabled, saving is left to the InnerWhite0Completed
                    // handler.
                    if (!userData.EnableInnerWhite)
                    {
                        userData.SaveUserData(fileName);
                    }
                }
                else if (type == MeasureType.WhiteBalanceCalibrate)
                {
                    userData.SaveUserData(fileName);
                }
            };
            // The popup work is posted with BeginInvoke, so the camera's thread does not wait for
            // it. Only black and white calibration open the popup, which is set topmost with
            // status false.
            baseCamera.CalibrateAction += type =>
            {
                if (!canInvoker)
                {
                    return;
                }
                formUI?.BeginInvoke(new Action(() =>
                {
                    if (type == MeasureType.BlackCalibrate || type == MeasureType.WhiteCalibrate)
                    {
                        if (formCalibrate == null || formCalibrate.IsDisposed)
                        {
                            formCalibrate = new FormCalibrate();
                        }
                        formCalibrate.SetCalicbrateStatus(type, false);
                        formCalibrate.TopMost = true;
                        formCalibrate.Show();
                    }

                }));
            };

            // The camera is stopped first, even when no UI is available. The message box goes
            // through the blocking Invoke, so the raising thread waits until the user closes it.
            // The exception is logged only when one is supplied, but the message is shown either
            // way.
            baseCamera.GrabException = (ex, msg) =>
            {
                baseCamera.StopCamera();
                if (!canInvoker)
                {
                    return;
                }
                formUI.Invoke(new Action(() =>
                {
                    if (ex != null)
                    {
                        LogHelper.WriteLog(msg, ex);
                    }
                    MessageBox.Show(msg);
                }));
            };
        }

        /// <summary>
        /// Invoke and BeginInvoke need a created window handle, so each UI helper checks this first
        /// and does nothing while it is false.
        /// </summary>
        public static bool canInvoker
        {
            get
            {
                return formUI != null && formUI.IsHandleCreated;
            }
        }
        /// <summary>
        /// 导入波长信息
        /// </summary>
        public static string ImportWave()
        {
            WaveInfo waveInfo;
            // Every outcome is reported through the returned string: a translated message on
            // refusal, cancel or parse error, otherwise SetCamera's result or empty. The import is
            // refused while the camera is running.
            if (baseCamera != null && baseCamera.deviceStatus == BaseCamera.DeviceStatus.Running)
            {
                return ExFun.ToLanguage("key_measureing_tip");
            }
            var od = new OpenFileDialog();
            od.Filter = "*.chnwave|*.chnwave|*.txt|*.txt";
            if (od.ShowDialog() != DialogResult.OK)
            {
                return ExFun.ToLanguage("key_cancel_the_import");
            }
            var result = ImportWaveInfo(od.FileName, out waveInfo);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            // Files of version 1 or later carry motor and measuring-range values. If no motor
            // exists, one is added at address 1 so the values have a place to go. Each motor then
            // gets the preview position and screw pitch and recomputes its pulses.
            if (waveInfo.version >= 1)
            {
                
                if(defaultSetting.motorList.Count == 0)
                {
                    defaultSetting.motorList.Add(new XYMotor() { MotorAdress = 1 });
                }
                defaultSetting.motorList.ForEach(m => {
                    m.putSamplePos = waveInfo.PreviewPosition;
                    m.ScrewsPitch = waveInfo.ScrewsPitch;
                    m.UpdatePulse();
                });
                
                defaultSetting.verifyCaliberInfo.StartX = waveInfo.MeasureStart;
                defaultSetting.verifyCaliberInfo.EndX = waveInfo.MeasureEnd;
                defaultSetting.userWaveInfo.cameraSN = waveInfo.cameraSN;
                // BinningVertical is taken only from version 2 files; older files leave the
                // current setting as it is.
                if (waveInfo.version >= 2)
                {
                    defaultSetting.BinningVertical = waveInfo.BinningVertical;
                }
            }
            // The imported WaveInfo replaces the stored one and is saved before the camera is
            // reconfigured, so the settings file is updated even if SetCamera reports an error.
            defaultSetting.userWaveInfo = waveInfo;
            defaultSetting.SaveDefaultSetting(fileName);
            if (baseCamera != null)
            {
                return baseCamera.SetCamera();
            }
            return "";
        }

        /// <summary>
        /// 设置进度
        /// </summary>
        public static void ShowProgressForm(string msg, int maxnum)
        {
            // The message and maximum are passed through BeginInvoke's argument list. On the UI
            // thread the form is reset to zero, given its maximum, shown topmost, and given the
            // message.
            if (!canInvoker)
            {
                return;
            }
            formUI?.BeginInvoke(new Action<string, int>((m, n) =>
            {
                formProgress.TopMost = true;
                formProgress.ProgressValue = 0;
                formProgress.SetMaxProgress(n);
                formProgress.Show();
                formProgress.SetMessage(m);
            }), msg, maxnum);
        }

        public static void HideProgressForm()
        {
            if (!canInvoker)
            {
                return;
            }
            // Posted like the other helpers, so the hide runs after any progress updates already
            // queued.
            formUI?.BeginInvoke(new Action(() =>
            {
                formProgress.Hide();
            }));
        }

        

        /// <summary>
        /// Each call posts one increment. Posts to the same form run in order, so increments queued
        /// after ShowProgressForm apply after its reset to zero.
        /// </summary>
        public static void AddProgress()
        {
            if (!canInvoker)
            {
                return;
            }
            formUI?.BeginInvoke(new Action(() =>
            {
                formProgress.ProgressValue++;
            }));
        }

        /// <summary>
        /// The object is serialized into memory before the file is opened, so a serialization
        /// failure never creates or truncates the file; FileMode.Create truncates only once the
        /// bytes are ready. Exceptions reach the caller after the stream is closed in finally.
        /// </summary>
        public static void SerializeData(object data, string filePath)
        {
            FileStream fs = null;
            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, data);
                byte[] bytes = ms.ToArray();
                fs = new FileStream(filePath, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(bytes);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs != null)
                { fs.Close(); }
            }
        } 

        /// <summary>
        /// The DataFileBinder resolves the type names stored in the stream while reading. A missing
        /// file or bad content reaches the caller as an exception after the stream is closed.
        /// </summary>
        public static object DeserializeData(string filePath)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open);
                BinaryFormatter formatter = new BinaryFormatter { Binder = new DataFileBinder() };
                return formatter.Deserialize(fs);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs != null)
                { fs.Close(); }
            }
        }

        /// <summary>
        /// The method is async void, so callers cannot await it. When called from the UI thread it
        /// shows the dialog there, writes on a pool thread, then resumes to close the loading form
        /// and report. The file extension chooses the writer.
        /// </summary>
        public static async void SaveJob( MeasureData measureData)
        {
            if (measureData == null)
            {
                return;
            }
            var sfd = new SaveFileDialog();
            sfd.Filter = FileNameFilters;
            // This local hides the static fileName settings path, so the writes below go to the
            // file the user chose.
            string fileName = string.Empty;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                fileName = sfd.FileName;
            }
            else
            {
                return;
            }
            SavingJobEvent?.Invoke();
            FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_saveing_file"), 2000, true);
            string errorMsg = await Task.Run(() =>
              {
                  try
                  {
                      if (Path.GetExtension(fileName) == ".xml")
                      {
                          XmlHelper.ModelToXml(fileName, measureData);
                      }
                      else if (Path.GetExtension(fileName) == ".chnimg")
                      {
                          MeasureData.SerializeData(measureData, fileName);
                      }
                      else if (Path.GetExtension(fileName) == ".spe")
                      {
                          measureData.SaveBILBands(fileName);
                      }
                      else if (Path.GetExtension(fileName) == ".imagecolors")
                      {
                          SerializeData(measureData, fileName);
                      }else if(Path.GetExtension(fileName) == ".png")
                      {
                          // GetImage reports failure through its returned string; a non-empty
                          // message becomes the task's result and is shown instead of the success
                          // text.
                          Bitmap image;
                         var errMsg = measureData.GetImage(out image);
                          if (!string.IsNullOrEmpty(errMsg))
                          {
                              return errMsg;
                          }
                          image.Save(fileName, ImageFormat.Png);
                      }
                      return string.Empty;
                  }
                  catch (Exception ex)
                  {
                      LogHelper.WriteLog(ex.Message, ex);
                      return ex.Message;
                  }
              });
            SavedJobEvent?.Invoke();
            FormShowHelper.CloseLoadingForm();
            MessageBox.Show(string.IsNullOrEmpty(errorMsg) ? ExFun.ToLanguage("key_save_success") : errorMsg);
        }

        public static void DockParentControl(Form form, Control parentControl)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            // The docked form fills its parent; under Mono an AutoSize form keeps resizing itself against the docking.
            form.AutoSize = false;
            form.Parent = parentControl;
            form.Dock = DockStyle.Fill;
            form.Show();
            // The docked forms Invoke on themselves at once. Mono gives a control a window inside its parent's only when the
            // parent already has one (else a window of its own), so the handles are made from the top form down.
            var chain = new Stack<Control>();
            // A Stack enumerates the last item pushed first, which is the outermost ancestor.
            // Reading Handle creates the window if it does not exist yet.
            for (Control c = form; c != null; c = c.Parent) chain.Push(c);
            foreach (Control c in chain) { IntPtr handle = c.Handle; }
        }

        /// <summary>
        /// Returns an empty string on success, or a translated message. waveInfo is null only when
        /// the file is missing; after a parse error it holds the partly filled object.
        /// </summary>
        public static string ImportWaveInfo(string fileName, out WaveInfo waveInfo)
        {
            waveInfo = null;
            if (!File.Exists(fileName))
            {
                return ExFun.ToLanguage("key_file_does_not_exist");
            }
            waveInfo = new WaveInfo();
            string[] lines = null;
            if(Path.GetExtension(fileName) == ".chnwave")
            {
                // .chnwave content is Base64 text decoded to bytes and read with Encoding.Default;
                // other extensions are read as plain text lines.
                var srcBytes = Convert.FromBase64String(File.ReadAllText(fileName));
                // Lines end in Environment.NewLine of the writer (WaveInfo.GetDataStr): "\r\n" on Windows, "\n" under Mono.
                lines = Encoding.Default.GetString(srcBytes).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            }
            else
            {
                lines = File.ReadAllLines(fileName);
            }
            // A first line of exactly "FigSpec" marks a header of named fields read through
            // EnviHelper. Any other file is a bare list with one wavelength per line.
            if (lines[0] == "FigSpec")
            {
                // bands is the only header field that must parse; the other fields are read
                // leniently and keep their defaults on failure.
                if (!int.TryParse(EnviHelper.GetFieldValue(lines, "bands"), out waveInfo.bands))
                {
                    return ExFun.ToLanguage("key_error_reading_bands_is_not_an_integer");
                }
                waveInfo.cameraSN = EnviHelper.GetFieldValue(lines, "cameraSN");
                waveInfo.lorvatixSN = EnviHelper.GetFieldValue(lines, "lorvatixSN");
                DateTime.TryParse(EnviHelper.GetFieldValue(lines, "fitTime"), out waveInfo.fitTime);
                waveInfo.uid = EnviHelper.GetFieldValue(lines, "uid");
                var value = EnviHelper.GetFieldValue(lines, "version");
                // A missing or unparsable version leaves 0, so the version 1 and 2 fields below
                // are skipped.
                int.TryParse(value, out waveInfo.version);
                if (waveInfo.version >= 1)
                {
                    value = EnviHelper.GetFieldValue(lines, "PreviewPosition");
                    if (!string.IsNullOrEmpty(value))
                    {
                        float.TryParse(value, out waveInfo.PreviewPosition);
                    }
                    value = EnviHelper.GetFieldValue(lines, "MeasureStart");
                    if (!string.IsNullOrEmpty(value))
                    {
                        float.TryParse(value, out waveInfo.MeasureStart);
                    }
                    value = EnviHelper.GetFieldValue(lines, "MeasureEnd");
                    if (!string.IsNullOrEmpty(value))
                    {
                        float.TryParse(value, out waveInfo.MeasureEnd);
                    }
                    value = EnviHelper.GetFieldValue(lines, "ScrewsPitch");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int.TryParse(value, out waveInfo.ScrewsPitch);
                    }
                }
                if (waveInfo.version >= 2)
                {
                    value = EnviHelper.GetFieldValue(lines, "BinningVertical");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int.TryParse(value, out waveInfo.BinningVertical);
                    }
                }
                // Preallocated to bands, so a header without a wavelength field gives that many
                // zeros. When the field is present, its element count sets the length instead. For
                // example, bands 3 with "{400,500}" gives two values.
                waveInfo.waveLength = new double[waveInfo.bands];
                value = EnviHelper.GetFieldValue(lines, "wavelength");
                if (value != null)
                {
                    value = value.Trim('{', '}');
                    if (!string.IsNullOrEmpty(value))
                    {
                        var waveInfos = value.Split(',');
                        waveInfo.waveLength = new double[waveInfos.Length];
                        for (int i = 0; i < waveInfos.Length; i++)
                        {
                            if (!double.TryParse(waveInfos[i], out waveInfo.waveLength[i]))
                            {
                                return ExFun.ToLanguage("key_error_reading_wavelength_camera");

                            }
                        }
                    }
                }
            }
            else
            {
                // Every line must parse as a double, so a blank or text line fails the whole
                // import with the wavelength error.
                waveInfo.waveLength = new double[lines.Length];
                for (int i = 0; i < lines.Length; i++)
                {
                    if (!double.TryParse(lines[i], out waveInfo.waveLength[i]))
                    {
                        return ExFun.ToLanguage("key_error_reading_wavelength_camera");

                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 半相邻计算数组
        /// </summary>
        public static double[] HalfWave(double[] srcWave)
        {
            // Integer division halves the count, for example 5 values give 2, and fewer than two
            // inputs give an empty array. Output 0 is the midpoint of inputs 0 and 1. Each later
            // output is the even-index input plus half of the interval to its left. Example:
            // {400,402,404,406} gives {401,405}, from 400+(402-400)/2 and 404+(404-402)/2.
            var destCount = srcWave.Length / 2;
            var destWaves = new double[destCount];
            for (int i = 0; i < destCount; i++)
            {
                if (i == 0)
                {
                    destWaves[i] = srcWave[0] + (srcWave[1] - srcWave[0]) / 2.0;
                }
                else
                {
                    int index = i * 2;

                    destWaves[i] = srcWave[index] + (srcWave[index] - srcWave[index - 1]) / 2.0;
                }
            }
            return destWaves;
        }

        /// <summary>
        /// 插值
        /// </summary>
        public static double[] DoubledWave(double[] srcWave)
        {
            // Each input gives two outputs, a quarter interval below and above it. Each step uses
            // the interval on the side it moves toward, and the ends reuse the inner interval. At
            // least two inputs are needed, and an empty input gives an empty array. Example:
            // {400,404,408} gives {399,401,403,405,407,409}; the first value is 400-(404-400)/4
            // and the last is 408+(408-404)/4.
            var destCount = srcWave.Length * 2;
            var destWaves = new double[destCount];
            for (int i = 0; i < destCount; i++)
            {
                int srcIndex = i / 2;
                if (i % 2 == 0)
                {
                    if (srcIndex == 0)
                    {
                        destWaves[i] = srcWave[srcIndex] - (srcWave[srcIndex + 1] - srcWave[srcIndex]) / 4.0;
                    }
                    else
                    {
                        destWaves[i] = srcWave[srcIndex] - (srcWave[srcIndex] - srcWave[srcIndex - 1]) / 4.0;
                    }
                }
                else
                {
                    if (srcIndex == srcWave.Length - 1)
                    {
                        destWaves[i] = srcWave[srcIndex] + (srcWave[srcIndex] - srcWave[srcIndex - 1]) / 4.0;
                    }
                    else
                    {
                        destWaves[i] = srcWave[srcIndex] + (srcWave[srcIndex + 1] - srcWave[srcIndex]) / 4.0;
                    }
                }
            }
            return destWaves;
        }

        /// <summary>
        /// Reads the first sheet, treating row 0 as a header, with column A as x and column B as y.
        /// The pairs replace userData.WhiteCalibData as [0]=xs and [1]=ys. Settings and user data
        /// are then both saved, and their two returned messages are joined, so an empty result
        /// means success. A non-numeric cell throws before the assignment, so the error is shown
        /// and userData keeps its old values.
        /// </summary>
        public static void ImportWhiteData(string fileName)
        {

            List<float> xs = new List<float>();
            List<float> ys = new List<float>();
            FileStream file = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // A name ending in .xls, in any case, uses the HSSF reader; every other name uses
                // XSSF.
                bool isXls = fileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase);
                IWorkbook workbook = null;
                if (isXls)
                {
                    workbook = new HSSFWorkbook(file);
                }
                else
                {
                    workbook = new XSSFWorkbook(file);
                }
                var sheet1 = workbook.GetSheetAt(0);
                // i runs from 0 to LastRowNum-1 and reads row i+1, which visits rows 1 to
                // LastRowNum. For example, LastRowNum 3 reads rows 1, 2 and 3. Absent rows are
                // skipped, but a row missing either cell ends the import of points.
                for (int i = 0; i < sheet1.LastRowNum; i++)
                {
                    var row = sheet1.GetRow(i + 1);
                    if (row != null)
                    {
                        var cell1 = row.GetCell(0);
                        if (cell1 == null) { break; }
                        var cell2 = row.GetCell(1);
                        if (cell2 == null) { break; }

                        xs.Add((float)cell1.NumericCellValue);
                        ys.Add((float)cell2.NumericCellValue);

                    }
                }
                userData.WhiteCalibData = new float[2][];
                userData.WhiteCalibData[0] = xs.ToArray();
                userData.WhiteCalibData[1] = ys.ToArray();
                string text = defaultSetting.SaveDefaultSetting(GlobalData.fileName) + userData.SaveUserData(GlobalData.fileName);
                MessageBox.Show(string.IsNullOrEmpty(text) ? ExFun.ToLanguage("key_import_success") : text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Returns null when no path was given and the save prompt yields none, otherwise an empty
        /// string after writing. Row 0 holds the wavelength label and one header per series. Each
        /// later row holds one point's argument with "nm" and each series' first value at that
        /// point.
        /// </summary>
        public static string ExportToExcel(ChartControl chartControl1, string filePath)
        {
            if (String.IsNullOrEmpty(filePath))
                filePath = DataAccess.GetSaveFilePath(null);
            if (String.IsNullOrEmpty(filePath))
                return null;
            var workbook = DataAccess.CreateWorkbook(DataAccess.GetIsCompatible(filePath));
            var cellStyle = DataAccess.GetCellStyle(workbook);
            var sheet = workbook.CreateSheet("Sheet1");
            var rowIndex = 0;

            //表头
            var dataRow = sheet.CreateRow(rowIndex++);
            dataRow.CreateCell(0).SetCellValue(ExFun.ToLanguage("key_wavelength"));

            // Later series that repeat an earlier name are removed from the chart itself, so they
            // also disappear from the display. Walking j downward keeps the remaining indices
            // valid during removal.
            for (int i = 0; i < chartControl1.Series.Count; i++)
            {
                for (int j = chartControl1.Series.Count - 1; j > i; j--)
                {
                    if (chartControl1.Series[i].Name == chartControl1.Series[j].Name)
                    {
                        chartControl1.Series.RemoveAt(j);
                    }
                }
            }

            for (int i = 0; i < chartControl1.Series.Count; i++)
            {
                rowIndex = 1;
                dataRow = sheet.GetRow(0);
                dataRow.CreateCell(1 + i).SetCellValue(chartControl1.Series[i].Name);
                var points = chartControl1.Series[i].Points;
                for (int j = 0; j < points.Count; j++)
                {
                    // Only the first series creates data rows and writes the wavelength column.
                    // Later series fill existing rows by position, so they need no more points
                    // than the first series.
                    if (i == 0)
                    {
                        dataRow = sheet.CreateRow(rowIndex++);
                        dataRow.CreateCell(0).SetCellValue(points[j].Argument + "nm");

                    }
                    else
                        dataRow = sheet.GetRow(rowIndex++);
                    dataRow.CreateCell(i + 1).SetCellValue(points[j].Values[0]);

                }

            }

            // FileMode.Create replaces any existing file at the path.
            FileStream file = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
            workbook.Write(file);
            file.Close();
            file.Dispose();

            return string.Empty;
        }

        /// <summary>
        /// .xlsx and .xls go to ExportToExcel, which also removes series with duplicate names. Any
        /// other chosen extension is written as UTF-8 comma-separated text with the same layout,
        /// without that removal step.
        /// </summary>
        public static void ExportChartData(ChartControl chartControl1)
        {
            var sfd = new SaveFileDialog();
            sfd.Title = ExFun.ToLanguage("key_export");//导出
            sfd.Filter = "Excel文件(*.xlsx)|*.xlsx|Excel文件(*.xls)|*.xls|csv文件(*.csv)|*.csv";
            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            FileStream fileStream = null;
            StreamWriter sw = null;
            try
            {
                if (Path.GetExtension(sfd.FileName) == ".xlsx" || Path.GetExtension(sfd.FileName) == ".xls")
                {
                    ExportToExcel(chartControl1, sfd.FileName);
                }
                else
                {
                    fileStream = new FileStream(sfd.FileName, FileMode.Create);
                    sw = new StreamWriter(fileStream, Encoding.UTF8);
                    string line = ExFun.ToLanguage("key_wavelength");
                    for (int i = 0; i < chartControl1.Series.Count; i++)
                    {
                        line += ",";
                        line += chartControl1.Series[i].Name;
                    }
                    sw.WriteLine(line);
                    // Rows follow the first series' points, and the other series are read at the
                    // same index. With no series, or a shorter series, the resulting exception is
                    // shown in a message box.
                    var points = chartControl1.Series[0].Points;
                    for (int j = 0; j < points.Count; j++)
                    {
                        line = points[j].Argument + "nm";
                        for (int i = 0; i < chartControl1.Series.Count; i++)
                        {
                            line += string.Format(",{0}", chartControl1.Series[i].Points[j].Values[0]);
                        }
                        sw.WriteLine(line);
                    }
                }
                MessageBox.Show(ExFun.ToLanguage("key_save_success"));//保存成功
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        /// <summary>
        /// 获得当前内存大小
        /// </summary>
        public static long MemoryAvailable()
        {
            // Returns free physical memory in bytes. Both sources report kibibytes, hence the
            // factor 1024; for example, 2048000 kB gives 2097152000 bytes.
            long memory = 0;
            // Mono has no WMI: there the free memory is MemAvailable of /proc/meminfo (kB).
            if (Type.GetType("Mono.Runtime") != null)
                return 1024 * long.Parse(System.Text.RegularExpressions.Regex.Match(File.ReadAllText("/proc/meminfo"), @"MemAvailable:\s*(\d+)").Groups[1].Value);
            ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
            // If several instances report a value, the last non-null one is kept; if none does,
            // the result stays 0.
            foreach (ManagementObject obj in mc.GetInstances())
            {
                if (obj["FreePhysicalMemory"] != null)
                {
                    memory = 1024 * long.Parse(obj["FreePhysicalMemory"].ToString());
                }
            }
            return memory;
        }

        /// <summary>
        /// 获得当前应用程序内存
        /// </summary>
        public static long CurrentApplicationMemoryAvailable()
        {
            // WorkingSet64 is this process's current working set in bytes, read from a new Process
            // object on each call.
            var memory = System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;
            return memory;
        }
    }
}
