// Stands in for the maker's ViewBase.SetValueWithoutEdit<TView, T>: the form that names the view type of the property
// (written as the one-type form writes it).
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void SetValueWithoutEdit<TView, T>(UpdatablePropertyDescriptor<TEntity, TView, T> property, T value) where TView : ViewBase<TEntity>
        {
            SetValueWithoutEdit<T>(property, value);
        }
    }
}
