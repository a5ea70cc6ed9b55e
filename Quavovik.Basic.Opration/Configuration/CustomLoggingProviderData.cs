/*
 * Configuration element for a logging provider of any custom type named in the file: attributes
 * the element does not declare are kept as name/value pairs instead of failing the read. A
 * CustomProviderDataHelper does that work. Each ConfigurationElement override forwards to it, and
 * the helper calls back through the explicit interface members to reach the base behavior without
 * re-entering those overrides. The Assembler attribute hands the element to
 * CustomProviderAssembler, which builds the named ILogging type from it.
 */
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Quavovik.Basic.Opration.Configuration
{
    [Assembler(typeof(CustomProviderAssembler<ILogging, BasicOPProviderData, CustomLoggingProviderData>))]
    public class CustomLoggingProviderData : BasicOPProviderData,
                                                   IHelperAssistedCustomConfigurationData<CustomLoggingProviderData>
    {
        /// <summary>
        /// Each constructor creates this before anything else, because the Properties override
        /// below reads it.
        /// </summary>
        readonly CustomProviderDataHelper<CustomLoggingProviderData> helper;


        public CustomLoggingProviderData()
        {
            this.helper = new CustomProviderDataHelper<CustomLoggingProviderData>(this);
        }


        /// <summary>
        /// This constructor does not chain to base(name, type). The base constructor would set Name
        /// and Type before helper exists, and those setters go through Properties, which needs the
        /// helper.
        /// </summary>
        public CustomLoggingProviderData(string name, System.Type type)
        {
            this.helper = new CustomProviderDataHelper<CustomLoggingProviderData>(this);
            this.Name = name;
            this.Type = type;
        }


        public void SetAttributeValue(string key, string value)
        {
            this.helper.HandleSetAttributeValue(key, value);
        }


        /// <summary>
        /// Holds the extra attributes read from the file, keyed by attribute name.
        /// </summary>
        public NameValueCollection Attributes
        {
            get { return this.helper.Attributes; }
        }


        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get { return this.helper.Properties; }
        }


        protected override void Unmerge(System.Configuration.ConfigurationElement sourceElement,
                                        System.Configuration.ConfigurationElement parentElement,
                                        System.Configuration.ConfigurationSaveMode saveMode)
        {
            this.helper.HandleUnmerge(sourceElement, parentElement, saveMode);
        }


        protected override void Reset(System.Configuration.ConfigurationElement parentElement)
        {
            this.helper.HandleReset(parentElement);
        }


        protected override bool IsModified()
        {
            return this.helper.HandleIsModified();
        }


        /// <summary>
        /// Returning the helper's answer lets it accept and store an attribute the element does not
        /// declare; a false result makes the configuration system reject the attribute.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            return this.helper.HandleOnDeserializeUnrecognizedAttribute(name, value);
        }

        CustomProviderDataHelper<CustomLoggingProviderData> IHelperAssistedCustomConfigurationData<CustomLoggingProviderData>.Helper
        {
            get { return this.helper; }
        }


        /// <summary>
        /// These explicit members expose the protected base indexer and overrides to the helper
        /// alone.
        /// </summary>
        object IHelperAssistedCustomConfigurationData<CustomLoggingProviderData>.BaseGetPropertyValue(
            System.Configuration.ConfigurationProperty property)
        {
            return this[property];
        }


        void IHelperAssistedCustomConfigurationData<CustomLoggingProviderData>.BaseSetPropertyValue(
            System.Configuration.ConfigurationProperty property, object value)
        {
            this[property] = value;
        }


        void IHelperAssistedCustomConfigurationData<CustomLoggingProviderData>.BaseUnmerge(
            System.Configuration.ConfigurationElement sourceElement, System.Configuration.ConfigurationElement parentElement,
            System.Configuration.ConfigurationSaveMode saveMode)
        {
            base.Unmerge(sourceElement, parentElement, saveMode);
        }


        void IHelperAssistedCustomConfigurationData<CustomLoggingProviderData>.BaseReset(
            System.Configuration.ConfigurationElement parentElement)
        {
            base.Reset(parentElement);
        }


        bool IHelperAssistedCustomConfigurationData<CustomLoggingProviderData>.BaseIsModified()
        {
            return base.IsModified();
        }
    }
}
