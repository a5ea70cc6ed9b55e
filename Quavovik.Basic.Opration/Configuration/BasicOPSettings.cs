/*
 * Defines the basicopConfiguration section that BasicOPConfigurationView reads: two lists of
 * provider elements, one for rule managers and one for logging, each paired with an attribute
 * naming its default entry. Values live in the base ConfigurationElement store, keyed by the
 * attribute names held in the private constants.
 */
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Quavovik.Basic.Opration.Configuration
{
    public class BasicOPSettings : SerializableConfigurationSection
    {
        /// <summary>
        /// The section must be registered under this name in the configuration file for GetSection
        /// to find it.
        /// </summary>
        public const string SectionName = "basicopConfiguration";

        private const string rulemanagerProvidersProperty = "rulemanagerProviders";
        /// <summary>
        /// The file attribute is defaultRuleManagerInstance even though the property is
        /// DefaultRuleManagerProviderName; changing either constant changes what the file must
        /// contain.
        /// </summary>
        private const string defaultRuleManagerProviderNameProperty = "defaultRuleManagerInstance";
        private const string loggingProvidersProperty = "loggingProviders";
        private const string defaultLoggingProviderNameProperty = "defaultLoggingInstance";

        public BasicOPSettings()
        { 
        }

        [ConfigurationProperty(defaultRuleManagerProviderNameProperty, IsRequired = false)]        
        public string DefaultRuleManagerProviderName
        {
            get { return (string) base[defaultRuleManagerProviderNameProperty]; }
            set { base[defaultRuleManagerProviderNameProperty] = value; }
        }

        /// <summary>
        /// There is no setter, so entries come from the file rather than from assignment here.
        /// </summary>
        [ConfigurationProperty(rulemanagerProvidersProperty, IsRequired = false)]        
        public NameTypeConfigurationElementCollection<BasicOPProviderData> RuleManagerProviders
        {
            get
            { return (NameTypeConfigurationElementCollection<BasicOPProviderData>)base[rulemanagerProvidersProperty]; }
        }

        [ConfigurationProperty(defaultLoggingProviderNameProperty, IsRequired = false)]
        public string DefaultLoggingProviderName
        {
            get { return (string)base[defaultLoggingProviderNameProperty]; }
            set { base[defaultLoggingProviderNameProperty] = value; }
        }

        [ConfigurationProperty(loggingProvidersProperty, IsRequired = false)]
        public NameTypeConfigurationElementCollection<BasicOPProviderData> LoggingProviders
        {
            get
            { return (NameTypeConfigurationElementCollection<BasicOPProviderData>)base[loggingProvidersProperty]; }
        }
    }
}
