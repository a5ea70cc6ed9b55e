// Stand-in for the Enterprise Library Common block: configuration sources, name/type configuration
// elements, custom provider data, and the attribute-driven factories. Written from this project's
// callers; only the members they use.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public interface IConfigurationSource
    {
        ConfigurationSection GetSection(string sectionName);
    }

    /// <summary>
    /// Gives the configuration source that reads the application's configuration file.
    /// </summary>
    public static class ConfigurationSourceFactory
    {
        /// <summary>
        /// Always gives a source over the application's configuration file, whereas the library's
        /// factory first looks for an enterpriseLibrary.ConfigurationSource section and may give a
        /// different source.
        /// </summary>
        public static IConfigurationSource Create()
        {
            return new SystemConfigurationSource();
        }

        private class SystemConfigurationSource : IConfigurationSource
        {
            public ConfigurationSection GetSection(string sectionName)
            {
                return ConfigurationManager.GetSection(sectionName) as ConfigurationSection;
            }
        }
    }

    public class SerializableConfigurationSection : ConfigurationSection
    {
    }

    /// <summary>
    /// Names the configuration element type that describes the class it is put on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }

    /// <summary>
    /// An element with a name and the type it stands for.
    /// </summary>
    public class NameTypeConfigurationElement : ConfigurationElement
    {
        internal const string NameProperty = "name";
        internal const string TypeProperty = "type";

        public NameTypeConfigurationElement()
        {
        }

        public NameTypeConfigurationElement(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        [ConfigurationProperty(NameProperty, IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this[NameProperty]; }
            set { this[NameProperty] = value; }
        }

        [ConfigurationProperty(TypeProperty, IsRequired = true)]
        public string TypeName
        {
            get { return (string)this[TypeProperty]; }
            set { this[TypeProperty] = value; }
        }

        public Type Type
        {
            get { return Type.GetType(TypeName, true); }
            set { TypeName = value.AssemblyQualifiedName; }
        }

        internal void Deserialize(XmlReader reader)
        {
            DeserializeElement(reader, false);
        }
    }

    /// <summary>
    /// Each &lt;add name=".." type=".."/&gt; becomes an element of the configuration type that the
    /// named type's ConfigurationElementType attribute gives.
    /// </summary>
    public class NameTypeConfigurationElementCollection<T> : ConfigurationElementCollection
        where T : NameTypeConfigurationElement, new()
    {
        public T Get(string name)
        {
            return (T)BaseGet(name);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            if (elementName != "add")
                return base.OnDeserializeUnrecognizedElement(elementName, reader);

            Type type = Type.GetType(reader.GetAttribute(NameTypeConfigurationElement.TypeProperty), true);
            ConfigurationElementTypeAttribute attribute = (ConfigurationElementTypeAttribute)
                Attribute.GetCustomAttribute(type, typeof(ConfigurationElementTypeAttribute));
            T element = attribute == null ? new T() : (T)Activator.CreateInstance(attribute.ConfigurationType);
            element.Deserialize(reader);
            BaseAdd(element);
            return true;
        }
    }

    public class NamedElementCollection<T> : Collection<T>
    {
    }

    /// <summary>
    /// A configuration element that keeps the attributes it does not declare, through a
    /// CustomProviderDataHelper.
    /// </summary>
    public interface IHelperAssistedCustomConfigurationData<T>
        where T : NameTypeConfigurationElement, IHelperAssistedCustomConfigurationData<T>
    {
        CustomProviderDataHelper<T> Helper { get; }
        object BaseGetPropertyValue(ConfigurationProperty property);
        void BaseSetPropertyValue(ConfigurationProperty property, object value);
        void BaseUnmerge(ConfigurationElement sourceElement, ConfigurationElement parentElement, ConfigurationSaveMode saveMode);
        void BaseReset(ConfigurationElement parentElement);
        bool BaseIsModified();
    }

    public class CustomProviderDataHelper<T>
        where T : NameTypeConfigurationElement, IHelperAssistedCustomConfigurationData<T>
    {
        private readonly T element;
        private readonly ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection();
        private NameValueCollection attributes = new NameValueCollection();
        private bool modified;

        public CustomProviderDataHelper(T element)
        {
            this.element = element;
            properties.Add(new ConfigurationProperty(NameTypeConfigurationElement.NameProperty, typeof(string), null,
                ConfigurationPropertyOptions.IsKey | ConfigurationPropertyOptions.IsRequired));
            properties.Add(new ConfigurationProperty(NameTypeConfigurationElement.TypeProperty, typeof(string), null,
                ConfigurationPropertyOptions.IsRequired));
        }

        public NameValueCollection Attributes
        {
            get { return attributes; }
        }

        public ConfigurationPropertyCollection Properties
        {
            get { return properties; }
        }

        public void HandleSetAttributeValue(string key, string value)
        {
            attributes[key] = value;
            modified = true;
        }

        public bool HandleOnDeserializeUnrecognizedAttribute(string name, string value)
        {
            attributes[name] = value;
            return true;
        }

        public bool HandleIsModified()
        {
            return modified || element.BaseIsModified();
        }

        public void HandleReset(ConfigurationElement parentElement)
        {
            element.BaseReset(parentElement);
            T parent = parentElement as T;
            attributes = parent == null ? new NameValueCollection() : new NameValueCollection(parent.Helper.Attributes);
        }

        public void HandleUnmerge(ConfigurationElement sourceElement, ConfigurationElement parentElement,
                                  ConfigurationSaveMode saveMode)
        {
            element.BaseUnmerge(sourceElement, parentElement, saveMode);
            T source = sourceElement as T;
            if (source != null)
                attributes = new NameValueCollection(source.Helper.Attributes);
        }
    }

    /// <summary>
    /// Creates T from configuration: the ConfigurationNameMapper on T maps the name (null to the
    /// default), the CustomFactory on T builds the object.
    /// </summary>
    public class NameTypeFactoryBase<T>
    {
        private readonly IConfigurationSource configurationSource;

        protected NameTypeFactoryBase()
            : this(ConfigurationSourceFactory.Create())
        {
        }

        protected NameTypeFactoryBase(IConfigurationSource configurationSource)
        {
            this.configurationSource = configurationSource;
        }

        public T CreateDefault()
        {
            return Create(null);
        }

        public T Create(string name)
        {
            // The name mapper turns a null name into the default name before the factory is looked
            // up, which is how CreateDefault reaches the default provider.
            ConfigurationNameMapperAttribute mapper = (ConfigurationNameMapperAttribute)
                Attribute.GetCustomAttribute(typeof(T), typeof(ConfigurationNameMapperAttribute));
            if (mapper != null)
                name = ((IConfigurationNameMapper)Activator.CreateInstance(mapper.NameMappingObjectType, true))
                    .MapName(name, configurationSource);
            CustomFactoryAttribute factory = (CustomFactoryAttribute)
                Attribute.GetCustomAttribute(typeof(T), typeof(CustomFactoryAttribute));
            // Calls the custom factory directly with a null builder context and a new reflection
            // cache, whereas the library builds the object through ObjectBuilder with a real
            // context.
            return (T)((ICustomFactory)Activator.CreateInstance(factory.FactoryType))
                .CreateObject(null, name, configurationSource, new ConfigurationReflectionCache());
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder
{
    using Microsoft.Practices.ObjectBuilder;

    public class ConfigurationReflectionCache
    {
    }

    public interface IAssembler<TObject, TConfiguration>
    {
        TObject Assemble(IBuilderContext context, TConfiguration objectConfiguration,
                         IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache);
    }

    public interface IConfigurationNameMapper
    {
        string MapName(string name, IConfigurationSource configSource);
    }

    public interface ICustomFactory
    {
        object CreateObject(IBuilderContext context, string name, IConfigurationSource configurationSource,
                            ConfigurationReflectionCache reflectionCache);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AssemblerAttribute : Attribute
    {
        public AssemblerAttribute(Type assemblerType)
        {
            AssemblerType = assemblerType;
        }

        public Type AssemblerType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class CustomFactoryAttribute : Attribute
    {
        public CustomFactoryAttribute(Type factoryType)
        {
            FactoryType = factoryType;
        }

        public Type FactoryType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class ConfigurationNameMapperAttribute : Attribute
    {
        public ConfigurationNameMapperAttribute(Type nameMappingObjectType)
        {
            NameMappingObjectType = nameMappingObjectType;
        }

        public Type NameMappingObjectType { get; private set; }
    }

    /// <summary>
    /// Takes the element from GetConfiguration and hands it to the assembler that the Assembler
    /// attribute on the element's own type names.
    /// </summary>
    public abstract class AssemblerBasedCustomFactory<TObject, TConfiguration> : ICustomFactory
        where TConfiguration : class
    {
        protected abstract TConfiguration GetConfiguration(string name, IConfigurationSource configurationSource);

        public TObject Create(IBuilderContext context, string name, IConfigurationSource configurationSource,
                              ConfigurationReflectionCache reflectionCache)
        {
            TConfiguration objectConfiguration = GetConfiguration(name, configurationSource);
            AssemblerAttribute attribute = (AssemblerAttribute)
                Attribute.GetCustomAttribute(objectConfiguration.GetType(), typeof(AssemblerAttribute));
            IAssembler<TObject, TConfiguration> assembler =
                (IAssembler<TObject, TConfiguration>)Activator.CreateInstance(attribute.AssemblerType);
            return assembler.Assemble(context, objectConfiguration, configurationSource, reflectionCache);
        }

        object ICustomFactory.CreateObject(IBuilderContext context, string name, IConfigurationSource configurationSource,
                                           ConfigurationReflectionCache reflectionCache)
        {
            return Create(context, name, configurationSource, reflectionCache);
        }
    }

    /// <summary>
    /// Creates the configured type through its NameValueCollection constructor, with the element's
    /// extra attributes.
    /// </summary>
    public class CustomProviderAssembler<TObject, TConfiguration, TCustomProviderData> : IAssembler<TObject, TConfiguration>
        where TConfiguration : NameTypeConfigurationElement
        where TCustomProviderData : NameTypeConfigurationElement, TConfiguration, IHelperAssistedCustomConfigurationData<TCustomProviderData>
    {
        public TObject Assemble(IBuilderContext context, TConfiguration objectConfiguration,
                                IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
        {
            TCustomProviderData data = (TCustomProviderData)objectConfiguration;
            return (TObject)Activator.CreateInstance(data.Type, new NameValueCollection(data.Helper.Attributes));
        }
    }
}

namespace Microsoft.Practices.ObjectBuilder
{
    public interface IBuilderContext
    {
    }
}
