// Stand-in for the maker's framework (Lanlavik.Data): the attributes that describe enums and
// their values for display, the names of the resource files that hold the descriptions
// (Lanlavik.Resources), and the key marker of entities.
using System;

namespace Lanlavik.Resources
{
    /// <summary>Names of the resource files that hold enum descriptions.</summary>
    public static partial class ResourcesSource
    {
        public const string Common = "Common";
        public const string Fichiers_AssemblyInfo = "Fichiers_AssemblyInfo";
        public const string Gamma = "Gamma";
        public const string GestionCom = "GestionCom";
        public const string Tool_GestionCom = "Tool_GestionCom";
        public const string User = "User";
    }
}

namespace Lanlavik.Data
{
    [AttributeUsage(AttributeTargets.Enum)]
    public partial class EnumDescriptionAttribute : Attribute
    {
        public EnumDescriptionAttribute() { }

        public EnumDescriptionAttribute(string resourceName)
        {
            this.resourceName = resourceName;
        }

        public string resourceName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public partial class EnumValueDescriptionAttribute : Attribute
    {
        public EnumValueDescriptionAttribute() { }

        public EnumValueDescriptionAttribute(string description)
        {
            this.description = description;
        }

        public EnumValueDescriptionAttribute(string description, string shortDescription)
        {
            this.description = description;
            this.shortDescription = shortDescription;
        }

        public EnumValueDescriptionAttribute(string description, int sortOrder)
        {
            this.description = description;
            this.sortOrder = sortOrder;
        }

        public EnumValueDescriptionAttribute(string description, string resourceName, string shortDescription)
        {
            this.description = description;
            this.resourceName = resourceName;
            this.shortDescription = shortDescription;
        }

        public string description { get; set; }
        public string shortDescription { get; set; }
        public string resourceName { get; set; }
        public int sortOrder { get; set; }
    }

    /// <summary>Marks the property that identifies an entity.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public partial class KeyAttribute : Attribute
    {
    }
}
