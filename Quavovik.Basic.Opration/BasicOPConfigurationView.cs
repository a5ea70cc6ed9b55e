/*
 * Reads the basicopConfiguration section from an Enterprise Library configuration source and
 * answers the two questions the provider factories ask: which name is the default, and which
 * configuration element belongs to a given name. The rule manager and logging halves run in
 * parallel over the same section, each with its own provider list and default attribute. Nothing
 * is cached, so each call fetches the section from the source again.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Quavovik.Basic.Opration.Configuration;
using Quavovik.Basic.Opration.Properties;

namespace Quavovik.Basic.Opration
{
    public class BasicOPConfigurationView
    {
        private IConfigurationSource configurationSource;

        public BasicOPConfigurationView(IConfigurationSource configurationSource)
        {
            // Failing here, at construction, keeps every later GetSection call from meeting a null
            // source.
            if (configurationSource == null) throw new ArgumentNullException("configurationSource");

            this.configurationSource = configurationSource;
        }

        #region RuleManager

        public BasicOPSettings GetRuleManagerSettings()
        {
            // The cast requires the section registered under SectionName to be a BasicOPSettings;
            // any other type throws InvalidCastException.
            return (BasicOPSettings)configurationSource.GetSection(BasicOPSettings.SectionName);
        }

        public string GetDefaultRuleManagerProviderName()
        {
            BasicOPSettings basicopSettings = GetRuleManagerSettings();
            return basicopSettings.DefaultRuleManagerProviderName;
        }

        public BasicOPProviderData GetRuleManagerProviderData(string rulemanagerProviderName)
        {
            BasicOPSettings basicopSettings = GetRuleManagerSettings();
            // A null from Get means no entry in rulemanagerProviders carries that name, and that
            // becomes a ConfigurationErrorsException instead of a null result.
            BasicOPProviderData providerData = basicopSettings.RuleManagerProviders.Get(rulemanagerProviderName);
            if (providerData == null)
            {
                throw new ConfigurationErrorsException(
                    string.Format(Resources.ExceptionRuleManagerProviderNotFound, rulemanagerProviderName));
            }
            return providerData;
        } 
        #endregion

        #region Logging

        public BasicOPSettings GetLoggingSettings()
        {
            return (BasicOPSettings)configurationSource.GetSection(BasicOPSettings.SectionName);
        }

        public string GetDefaultLoggingProviderName()
        {
            BasicOPSettings basicopSettings = GetLoggingSettings();
            return basicopSettings.DefaultLoggingProviderName;
        }

        public BasicOPProviderData GetLoggingProviderData(string loggingProviderName)
        {
            BasicOPSettings basicopSettings = GetLoggingSettings();
            // Only loggingProviders is searched, so a name defined only under rulemanagerProviders
            // fails here.
            BasicOPProviderData providerData = basicopSettings.LoggingProviders.Get(loggingProviderName);
            if (providerData == null)
            {
                throw new ConfigurationErrorsException(
                    string.Format(Resources.ExceptionLoggingProviderNotFound, loggingProviderName));
            }
            return providerData;
        } 
        #endregion
    }
}
