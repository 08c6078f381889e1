/*
 * Defines the per-user settings object that is saved to disk with binary-style serialization,
 * along with its helper types for caliber entries and dark-current data. UserData keeps
 * calibration arrays and their timestamps for two modes, a list of CaliberInfo entries with a
 * selected uid, and measurement options. Four of its properties raise PropertyChanged whenever
 * they are set. Reading and saving both turn the given file name into a ".chnuser" path in the
 * same folder. DarkCurrentData records the camera settings used to capture a dark reading and
 * reports the first setting that differs.
 */
namespace ImageSpec
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using LorvaTix.Models.Enums;
    using LorvaTix.Tools;

    /// <summary>
    /// Each constructed instance gets a new GUID string as its uid, which SetCaliber uses as the
    /// entry's identity.
    /// </summary>
    [Serializable]
    public class CaliberInfo
    {
        public CaliberInfo()
        {
            uid = Guid.NewGuid().ToString();
        }
        public float StartX;
        public float StartY;
        public string uid = string.Empty;
        public string name = "demo";
        public bool visible = true;
        /// <summary>
        /// With the default start of 0, these defaults give xMax 30 and yMax 1.
        /// </summary>
        public float EndX =30;
        public float EndY=1;



        /// <summary>
        /// xMax and yMax are extents, not coordinates: StartX 5 and EndX 25 give xMax 20.
        /// </summary>
        public float xMax
        {
            get
            {
                return EndX - StartX;
            }
        }
        public float yMax
        {
            get
            {
                return EndY - StartY;
            }
        }
    }
    /// <summary>
    /// Serialized whole, so any field type added here must also be serializable.
    /// </summary>
    [Serializable]
    public class UserData
    {
        /// <summary>
        /// Two outer slots; the inner arrays stay null until they are assigned.
        /// </summary>
        public float[][] WhiteCalibData = new float[2][];
        /// <summary>
        /// Each interval is 8*60*60*1000 = 28,800,000, which is eight hours if it is counted in
        /// milliseconds.
        /// </summary>
        public int InnerWhiteTime = 8 * 60 * 60 * 1000;
        public int WhiteTime = 8 * 60 * 60 * 1000;
        public int BlackTime = 8 * 60 * 60 * 1000;

        public DarkCurrentData darkCurrentData;
        public WhiteBalanceLineData WhiteBlanceLineData;
        public WhiteBalanceFaceData WhiteBalanceFaceData;
        public DateTime LastWhiteTime = DateTime.MinValue;
        public DateTime LastBlackTime = DateTime.MinValue;
        public DateTime LastInnerTime = DateTime.MinValue;

        public DateTime LastWhiteTime_SCE = DateTime.MinValue;
        public DateTime LastBlackTime_SCE = DateTime.MinValue;
        public DateTime LastInnerTime_SCE = DateTime.MinValue;

        public float[] ReflexAdjustData;

        public List<float[]> SCI_stdYZData;
        /// <summary>
        /// Paired with caliberUid below; caliberInfo and CaliberName find the selected entry by
        /// matching uids.
        /// </summary>
        public List<CaliberInfo> caliberInfos = new List<CaliberInfo>();

        /// <summary>
        /// SCI模式黑档数据
        /// </summary>
        public float[][] blackData;
        /// <summary>
        /// sci主白档数据
        /// </summary>
        public float[][] whiteData;
        public float[][] InnerWhiteData0;
        public float[][] InnerWhiteData1;

        public float[][] SCE_blackData;
        public float[][] SCE_whiteData;
        public float[][] SCE_InnerWhiteData0;
        public float[][] SCE_InnerWhiteData1;

        /// <summary>
        /// Makes caliberInfos hold exactly the uids found in infos. New uids are added as copies,
        /// entries whose uid is gone are removed, and entries already present are kept unchanged
        /// even if their name or visibility differ.
        /// </summary>
        public void SetCaliber(List<CaliberInfo> infos)
        {
            if (caliberInfos == null)
            {
                caliberInfos = new List<CaliberInfo>();
            }
            for (int i = 0; i < infos.Count; i++)
            {
                if (!caliberInfos.Exists(m => m.uid == infos[i].uid))
                {
                    CaliberInfo n = infos[i];
                    // The copy is moved to start at 0 but keeps its size: StartX 5 and EndX 25
                    // become StartX 0 and EndX 20.
                    CaliberInfo c = new CaliberInfo() { uid = n.uid, name = n.name, visible = n.visible, StartX = 0, EndX = n.xMax, StartY = 0, EndY = n.yMax };
                    caliberInfos.Add(c);
                }
            }
            // The list is walked backwards so that RemoveAt does not shift entries that are still
            // to be checked.
            for (int i = caliberInfos.Count - 1; i >= 0; i--)
            {
                if (!infos.Exists(m => m.uid == caliberInfos[i].uid))
                {
                    caliberInfos.RemoveAt(i);
                }
            }
            // If the selection no longer resolves, the first visible entry is picked; caliberUid
            // becomes null when no entry is visible.
            if (caliberInfo == null)
            {
                caliberUid = caliberInfos.FirstOrDefault(m => m.visible)?.uid;
            }
        }
        /// <summary>
        /// Resets white and black data and their times for both modes, plus the inner-white arrays.
        /// The LastInnerTime fields, darkCurrentData and the white-balance data are left as they
        /// are.
        /// </summary>
        public void ClearCalibData()
        {
            this.LastWhiteTime = this.LastBlackTime = LastWhiteTime_SCE = LastBlackTime_SCE = DateTime.MinValue;
            this.blackData = this.whiteData = SCE_blackData = SCE_whiteData = null;
            this.InnerWhiteData0 = this.InnerWhiteData1 = SCE_InnerWhiteData0 = SCE_InnerWhiteData1 = null;
        }
        /// <summary>
        /// Null when caliberUid matches no entry.
        /// </summary>
        public string CaliberName
        {
            get
            {
                return caliberInfos.Find(m => m.uid == caliberUid)?.name;
            }
        }
        public CaliberInfo caliberInfo
        {
            get
            {
                return caliberInfos.Find(m => m.uid == caliberUid);
            }
        }
        /// <summary>
        /// Stored on its own, so it can point to an entry that has already been removed until
        /// SetCaliber selects another one.
        /// </summary>
        public string caliberUid;


        public EnumTestMode testMode;
        public EnumTestSpeed testSpeed = EnumTestSpeed.HighQuality; // the main window measures while the stage runs on (no step moves)
        public EnumLightSource light = EnumLightSource.D65;
        public EnumAngle angle = EnumAngle.TenDegree;
        private bool enableTolerance;
        public event PropertyChangedEventHandler PropertyChanged;
        private float autoTolerance = 2.0f;
        private float manualTolerance = 5.0f;
        public int AccumulationTime = 1;
        public int backColor;
        /// <summary>
        /// The field is assigned before the event is raised, so handlers read the new value through
        /// the property.
        /// </summary>
        public int BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BackColor"));
            }
        }

        public bool EnableTolerance
        {
            get
            {
                return enableTolerance;
            }
            set
            {
                enableTolerance = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("EnableTolerance"));
            }
        }
        public float AutoTolerance
        {
            get
            {
                return autoTolerance;
            }
            set
            {
                autoTolerance = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AutoTolerance"));
            }
        }
        public float ManualTolerance
        {
            get
            {
                return manualTolerance;
            }
            set
            {
                manualTolerance = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ManualTolerance"));
            }
        }

        public bool EnableInnerWhite = true;
        public bool rgbCluster = false;
        public int AutoClusterNum = 5;
        public byte motorType = 0;
        public float motorOffset = 0;
        public string LastPath;
        public static UserData ReadUserData(string fileName)
        {
            try
            {
                if (!File.Exists(fileName)) return null;
                return GlobalData.DeserializeData(Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName) + ".chnuser") as UserData;
            }
            catch (Exception er) { LogHelper.WriteLog(er.Message); return null; }
        }
        /// <summary>
        /// Writes this object to the ".chnuser" path built from fileName and returns an empty
        /// string, or the exception message after logging it.
        /// </summary>
        public string SaveUserData(string fileName)
        {
            try
            {
                string resultFilePath = Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName) + ".chnuser";

                // Adds up the lengths of the face data items and drops the whole face data once
                // the total reaches int.MaxValue. For example, two items of 1.2 billion give 2.4
                // billion, which is at or above 2,147,483,647, so WhiteBalanceFaceData is set to
                // null before it is saved.
                if (this.WhiteBalanceFaceData != null && this.WhiteBalanceFaceData.Data != null)
                {
                    long length = 0;
                    for (int i = 0; i < this.WhiteBalanceFaceData.Data.Count; i++)
                    {
                        length += this.WhiteBalanceFaceData.Data[i].Length;
                        if (length >= int.MaxValue)
                        {
                            this.WhiteBalanceFaceData = null;
                            break;
                        }
                    }
                }

                GlobalData.SerializeData(this, resultFilePath);
                return string.Empty;
            }
            catch (Exception er)
            {
                LogHelper.WriteLog(er.Message, er);
                return er.Message;
            }
        }
    }
    /// <summary>
    /// Stores the dark reading together with the exposure, gain and camera serial it was taken
    /// with, so Jude can check it against the current settings.
    /// </summary>
    [Serializable]
    public class DarkCurrentData
    {
        public DarkCurrentData(float[] data, int exposureTime, float gain, string serialNum)
        {
            this.Data = data;
            this.ExposureTime = exposureTime;
            this.Gain = gain;
            this.SerialNum = serialNum;
        }
        public float[] Data;
        public int ExposureTime;
        public float Gain;
        public string SerialNum;
        /// <summary>
        /// 判断相机参数是否匹配
        /// </summary>
        public string Jude(int exposureTime, float gain, string serialNum, EnumCameraType cameraType)
        {
            // Checks run in order: serial, then exposure, then gain. Only the first mismatch is
            // reported, and it shows the current value passed in, not the stored one.
            string error = string.Empty;
            if (!serialNum.Equals(this.SerialNum))
            {
                error = Tools.ExFun.ToLanguage("key_camera_serial_number") + "[" + serialNum + "]";
            }
            else if (exposureTime != this.ExposureTime)
            {
                error = $"{Tools.ExFun.ToLanguage("key_exposure_time")}[{exposureTime}]";
            }
            else if (gain != this.Gain)
            {
                string s = "";
                // For EtherCamera the gain is shown as a level: 2 maps to the "key_hight" text and
                // any other value to "key_low". The comparison above uses exact float equality.
                if (cameraType == EnumCameraType.EtherCamera)
                {
                    s = (gain == 2) ? Tools.ExFun.ToLanguage("key_hight") : Tools.ExFun.ToLanguage("key_low");
                }
                else
                {
                    s = gain.ToString();
                }
                error = $"{Tools.ExFun.ToLanguage("key_gain")}[{s}]";
            }
            // An empty string means every setting matches.
            if (string.IsNullOrEmpty(error))
            {
                return error;
            }
            // The mismatch text is placed into the localized "key_current_setting_different_dark"
            // template.
            return string.Format(Tools.ExFun.ToLanguage("key_current_setting_different_dark"), error);
        }
    }
}
