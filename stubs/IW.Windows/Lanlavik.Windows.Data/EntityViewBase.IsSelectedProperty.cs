// Stands in for the maker's view (Lanlavik.Windows.Data.EntityViewBase<TEntity>): whether the view's row is
// the selected one of its grid, which row colours of the ComptaMat screens (part 005) depend on; a described
// view value (IsSelectedProperty), whose Changed the stock screens (part 015) follow.
namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        public static readonly PropertyDescription.ViewValueProperty<TEntity, EntityViewBase<TEntity>, bool> IsSelectedProperty =
            new PropertyDescription.ViewValueProperty<TEntity, EntityViewBase<TEntity>, bool>("IsSelected");

        public bool IsSelected
        {
            get { return GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
