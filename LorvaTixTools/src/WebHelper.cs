using System.Diagnostics;

namespace LorvaTix.Tools {
    /// <summary>
    /// Web 辅助帮助类
    /// </summary>
    public class WebHelper {
        /// <summary>
        /// 调用系统自带浏览器打开目标页面
        /// </summary>
        /// <param name="str">网址</param>
        /// <returns></returns>
        public static bool OpenWeb(string str) {
            // Process.Start with a URL uses the shell's default handler. It can return null even
            // when the handler opened it, and it throws if nothing is associated.
            if (Process.Start(str) != null) {
                return true;
            }
            return false;
        }
    }
}
