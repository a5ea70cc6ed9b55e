using System;

namespace Quavovik.Basic.Opration
{     
    /// <summary>
    /// Holds no data; marked Serializable.
    /// </summary>
    [Serializable]
    public class aspnet_LogInfo
    {
        public aspnet_LogInfo()
        { }
    }
}
