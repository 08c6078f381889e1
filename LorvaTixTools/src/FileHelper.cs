/*
 * Wraps Windows Forms file dialogs and plain file I/O: it picks files to read as lines, picks a
 * path to save text, writes byte arrays or memory streams to disk and reads files into byte
 * arrays. A lock probe built on the Win32 _lopen and CloseHandle calls underlies FileClose and
 * FileIsOpen, and several readers and savers run FileClose before touching a file. The save
 * methods report their outcome as a localized message from MultiLanguage, return null when the
 * dialog is cancelled, and log exceptions through LogHelper. The class keeps no instance fields,
 * so each method creates and releases its own dialog and streams.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LorvaTix.Globalization;

namespace LorvaTix.Tools
{
    /// <summary>
    /// Holds no instance state: the lock probes are static, while the dialog and stream helpers
    /// need an instance only to be called.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// _lopen opens a file through the legacy Win32 API with the given access and sharing flags
        /// and returns a handle, or HFILE_ERROR when the open fails.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);
        /// <summary>
        /// These two flags are combined as read-write access with no sharing restriction, so the
        /// open fails when another handle already denies read or write sharing, or when access is
        /// refused.
        /// </summary>
        private const int OF_READWRITE = 2;
        private const int OF_SHARE_DENY_NONE = 0x40;
        /// <summary>
        /// This is the value _lopen returns on failure, and it is compared by value against the
        /// returned handle.
        /// </summary>
        static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

        /// <summary>
        /// 关闭指定文件
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <returns></returns>
        public static bool FileClose(string fileFullName)
        {
            // A missing path returns false without probing, so false means either that no file
            // exists or that the file could not be opened read-write.
            if (!File.Exists(fileFullName))
            {
                return false;
            }

            // Opens a fresh handle and releases it at once, and no handle held by another process
            // is affected. True only means the file could be opened read-write at this moment.
            IntPtr handle = _lopen(fileFullName, OF_READWRITE | OF_SHARE_DENY_NONE);
            if (handle == HFILE_ERROR)
            {
                return false;
            }
            // The probe handle must be released here, or this call would itself keep the file
            // locked.
            CloseHandle(handle);
            return true;
        }

        /// <summary>
        /// 判断文件是否被引用打开
        /// </summary>
        /// <param name="fileFullName">文件的完整路径</param>
        /// <returns></returns>
        public static bool FileIsOpen(string fileFullName)
        {
            // A missing file counts as not open, so this result alone cannot tell absence from
            // availability.
            if (!File.Exists(fileFullName))
            {
                return false;
            }
            // Any open failure, including access denied, is reported as in use. For an existing
            // file the result is the inverse of FileClose.
            IntPtr handle = _lopen(fileFullName, OF_READWRITE | OF_SHARE_DENY_NONE);
            if (handle == HFILE_ERROR)
            {
                return true;
            }
            CloseHandle(handle);
            return false;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public string OpenFile(out List<string> list, string title, string filter)
        {
            // list starts empty, so a cancelled dialog still hands back an empty list and the out
            // parameter is always assigned.
            list = new List<string>();
            OpenFileDialog DialogOpen = new OpenFileDialog();
            DialogOpen.Filter = filter;
            DialogOpen.Title = title;

            // ShowDialog blocks the calling UI thread until the user confirms or cancels.
            DialogResult ret = DialogOpen.ShowDialog();
            if (ret == DialogResult.OK)
            {
                Path.GetExtension(DialogOpen.FileName);

                if (FileClose(DialogOpen.FileName))
                {
                    // ReadAllLines loads the whole file and splits it on line breaks, dropping the
                    // terminators. An unreadable file makes it throw out of this method.
                    string[] res = File.ReadAllLines(DialogOpen.FileName);
                    list = res.ToList();
                }
                else
                {
                    string[] res = File.ReadAllLines(DialogOpen.FileName);
                    list = res.ToList();
                }
            }

            // The returned string is always empty, and the lines come back only through list.
            return string.Empty;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="list"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string OpenFile(out List<string> list, string filePath)
        {
            // filePath is read whatever FileClose returns, so a missing file makes ReadAllLines
            // throw FileNotFoundException to the caller.
            list = new List<string>();
            if (FileClose(filePath))
            {
                string[] res = File.ReadAllLines(filePath);
                list = res.ToList();
            }
            else
            {
                string[] res = File.ReadAllLines(filePath);
                list = res.ToList();
            }
            return string.Empty;
        }

        /// <summary>
        /// 打开Excel文件
        /// </summary>
        /// <param name="title"></param>
        /// <param name="format"></param>
        /// <param name="formatName"></param>
        /// <returns></returns>
        public string OpenExcelFile(string title, string format, string formatName)
        {
            // Builds a single-entry filter, so formatName "Excel" and format ".xlsx" give
            // "Excel|*.xlsx". format is expected to include the leading dot.
            string filter = formatName + "|*" + format;
            OpenFileDialog DialogOpen = new OpenFileDialog();
            DialogOpen.Filter = filter;
            DialogOpen.Title = title;
            var path = "";
            DialogResult ret = DialogOpen.ShowDialog();
            // The extension check ignores case, so "Book.XLSX" matches ".xlsx". A cancelled dialog
            // or a different extension returns an empty string.
            if (ret == DialogResult.OK && Path.GetExtension(DialogOpen.FileName).ToLower() == format.ToLower())
            {
                path = DialogOpen.FileName;
                return path;
            }
            return path;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="fileName">文件完整路径</param>
        public string OpenFile(out string fileName, string title, string format, string formatName)
        {
            string filter = format.ToLower().EndsWith("xlsx")
                ? formatName + "|*" + format
                : formatName + "|*" + format;
            // fileName stays empty when the dialog is cancelled, and that is how a caller detects
            // a cancel. The return value is always empty.
            fileName = string.Empty;
            OpenFileDialog DialogOpen = new OpenFileDialog();
            DialogOpen.Filter = filter;
            DialogOpen.Title = title;
            DialogResult ret = DialogOpen.ShowDialog();
            if (ret == DialogResult.OK)
            {
                fileName = DialogOpen.FileName;
                // Probes the chosen file with FileClose, ignores the result and does not read the
                // file here.
                FileClose(DialogOpen.FileName);//把打开的文件流清空
            }

            return string.Empty;
        }

        /// <summary>
        /// 读取文件流
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public byte[] File2Bytes(string path)
        {
            // A missing path yields an empty array rather than an exception, so a zero-length
            // result can mean either a missing file or an empty one.
            if (!File.Exists(path))
            {
                return new byte[] { };
            }
            FileInfo fi = new FileInfo(path);
            // The buffer is sized from the file length at this moment and is filled by a single
            // Read call from offset zero.
            byte[] buff = new byte[fi.Length];
            FileStream fs = fi.OpenRead();
            fs.Read(buff, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return buff;
        }

        /// <summary>
        /// 将字节流写入文件
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="savepath"></param>
        /// <param name="fileName"></param>
        public void Bytes2File(byte[] buff, string savepath, string fileName)
        {
            // Every failure, from creating the directory to launching the file, ends in the empty
            // catch, so the caller gets no signal of success or failure.
            try
            {
                //创建保存附件公共文件夹的文件路径
                if (!Directory.Exists(savepath + "\\Enclosure\\"))
                {
                    Directory.CreateDirectory(savepath + "\\Enclosure\\");
                }

                // Both paths are normalised with GetFullPath so that ".." segments in fileName are
                // resolved before the containment check. enclosureDir keeps its trailing
                // separator.
                string enclosureDir = Path.GetFullPath(savepath + "\\Enclosure\\");
                string filePath = Path.GetFullPath(Path.Combine(enclosureDir, fileName));
                // The method returns silently unless the target lies strictly inside the Enclosure
                // folder. A fileName of "..\x.txt" resolves to savepath\x.txt and fails
                // StartsWith, and an empty fileName resolves to the folder itself and fails the
                // length test.
                if (filePath.Length <= enclosureDir.Length
                    || !filePath.StartsWith(enclosureDir, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                //如果文件已经存在,首先删除之前的文件
                if (File.Exists(filePath))
                {
                    // Deleting first lets FileMode.CreateNew below succeed. If another process
                    // holds the file, Delete throws and the catch ends the call.
                    File.Delete(filePath);
                }
                Process process = new Process();
                FileStream fs = new FileStream(filePath, FileMode.CreateNew);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(buff, 0, buff.Length);
                bw.Close();
                fs.Close();
                // UseShellExecute makes the system open the written file with the application
                // associated with its extension.
                ProcessStartInfo StartInfo = new ProcessStartInfo
                {
                    FileName = filePath,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true
                };
                process.StartInfo = StartInfo;
                process.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 将内容写入txt文件
        /// </summary>
        /// <param name="fileName">文件名(包括路径)</param>
        /// <param name="data">要写入数据</param>
        public string SaveAsTxtFile(string fileName, string data, string title, string filter)
        {
            CSharp_Win32Api.SetForegroundWindow();
            var sfd = new SaveFileDialog();
            sfd.Title = title;
            sfd.FileName = fileName;
            sfd.Filter = filter;
            // FilterIndex is one-based, so this preselects the second entry of filter, which takes
            // effect only when filter has at least two entries.
            sfd.FilterIndex = 2;
            sfd.OverwritePrompt = true;
            sfd.RestoreDirectory = true;
            var result = sfd.ShowDialog();

            // A cancel returns null, while every other outcome returns a localized message, so
            // callers must check for null first.
            if (result != DialogResult.OK)
            {
                sfd.Dispose();
                return null;
            }
            var path = sfd.FileName;
            // filename keeps the leading separator. "C:\out\.txt" gives "\.txt", which has length
            // 5 and is rejected, while "\a.txt" has length 6 and passes.
            var filename = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar));
            if (filename.Length <= 5)
            {
                return MultiLanguage.ToMultiLanguage("文件保存失败，文件名不能为空");
            }
            try
            {
                // The writer opens with append set to false, so an existing file is overwritten.
                // This overload writes with StreamWriter's default encoding and neither deletes
                // nor probes the file first.
                StreamWriter data_FileStream = new StreamWriter(sfd.FileName, false);
                data_FileStream.Write(data);
                //清空缓冲区
                data_FileStream.Flush();
                //关闭流
                data_FileStream.Close();
                return MultiLanguage.ToMultiLanguage("导出成功");
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("导出失败", e);
                return MultiLanguage.ToMultiLanguage("导出失败");
            }
        }

        /// <summary>
        /// 将内容写入txt文件
        /// </summary>
        /// <param name="fileName">文件名(包括路径)</param>
        /// <param name="datas">要写入数据</param>
        public string SaveAsTxtFile(string fileName, List<object> datas, string title, string filter)
        {
            CSharp_Win32Api.SetForegroundWindow();
            var sfd = new SaveFileDialog();
            sfd.Title = title;
            sfd.FileName = fileName;
            sfd.Filter = filter;
            sfd.FilterIndex = 2;
            sfd.OverwritePrompt = true;
            sfd.RestoreDirectory = true;
            var result = sfd.ShowDialog();
            if (result != DialogResult.OK)
            {
                sfd.Dispose();
                return null;
            }
            try
            {
                // Deleting before writing doubles as a lock test: if the file is held open, Delete
                // throws and the user is asked to close it.
                if (File.Exists(sfd.FileName))
                {
                    File.Delete(sfd.FileName);
                }
            }
            catch
            {
                return MultiLanguage.ToMultiLanguage("文件已经打开,请关闭文件后重试");
            }
            FileClose(sfd.FileName);
            var path = sfd.FileName;
            var filename = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar));
            if (filename.Length <= 5)
            {
                return MultiLanguage.ToMultiLanguage("文件保存失败，文件名不能为空");
            }
            try
            {
                // UTF8Encoding(true) writes a byte-order mark at the start of the file.
                using (var data_FileStream = new StreamWriter(sfd.FileName, false, new UTF8Encoding(true)))
                {
                    StringBuilder value = new StringBuilder();
                    foreach (object obj in datas)
                    {
                        // Each item goes on its own line through ToString. A null item throws, and
                        // the call ends with the failure message.
                        value.AppendLine(obj.ToString());
                    }
                    data_FileStream.Write(value.ToString());
                    //清空缓冲区
                    data_FileStream.Flush();
                }
                return MultiLanguage.ToMultiLanguage("导出成功");
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("导出失败", e);
                return MultiLanguage.ToMultiLanguage("导出失败");
            }
        }
        /// <summary>
        /// Uses the same write path as the overload above, but takes a dialog the caller has
        /// already configured and shown. sfd.FileName is used as is, and this overload does no
        /// cancel check.
        /// </summary>
        public string SaveAsTxtFile(SaveFileDialog sfd, List<object> datas)
        {
            CSharp_Win32Api.SetForegroundWindow();
            try
            {
                if (File.Exists(sfd.FileName))
                {
                    File.Delete(sfd.FileName);
                }
            }
            catch
            {
                return MultiLanguage.ToMultiLanguage("文件已经打开,请关闭文件后重试");
            }
            FileClose(sfd.FileName);
            var path = sfd.FileName;
            var filename = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar));
            if (filename.Length <= 5)
            {
                return MultiLanguage.ToMultiLanguage("文件保存失败，文件名不能为空");
            }
            try
            {
                using (var data_FileStream = new StreamWriter(sfd.FileName, false, new UTF8Encoding(true)))
                {
                    StringBuilder value = new StringBuilder();
                    foreach (object obj in datas)
                    {
                        value.AppendLine(obj.ToString());
                    }
                    data_FileStream.Write(value.ToString());
                    //清空缓冲区
                    data_FileStream.Flush();
                }
                return MultiLanguage.ToMultiLanguage("导出成功");
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("导出失败", e);
                return MultiLanguage.ToMultiLanguage("导出失败");
            }
        }

        /// <summary>
        /// 将内容写入txt文件
        /// </summary>
        /// <param name="fileName">文件名(包括路径)</param>
        /// <param name="data">要写入数据</param>
        public string SaveAsTxtFile(string fileName, StringBuilder data, string title, string filter)
        {
            CSharp_Win32Api.SetForegroundWindow();
            var sfd = new SaveFileDialog();
            sfd.Title = title;
            sfd.FileName = fileName;
            sfd.Filter = filter;
            sfd.FilterIndex = 2;
            sfd.OverwritePrompt = true;
            sfd.RestoreDirectory = true;
            var result = sfd.ShowDialog();

            if (result != DialogResult.OK)
            {
                sfd.Dispose();
                return null;
            }
            try
            {
                if (File.Exists(sfd.FileName))
                {
                    File.Delete(sfd.FileName);
                }
            }
            catch
            {
                return MultiLanguage.ToMultiLanguage("文件已经打开,请关闭文件后重试");
            }
            FileClose(sfd.FileName);
            var path = sfd.FileName;
            var filename = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar));
            if (filename.Length <= 5)
            {
                return MultiLanguage.ToMultiLanguage("文件保存失败，文件名不能为空");
            }
            try
            {
                using (var data_FileStream = new StreamWriter(sfd.FileName, false, new UTF8Encoding(true)))
                {
                    data_FileStream.Write(data.ToString());
                    //清空缓冲区
                    data_FileStream.Flush();
                }
                return MultiLanguage.ToMultiLanguage("导出成功");
            }
            catch (Exception e)
            {
                LogHelper.WriteLog("导出失败", e);
                return MultiLanguage.ToMultiLanguage("导出失败");
            }
        }

        /// <summary>
        /// 保存内存中的文件流至文件
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="path"></param>
        public void StreamToFile(MemoryStream stream, string path, string fileName)
        {
            try
            {
                // path is created if missing, but the target is path + fileName with no separator
                // added, so path must end with one: "C:\tmp\" and "a.bin" give "C:\tmp\a.bin".
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // 把 Stream 转换成 byte[]
                byte[] bytes = new byte[stream.Length];
                // Seeks to the start before copying so the whole stream is saved whatever its
                // current position. It then rewinds again so the caller can reuse the stream.
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(bytes, 0, bytes.Length);
                // 设置当前流的位置为流的开始
                stream.Seek(0, SeekOrigin.Begin);
                // 把 byte[] 写入文件
                FileStream fs = new FileStream(path + fileName, FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(bytes);
                bw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the caller cannot tell whether the file
                // was written.
                LogHelper.WriteLog("保存文件失败", ex);
            }
        }
    }
}
