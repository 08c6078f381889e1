/*
 * Sends plain messages to the log4net logger "loginfo" at Info level and exception reports to
 * "logerror" at Error level, each only when that level is enabled.
 */
using System;
using log4net;

namespace LorvaTix.Tools
{
    public class LogHelper
    {
        private static readonly ILog loginfo = LogManager.GetLogger("loginfo");
        private static readonly ILog logerror = LogManager.GetLogger("logerror");

        public static void WriteLog(string info)
        {
            if (loginfo.IsInfoEnabled)
            {
                loginfo.Info(info);
            }
        }

        public static void WriteLog(string info, Exception ex)
        {
            if (logerror.IsErrorEnabled)
            {
                logerror.Error(info, ex);
            }
        }
    }
}
