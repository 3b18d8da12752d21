// Stands in for the maker's ViewBase.SetValueWithoutEdit: sets a view property's value without opening an
// edit of the view (this stand-in has no edit state, so the value is written as SetValue writes it).
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void SetValueWithoutEdit<T>(ViewProperty<T> property, T value) { property.Write(this, value); }
    }
}
