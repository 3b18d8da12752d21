// Stands in for the maker's view layer (Lanlavik.Windows.Data.Internal.ViewBase.Refresh): after its entity was changed
// behind the view's back, the view tells the bound controls to read every property again.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void Refresh()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
