// Stands in for members of the maker's views and described properties (Lanlavik.Windows.Data) that the
// excise-accounting screens call: a view tells its bindings that a property changed, and a property
// forgets the violations of its last refused change.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>Tells the bindings that this property (and those [DependOn] it) changed.</summary>
        public void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract partial class UpdatablePropertyDescriptor<TEntity, TView, T>
    {
        /// <summary>Forgets the violations of the last refused change, and tells the view's bindings.</summary>
        public void ClearViolations(TView view)
        {
            LastChangeResult = null;
            view.OnPropertyChanged(Name);
        }
    }
}
