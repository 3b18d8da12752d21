// Stands in for the maker's view layer (the PropertyInformation attribute a module puts on its command properties):
// the title, description, category, display format and placeholder that the screen's command bar and help show for the property.
using System;

namespace Lanlavik.Windows.Data
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed partial class PropertyInformationAttribute : Attribute
    {
        public string CategoryId { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsRequired { get; set; }
        public string DisplayFormatString { get; set; }
        public string Placeholder { get; set; }
    }
}
