// Stand-in for the maker's framework (Lanlavik.Configuration, Lanlavik.Progiciel.Configuration):
// settings sections whose [SettingValue] properties are read and saved through a settings
// provider (a settings file, or the command line), and the providers themselves.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Lanlavik.Configuration
{
    /// <summary>Marks a property of a section as a stored setting.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public partial class SettingValueAttribute : Attribute
    {
    }

    /// <summary>
    /// A group of settings (the class's SettingsGroupName), each [SettingValue] property being one
    /// setting, read through the property's or the class's SettingsProvider.
    /// </summary>
    public abstract partial class ParameterSectionBase : SettingsBase
    {
        private static readonly Dictionary<Type, SettingsProvider> Providers = new Dictionary<Type, SettingsProvider>();

        protected ParameterSectionBase()
            : this(null)
        {
        }

        protected ParameterSectionBase(ParameterSectionBase owner)
        {
            Owner = owner;
            var type = GetType();
            var group = (SettingsGroupNameAttribute)Attribute.GetCustomAttribute(type, typeof(SettingsGroupNameAttribute));
            var context = new SettingsContext();
            context["GroupName"] = group != null ? group.GroupName : type.FullName;
            var properties = new SettingsPropertyCollection();
            var providers = new SettingsProviderCollection();
            foreach (var info in type.GetProperties().Where(p => p.IsDefined(typeof(SettingValueAttribute), true)))
            {
                var provider = ProviderFor(info) ?? ProviderFor(type);
                if (provider == null)
                {
                    throw new ConfigurationErrorsException(type.Name + "." + info.Name + " has no SettingsProvider.");
                }
                var defaultValue = (DefaultSettingValueAttribute)Attribute.GetCustomAttribute(info, typeof(DefaultSettingValueAttribute));
                properties.Add(new SettingsProperty(info.Name, info.PropertyType, provider, false,
                    defaultValue != null ? defaultValue.Value : null, SettingsSerializeAs.String, new SettingsAttributeDictionary(), false, false));
                if (providers[provider.Name] == null)
                {
                    providers.Add(provider);
                }
            }
            Initialize(context, properties, providers);
        }

        public ParameterSectionBase Owner { get; private set; }

        /// <summary>A setting's value; a null or a value of the setting's type (nullable types too).</summary>
        public override object this[string propertyName]
        {
            get { return base[propertyName]; }
            set
            {
                lock (this)
                {
                    var loaded = base[propertyName];
                    PropertyValues[propertyName].PropertyValue = value;
                }
            }
        }

        private static SettingsProvider ProviderFor(MemberInfo member)
        {
            var attribute = (SettingsProviderAttribute)Attribute.GetCustomAttribute(member, typeof(SettingsProviderAttribute));
            if (attribute == null)
            {
                return null;
            }
            var providerType = Type.GetType(attribute.ProviderTypeName, true);
            lock (Providers)
            {
                SettingsProvider provider;
                if (!Providers.TryGetValue(providerType, out provider))
                {
                    provider = (SettingsProvider)Activator.CreateInstance(providerType);
                    provider.Initialize(providerType.FullName, new NameValueCollection());
                    Providers.Add(providerType, provider);
                }
                return provider;
            }
        }
    }

    /// <summary>What a setting is: name, type and default value.</summary>
    public partial class ParameterPropertyInfo
    {
        public ParameterPropertyInfo(SettingsProperty property)
        {
            Requires.NotNull(property, "property");
            Name = property.Name;
            PropertyType = property.PropertyType;
            DefaultValue = property.DefaultValue;
        }

        public string Name { get; private set; }
        public Type PropertyType { get; private set; }
        public object DefaultValue { get; private set; }
    }

    public abstract partial class ParameterProviderBase : SettingsProvider
    {
        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(string.IsNullOrEmpty(name) ? GetType().FullName : name, config);
        }

        public virtual SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            return GetPropertyValues(context, new SettingsPropertyCollection { property })[property.Name];
        }

        public virtual void Reset(SettingsContext context)
        {
        }

        public virtual void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
        }

        protected static string GroupOf(SettingsContext context)
        {
            return context == null ? null : context["GroupName"] as string;
        }
    }

    /// <summary>
    /// Keeps the settings in an XML file, one element per group holding one element per setting;
    /// a setting not in the file takes its default value.
    /// </summary>
    public partial class ParameterConfigFileProvider : ParameterProviderBase
    {
        public ParameterConfigFileProvider(string filePath, bool createIfMissing)
        {
            FilePath = filePath;
            CreateIfMissing = createIfMissing;
        }

        public string FilePath { get; private set; }

        /// <summary>Whether saving creates the file's folder when it does not exist.</summary>
        public bool CreateIfMissing { get; private set; }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var group = Group(Load(), GroupOf(context), false);
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                var stored = group == null ? null : group.Elements("setting").FirstOrDefault(s => (string)s.Attribute("name") == property.Name);
                if (stored != null)
                {
                    value.SerializedValue = stored.Value;
                }
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            lock (this)
            {
                var document = Load();
                var group = Group(document, GroupOf(context), true);
                foreach (SettingsPropertyValue value in collection)
                {
                    if (!value.IsDirty)
                    {
                        continue;
                    }
                    group.Elements("setting").Where(s => (string)s.Attribute("name") == value.Name).Remove();
                    if (value.PropertyValue != null)
                    {
                        group.Add(new XElement("setting", new XAttribute("name", value.Name), value.SerializedValue as string));
                    }
                    value.IsDirty = false;
                }
                var folder = Path.GetDirectoryName(FilePath);
                if (CreateIfMissing && !string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                document.Save(FilePath);
            }
        }

        public override void Reset(SettingsContext context)
        {
            lock (this)
            {
                var document = Load();
                var group = Group(document, GroupOf(context), false);
                if (group != null)
                {
                    group.Remove();
                    document.Save(FilePath);
                }
            }
        }

        private XDocument Load()
        {
            return File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("settings"));
        }

        private static XElement Group(XDocument document, string name, bool create)
        {
            var group = document.Root.Elements("group").FirstOrDefault(g => (string)g.Attribute("name") == name);
            if (group == null && create)
            {
                group = new XElement("group", new XAttribute("name", name));
                document.Root.Add(group);
            }
            return group;
        }
    }

    /// <summary>
    /// Reads the settings from the program's command line, each given as /Name=value; the values
    /// set by the program are kept for the run only.
    /// </summary>
    public partial class CommandLineProvider : ParameterProviderBase
    {
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                var given = Lanlavik.Progiciel.Windows.Configuration.CommandLineHelper.GetValueFlag(property.Name, null);
                if (given != null)
                {
                    value.SerializedValue = given;
                }
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
        }
    }
}

namespace Lanlavik.Progiciel.Windows.Configuration
{
    /// <summary>The program's command line: arguments written /NAME=value (names in any case).</summary>
    public static partial class CommandLineHelper
    {
        private static string[] _arguments;

        /// <summary>The arguments, by default those the program was started with.</summary>
        public static string[] Arguments
        {
            get { return _arguments ?? Environment.GetCommandLineArgs().Skip(1).ToArray(); }
            set { _arguments = value; }
        }

        public static string GetValueFlag(string flag, string defaultValue)
        {
            var prefix = "/" + flag + "=";
            var argument = Arguments.LastOrDefault(a => a != null && a.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            return argument == null ? defaultValue : argument.Substring(prefix.Length);
        }
    }
}

namespace Lanlavik.Progiciel.Configuration
{
    /// <summary>Where the program keeps its settings files.</summary>
    public static partial class ComputerInformations
    {
        private static string _allUsersComputerApplicationDirectoryPath;

        /// <summary>
        /// The settings folder shared by every user of the computer: the application setting
        /// AllUsersComputerApplicationDirectoryPath, or Lanlavik\GC in the common application data.
        /// </summary>
        public static string AllUsersComputerApplicationDirectoryPath
        {
            get
            {
                return _allUsersComputerApplicationDirectoryPath
                    ?? ConfigurationManager.AppSettings["AllUsersComputerApplicationDirectoryPath"]
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanlavik", "GC");
            }
            set { _allUsersComputerApplicationDirectoryPath = value; }
        }

        /// <summary>The settings folder of the current user, under the user's application data.</summary>
        public static string UserApplicationDirectoryPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lanlavik", "GC"); }
        }
    }

    /// <summary>The settings of this computer, shared by its users.</summary>
    public partial class ComputerApplicationProvider : Lanlavik.Configuration.ParameterConfigFileProvider
    {
        public ComputerApplicationProvider()
            : base(Path.Combine(ComputerInformations.AllUsersComputerApplicationDirectoryPath, "Application.Computer.config"), true)
        {
        }
    }

    /// <summary>The display settings of the current user.</summary>
    public partial class ApplicationIHMProvider : Lanlavik.Configuration.ParameterConfigFileProvider
    {
        public ApplicationIHMProvider()
            : base(Path.Combine(ComputerInformations.UserApplicationDirectoryPath, "Application.IHM.config"), true)
        {
        }
    }
}
