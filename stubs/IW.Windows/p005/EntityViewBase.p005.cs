// Stands in for the maker's view (Lanlavik.Windows.Data.EntityViewBase<TEntity>): whether the view's row is
// the selected one of its grid, which row colours of the ComptaMat screens (part 005) depend on.
namespace Lanlavik.Windows.Data
{
    public abstract partial class EntityViewBase<TEntity>
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
