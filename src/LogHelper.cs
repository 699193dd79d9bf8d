/*
 * Writes info and error messages through two log4net loggers named InfoLog and ErrorLog. The
 * static logHelper field builds one instance during type initialization, and its constructor loads
 * the log4net configuration from an embedded resource. The static methods read the logger fields,
 * so this setup runs before the first message is logged.
 */
using log4net;
using System;
using System.Reflection;


namespace SolneZa
{
    public enum LogType
    {
        InfoLog,
        WarnLog,
        ErrorLog,
        FatalLog
    }

    /// <summary>
    /// 日志
    /// </summary>
    public class LogHelper
    {
        private static readonly log4net.ILog _infoLog = log4net.LogManager.GetLogger("InfoLog");
        private static readonly log4net.ILog _errorLog = log4net.LogManager.GetLogger("ErrorLog");

        /// <summary>
        /// 静态实例
        /// </summary>
        public static LogHelper logHelper = new LogHelper();

        /** 构造函数  */
        public LogHelper()
        {
            // Three GetDirectoryName calls climb two folders above the assembly's own folder: for
            // C:\app\bin\Debug\SolneZa.dll the property becomes C:\app. The property is set before
            // Configure so the configuration can refer to it when it loads.
            log4net.GlobalContext.Properties["LogFileName"] = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)));
            var rssName = Assembly.GetExecutingAssembly().GetName().Name + ".log4net.Log4Net.config";
            System.IO.Stream rss = Assembly.GetExecutingAssembly().GetManifestResourceStream(rssName);
            log4net.Config.XmlConfigurator.Configure(rss);
        }

        /// <summary>
        /// Info
        /// </summary>
        /// <param name="msg">msg</param>
        public static void Info(string msg)
        {
            if (_infoLog.IsInfoEnabled)
            {
                _infoLog.Info(msg);
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        /// <param name="ex">Error</param>
        public static void Error(Exception ex)
        {
            if (_errorLog.IsErrorEnabled)
                _errorLog.Error(ex.Message, ex);
        }

        /// <summary>
        /// Error
        /// </summary>
        /// <param name="msg">msg</param>
        /// <param name="ex">Error</param>
        public static void Error(string msg, Exception ex = null)
        {
            if (_errorLog.IsErrorEnabled)
            {
                if (ex == null)
                {
                    _errorLog.Error(msg);
                }
                else
                {
                    // GException.GetException rewraps the exception. The logged exception is
                    // therefore new, has no stack trace of its own, and holds ex or ex's inner
                    // exception as its InnerException.
                    _errorLog.Error(msg, GException.GetException(ex));
                }
            }
        }
    }
}
