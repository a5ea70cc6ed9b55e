using System;

namespace Quavovik.Basic.Opration
{     
    /// <summary>
    /// One log entry; marked Serializable.
    /// </summary>
    [Serializable]
    public class aspnet_LogInfo
    {
        public aspnet_LogInfo()
        { }

        public int LogID { get; set; }

        /// <summary>
        /// The kind of log, which GetLogs filters on.
        /// </summary>
        public int Type { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Stamped by the database when the log is written.
        /// </summary>
        public DateTime LogDate { get; set; }
    }
}
