/*
 * Wraps a log4net ILog and sets up log4net from an XML config file. The static InitializeLogger
 * scans the config text for the File parameter, stores either that file's existing directory or
 * the given fallback folder in the thread context property "LogFilePath", and only then applies
 * the config. Instances get a named logger through the constructor or CreateLogObject and forward
 * Debug calls when debug level is enabled.
 */
using log4net;
using log4net.Config;
using log4net.Repository;
using System;
using System.IO;
using System.Text;

namespace ZendaVik.Log
{
    public class LogHelper
    {
        public ILog Logger { get; set; }

        /// <summary>
        /// 初始化LOG对象
        /// </summary>
        /// <param name="logFileFolderPath">LOG保存文件夹名称</param>
        /// <param name="configFileFullName">LOG配置文件全称</param>
        public static void InitializeLogger(string logFileFolderPath,string configFileFullName)
        {
            var logFilePath = GetLogFilePath(configFileFullName);
            // For a value like C:\logs\app.log this yields C:\logs; an empty value gives null,
            // which Directory.Exists treats as missing, so the fallback folder is used.
            var logPath = string.IsNullOrEmpty(logFilePath) ? null : Path.GetDirectoryName(logFilePath);

            if (Directory.Exists(logPath))
            {
                // log4net ThreadContext properties apply to the calling thread only.
                log4net.ThreadContext.Properties["LogFilePath"] = logPath;
            }
            else
            {
                log4net.ThreadContext.Properties["LogFilePath"] = logFileFolderPath;
            }

            XmlConfigurator.Configure(new FileInfo(configFileFullName));
        }

        public LogHelper(string logerName)
        {
            Logger = LogManager.GetLogger(logerName);
        }

        /// <summary>
        /// 构造LOG对象
        /// </summary>
        /// <param name="logerName">构造一个指定名称的logger对象</param>
        public void CreateLogObject(string logerName)
        {
            Logger = LogManager.GetLogger(logerName);
        }

        /// <summary>
        /// Reads the config line by line and returns the first non-empty File value, or "" when
        /// none matches; File.OpenRead throws if the config file is absent.
        /// </summary>
        private static string GetLogFilePath(string LogConfigPath)
        {
            var pattern = "<param name=\"File\" type=\"log4net.Util.PatternString\" value=\"";
            var tail = "\" />";
            var path = "";

            using (var fileStream = File.OpenRead(LogConfigPath))
            {
                using (var reader = new StreamReader(fileStream, Encoding.UTF8, true, 128))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var pos = line.IndexOf(pattern);
                        var pos2 = line.LastIndexOf(tail);
                        // The whole attribute text must sit on one line in exactly this form, or
                        // the line is skipped.
                        if (0 <= pos && 0 <= pos2)
                        {
                            pos = pos + pattern.Length;
                            // For value="logs\app.log" />, the text between the pattern's end and
                            // the last tail is logs\app.log.
                            path = line.Substring(pos, pos2 - pos);
                            if ("" != path)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="message">想要记录的对象</param>
        public void Debug(object message)
        {
            // Skips the call entirely when debug level is disabled.
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug(message);
            }
        }


        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="message">想要记录的对象</param>
        /// <param name="exception">异常</param>
        public void Debug(object message, System.Exception exception)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug(message, exception);
            }
        }
       
    }
}
