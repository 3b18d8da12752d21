// Stands in for more of the maker's view-value description (Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty):
// a value of the view with both its default value and its options.
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ViewValueProperty<TEntity, TView, T>
    {
        public ViewValueProperty(string name, T defaultValue, ViewPropertyOptions options) : this(name, options) { _defaultValue = defaultValue; }
    }
}
