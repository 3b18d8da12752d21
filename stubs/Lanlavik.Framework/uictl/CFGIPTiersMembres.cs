// Stand-in for the maker's framework (Lanlavik.Windows.Data.PropertyDescription): the documentation
// dependency of the GC screens' views (the CFGIP address, contact-details and person members they read
// stand in tiers/CFGIPTiersEntites.cs).
using System;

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
