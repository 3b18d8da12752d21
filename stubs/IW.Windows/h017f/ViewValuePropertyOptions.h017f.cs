// Stands in for the maker's view-value property (Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty): the form
// that names both the value a view reads until one is set and the property's options.
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ViewValueProperty<TEntity, TView, T>
    {
        public ViewValueProperty(string name, T defaultValue, ViewPropertyOptions options) : this(name, options) { _defaultValue = defaultValue; }
    }
}
