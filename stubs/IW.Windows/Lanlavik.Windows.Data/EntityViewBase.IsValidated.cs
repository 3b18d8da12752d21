// Stands in for the maker's view state (Lanlavik.Windows.Data.EntityViewBase.IsValidated): true once the view's
// validation has passed, until one of its values changes again.
namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        public bool IsValidated
        {
            get { return Validated; }
        }
    }
}
