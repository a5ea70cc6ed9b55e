/*
 * Configuration element for a rule manager provider whose type is any class named in the file;
 * attributes the element does not declare are collected as name/value pairs instead of causing a
 * read error. The work is delegated to a CustomProviderDataHelper. The ConfigurationElement
 * overrides forward to it, and it reaches the base implementations through the explicit interface
 * members, which keeps calls from looping back into the overrides. Through the Assembler
 * attribute, CustomProviderAssembler builds the named IRuleManager type from this element.
 */
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Quavovik.Basic.Opration.Configuration
{
    [Assembler(typeof(CustomProviderAssembler<IRuleManager, BasicOPProviderData, CustomRuleManagerProviderData>))]
    public class CustomRuleManagerProviderData : BasicOPProviderData,
                                                   IHelperAssistedCustomConfigurationData<CustomRuleManagerProviderData>
    {
        /// <summary>
        /// This must be set before any property access, since Properties returns the helper's
        /// collection.
        /// </summary>
        readonly CustomProviderDataHelper<CustomRuleManagerProviderData> helper;


        public CustomRuleManagerProviderData()
        {
            this.helper = new CustomProviderDataHelper<CustomRuleManagerProviderData>(this);
        }


        /// <summary>
        /// Name and Type are assigned after the helper exists, instead of through base(name, type),
        /// because base construction would reach Properties while helper is still null.
        /// </summary>
        public CustomRuleManagerProviderData(string name, System.Type type)
        {
            this.helper = new CustomProviderDataHelper<CustomRuleManagerProviderData>(this);
            this.Name = name;
            this.Type = type;
        }


        public void SetAttributeValue(string key, string value)
        {
            this.helper.HandleSetAttributeValue(key, value);
        }


        /// <summary>
        /// These are the undeclared attributes taken from the file, keyed by attribute name.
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
        /// The helper's result decides whether the configuration system accepts an undeclared
        /// attribute; false would make it raise an error.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            return this.helper.HandleOnDeserializeUnrecognizedAttribute(name, value);
        }

        CustomProviderDataHelper<CustomRuleManagerProviderData> IHelperAssistedCustomConfigurationData<CustomRuleManagerProviderData>.Helper
        {
            get { return this.helper; }
        }


        /// <summary>
        /// Explicit implementations keep these base accessors off the public surface while still
        /// letting the helper call them.
        /// </summary>
        object IHelperAssistedCustomConfigurationData<CustomRuleManagerProviderData>.BaseGetPropertyValue(
            System.Configuration.ConfigurationProperty property)
        {
            return this[property];
        }


        void IHelperAssistedCustomConfigurationData<CustomRuleManagerProviderData>.BaseSetPropertyValue(
            System.Configuration.ConfigurationProperty property, object value)
        {
            this[property] = value;
        }


        void IHelperAssistedCustomConfigurationData<CustomRuleManagerProviderData>.BaseUnmerge(
            System.Configuration.ConfigurationElement sourceElement, System.Configuration.ConfigurationElement parentElement,
            System.Configuration.ConfigurationSaveMode saveMode)
        {
            base.Unmerge(sourceElement, parentElement, saveMode);
        }


        void IHelperAssistedCustomConfigurationData<CustomRuleManagerProviderData>.BaseReset(
            System.Configuration.ConfigurationElement parentElement)
        {
            base.Reset(parentElement);
        }


        bool IHelperAssistedCustomConfigurationData<CustomRuleManagerProviderData>.BaseIsModified()
        {
            return base.IsModified();
        }
    }
}
