// Stands in for the maker's view-value property (Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty):
// the form that names the value a view reads until one is set (MillesimeView's code right, part 005).
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ViewValueProperty<TEntity, TView, T>
    {
        private readonly T _defaultValue;

        public ViewValueProperty(string name, T defaultValue) : this(name, ViewPropertyOptions.None) { _defaultValue = defaultValue; }
    }
}
