/*
 * Logging front end over log4net with three named loggers, reached through a lazily created
 * singleton. Each write first checks whether that level is enabled.
 */
using log4net;
using Newtonsoft.Json;
using System;

namespace ObriRa.Common
{
    public class LogHelper
    {
        public static readonly ILog loginfo = LogManager.GetLogger("LogInfo");
        public static readonly ILog logerror = LogManager.GetLogger("LogError");
        public static readonly ILog logdebug = LogManager.GetLogger("LogDebug");

        private static readonly Lazy<LogHelper> _instance = new Lazy<LogHelper>(() => { return new LogHelper(); });
        public static LogHelper Instance { get { return _instance.Value; } }

        private LogHelper()
        {
            // Configuration loads on first use of Instance, from the program's folder; the static
            // loggers exist before that.
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
        }

        public void WriteInfoLog(string info)
        {
            if (loginfo.IsInfoEnabled)
            {
                loginfo.Info(info);
            }
        }

        public void WriteInfoLog<T>(string info, T jsonObject)
        {
            if (loginfo.IsInfoEnabled)
            {
                // The JSON is appended directly after the text with no separator, and it is
                // serialized only when info logging is enabled.
                loginfo.Info(info + JsonConvert.SerializeObject(jsonObject));
            }
        }

        public void WriteErrorLog(string info, Exception ex)
        {
            if (logerror.IsErrorEnabled)
            {
                // The exception goes to log4net as its own argument, so its stack trace is
                // recorded along with the message.
                logerror.Error(info, ex);
            }
        }
        public void WriteDebugLog(string debugInfo)
        {
            if (logdebug.IsDebugEnabled)
            {
                logdebug.Debug(debugInfo);
            }
        }
    }
}
