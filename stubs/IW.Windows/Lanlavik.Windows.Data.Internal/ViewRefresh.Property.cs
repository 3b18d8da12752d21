// Stands in for the maker's view layer (Lanlavik.Windows.Data.Internal.ViewBase.Refresh(property)): after one property of
// its entity was changed behind the view's back, the view tells the bound controls to read that property again.
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void Refresh(PropertyBase property)
        {
            OnPropertyChanged(property == null ? string.Empty : property.Name);
        }
    }
}
