// Stands in for the maker's Lanlavik.Data.DependOnAttribute: names the properties whose change
// also changes the marked (computed) property, so a view raises a change for it too (set on the property or on its getter).
using System;

namespace Lanlavik.Data
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true)]
    public partial class DependOnAttribute : Attribute
    {
        public DependOnAttribute(params string[] propertyNames) { PropertyNames = propertyNames; }
        public string[] PropertyNames { get; private set; }
    }
}
