// Stands in for the maker's view value declared inside a view's entity scope (ViewBase<TEntity>.ViewValueProperty<TView, T>):
// the form with a default value and options (the wine/alcohol record's VCI flag).
namespace Lanlavik.Windows.Data.Internal
{
    using Lanlavik.Windows.Data.PropertyDescription;

    public abstract partial class ViewBase<TEntity>
    {
        public partial class ViewValueProperty<TView, T>
        {
            public ViewValueProperty(string name, T defaultValue, ViewPropertyOptions options) : base(name, defaultValue, options) { }
        }
    }
}
