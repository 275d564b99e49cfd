using System;
using System.IO;
using Quest.Tuning.SQLSvr.Business.Common;

namespace Quest.Tuning.Common.Business.DebugLog
{
    /// <summary>
    /// The log settings handed to the engine.
    /// </summary>
    public static class TBaseLogMessage
    {
        public static readonly string LogFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), TSQLSvrComm.GetApplicationNameForDisplay(false), "Log");
        public static readonly string LogFileName = TSQLSvrComm.GetApplicationNameForDisplay(false) + ".log";
        /// <summary>
        /// Bytes in one log file.
        /// </summary>
        public const int LogFileMaxSize = 10 * 1024 * 1024;
        /// <summary>
        /// Log files kept.
        /// </summary>
        public const int LogFileTotal = 10;
    }
}
