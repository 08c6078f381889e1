using System;
using System.IO;
using System.Reflection;

namespace LorvaTix.Models.Settings
{
    public class GlobalSettings
    {
        public GlobalSettings() { }

        /// <summary>
        /// These static fields are initialised with the type, so every caller shares one instance
        /// and sees the same changes.
        /// </summary>
        public static GlobalApplyInfo ApplyInfo = new GlobalApplyInfo();

        public static GlobalApplySetting ApplySetting = new GlobalApplySetting();
    }

    public class GlobalApplyInfo
    {
        public string SoftwareName
        {
            get
            {
                return "FigSpec";
            }
        }
        public string MyDocuments
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }
        /// <summary>
        /// Keeps a literal {0} placeholder and a trailing backslash, so string.Format yields a
        /// folder path ending in a separator. For example, the subfolder setting gives
        /// Documents\&lt;SoftwareName&gt;\setting\.
        /// </summary>
        public string ApplyMyDocuments
        {
            get
            {
                return MyDocuments + "\\" + SoftwareName + "\\{0}\\";
            }
        }

        public string ApplyTemp
        {
            get
            {
                // Unlike ApplyMyDocuments, this path has no trailing separator, so file names need
                // Path.Combine or a leading backslash.
                return MyDocuments + "\\" + SoftwareName + "\\Temp";
            }
        }

        public string PackageUpgradePath
        {
            get
            {
                return string.Format(ApplyMyDocuments, "package\\upgrade");
            }
        }
        public string PackageBakPath
        {
            get
            {
                return string.Format(ApplyMyDocuments, "package\\bak");
            }
        }

        /// <summary>
        /// 软件版本
        /// </summary>
        public string VersionInfo
        {
            get
            {
                return  " V" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "(20241120)";
            }
        }
          /// <summary>
        /// 设备基本信息存储路径
        /// </summary>
        public string DeviceSettings
        {
            get
            {
                string path = string.Format(ApplyMyDocuments, "setting");
                // The folder is created on any read where it is missing, so just reading this
                // property can touch the file system and throw on IO or permission errors.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // path already ends with a backslash from ApplyMyDocuments, so plain concatenation
                // forms the full file path.
                return path + "devicesetting.txt";
            }
        }

         /// <summary>
        /// 西格玛曲线图谱存储路径
        /// </summary>
        public string GradientTemplate
        {
            get
            {
                string path = string.Format(ApplyMyDocuments, "setting");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path + "letdownsModel.xml";
            }
        }

        /// <summary>
        /// 匹配存储路径
        /// </summary>
        public string MatchSetting
        {
            get
            {
                string path = string.Format(ApplyMyDocuments, "setting");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path + "MatchSetting.xml";
            }
        }
         /// <summary>
        /// 校正图片存储路径
        /// </summary>
        public string CalibrationImage
        {
            get
            {
                string path = string.Format(ApplyMyDocuments, "img\\calibration");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path + "MatchSetting.xml";           
            }
        }

        /// <summary>
        /// 系统证书 Key
        /// </summary>
        public string FileKey
        {
            get
            {
                return "KEY_8CHR";
            }
        }
        /// <summary>
        /// 系统证书 IV
        /// </summary>
        public string FileIV
        {
            get
            {
                return "IV_8CHRS";
            }
        }

        //对应CLR系统版本代码
        public readonly int VersionCode = 3;
    }

    public class GlobalApplySetting
    {
        public string ServerUrl { set; get; }

        public string CopyrightInfo { set; get; }

    }

}
