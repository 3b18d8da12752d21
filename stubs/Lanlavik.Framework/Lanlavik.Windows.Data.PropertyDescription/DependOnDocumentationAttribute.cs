// Stand-in for the maker's framework: the documentation dependency attribute of view properties.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Stands in for the maker's DependOnDocumentationAttribute: marks a view property as depending on the
    /// properties that a documentation entry (a text naming them) describes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public partial class DependOnDocumentationAttribute : Attribute
    {
        public DependOnDocumentationAttribute(string documentation) { Documentation = documentation; }

        public string Documentation { get; private set; }
    }
}
// Stand-in for the maker's view-property documentation attribute (see below).
