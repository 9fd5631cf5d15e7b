/*
 * Sends every logger's output at Debug level and above to one file at the given path, one line per
 * event with timestamp, upper-cased level and message, and deletes the old file at startup.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using System.Configuration;

namespace DevExpress.Garsator.ThemeDesigner.Core {
    public static class LogConfig {
        public static void InitializeNLog(string logPath) {
            var config = new LoggingConfiguration();
            var fileTarget = new FileTarget {
                FileName = logPath,
                Layout = @"${longdate} ${uppercase:${level}} ${message}",
                DeleteOldFileOnStartup = true
            };
            config.AddTarget("log", fileTarget);
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Debug, fileTarget));
            // Errors inside NLog are swallowed instead of thrown, so a failing log file cannot
            // break the caller.
            LogManager.ThrowExceptions = false;
            LogManager.Configuration = config;
            // Loggers created before this call would keep the old settings until reconfigured
            // here.
            LogManager.ReconfigExistingLoggers();
        }
    }
}
