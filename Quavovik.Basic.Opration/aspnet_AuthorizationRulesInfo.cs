using Quavovik.Basic.Opration;

namespace Quavovik.Basic.Opration
{
    /// <summary>
    /// One stored rule; Serializable allows it to be passed between processes.
    /// </summary>
    [System.Serializable]
    public class aspnet_AuthorizationRulesInfo
    {
        public aspnet_AuthorizationRulesInfo()
        {
        }

        public int RuleID { get; set; }

        public string RuleName { get; set; }

        public string Expression { get; set; }

        public string Describe { get; set; }
    }
}
