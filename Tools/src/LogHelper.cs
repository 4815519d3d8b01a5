using System;
using log4net;

namespace Tools
{
    /// <summary>
    /// 日志帮助类（log4net）
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// Every method logs through the one logger named "LogHelper", so log4net configuration
        /// selects it by that name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("LogHelper");

        public static void Debug(string message)
        {
            log.Debug(message);
        }

        public static void Error(string message)
        {
            log.Error(message);
        }

        public static void Error(string message, Exception ex)
        {
            log.Error(message, ex);
        }

        public static void Error(Exception ex)
        {
            // The exception's message doubles as the log message.
            log.Error(ex.Message, ex);
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            log.ErrorFormat(format, args);
        }
    }
}
