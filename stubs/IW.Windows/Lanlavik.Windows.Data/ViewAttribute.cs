// Stands in for the maker's framework (Lanlavik.Windows.Data.ViewAttribute): marks a property of an entity view with its
// description (the expression that gives its label) and whether it is set once only.
using System;

namespace Lanlavik.Windows.Data
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ViewAttribute : Attribute
    {
        public string Description { get; set; }

        public bool WriteOnce { get; set; }
    }
}
