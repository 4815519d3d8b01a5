/*
 * Writes text log lines to one file per day and removes log4net files that stay empty. Log's two
 * write methods pass through one static lock, ask GetLogFilePath for the file path and a
 * timestamp, append a single line and close the file. MinimalLockDeleteEmpty plugs into log4net's
 * minimal-lock file appender. Each time the file is released, it deletes the file if it holds
 * nothing but whitespace.
 */
namespace Tools
{
    using System;
    using System.IO;
    using System.Diagnostics;

    using log4net;

    /// <summary>
    /// 自定义日志类
    /// </summary>
    [Obsolete("类已经停用，请使用最新的LogHelper")]
    public class Log
    {
        /// <summary>
        /// Shared by WriteLog and Debug so that threads in this process don't interleave their
        /// appends; it does not coordinate separate processes.
        /// </summary>
        private static readonly object logLock = new object();
        /// <summary>
        /// 记录日志的方法
        /// </summary>
        /// <param name="type">日志类型</param>
        /// <param name="className">类名</param>
        /// <param name="content">日志内容</param>
        [Obsolete("方法已经停用，请使用最新的LogHelper")]
        public static void WriteLog(string type, string className, string content)
        {
            string time = "";//定义一个时间变量，用来获取当前写日志的具体时间
            lock (logLock)
            {
            // AppendText creates the file if it is missing. By this point GetLogFilePath has
            // created the directory and filled in time.
            StreamWriter sw = System.IO.File.AppendText(GetLogFilePath(out time));//创建日志目录

            string logContent = time + " " + type + " " + className + ": " + content;//写日志内容
            
            sw.WriteLine(logContent);//写分数线
            sw.Close();//关闭
            sw.Dispose();//释放
            }
        }

        /// <summary>
        /// 调试日志
        /// </summary>
        /// <param name="className">类名</param>
        /// <param name="content">日志内容</param>
        [Obsolete("方法已经停用，请使用最新的LogHelper")]
        public static void Debug(string className, string content)
        {
            string time = "";//定义一个时间变量，用来获取当前写日志的具体时间
            lock (logLock)
            {
            StreamWriter sw = System.IO.File.AppendText(GetLogFilePath(out time));//创建日志目录

            // Debug lines use a different layout from WriteLog: time, DEBUG, a full-width colon,
            // the class name, two spaces, then Content and the text.
            sw.WriteLine(time + " " + "DEBUG" + "：" + className + "  " + "Content：" + content);
            sw.Close();//关闭
            sw.Dispose();//释放
            }
        }

        /// <summary>
        /// 在当前项目的web和win下创建log文件夹，以便保存错误日志
        /// </summary>
        /// <param name="time">输入时间参数回去</param>
        /// <returns>返回可写的log文件的完整路径</returns>
        private static string GetLogFilePath(out string time)
        {
            string logDirectory = "";//创建Web程序的路径

            // Inside a web request the Logs folder sits under the application's physical path.
            // Otherwise it sits under the app domain path, or under the base directory when that
            // path is null.
            if (System.Web.HttpContext.Current != null)
            {
                logDirectory = System.Web.HttpContext.Current.Request.PhysicalApplicationPath + @"Logs";//获取Web程序下Logs目录
            }
            else
            {
                logDirectory = (System.Web.HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory) + @"\Logs";//Win下程序Log目录
            }

            if (!Directory.Exists(logDirectory))//是否存在
            {
                Directory.CreateDirectory(logDirectory);//创建log目录
            }

            time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");  //获取写日志的时间

            // The file is named after the current day in year-month-day form, so each calendar day
            // gets its own file, while time keeps millisecond precision for the line itself.
            string logFilename = logDirectory + "/" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"; //年月日来命名一个目录
            return logFilename;//返回可写的log日志目录
        }
    }

    /// <summary>
    /// 最小锁、允许多进程写入同一文件
    /// </summary>
    public class MinimalLockDeleteEmpty : log4net.Appender.FileAppender.MinimalLock
    {
        public override void ReleaseLock()
        {
            // The base release closes the stream first, so the file can be read and deleted below.
            base.ReleaseLock(); //关闭文件流   
            try
            {
                FileInfo file = new FileInfo(this.CurrentAppender.File);
                if (file.Exists)
                {
                    // A zero-length file skips the read and is deleted directly; a file holding
                    // only whitespace is deleted as well.
                    if (file.Length > 0)
                    {
                        using (StreamReader sr = file.OpenText())
                        {
                            string txt = sr.ReadToEnd();
                            if ((txt ?? "").Trim() != "")  //文本有内容、跳出
                            {
                                return;
                            }
                        }
                    }
                    file.Delete();
                }
            }
            catch { }
        }
    }
}
