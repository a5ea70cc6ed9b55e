using Quavovik.Basic.Opration;

namespace Quavovik.Basic.Opration
{
    /// <summary>
    /// Holds no data; Serializable allows it to be passed between processes.
    /// </summary>
    [System.Serializable]
    public class aspnet_AuthorizationRulesInfo
    {
        public aspnet_AuthorizationRulesInfo()
        {
        }
    }
}
