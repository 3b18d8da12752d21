// Stands in for the maker's hook run before a whole view is validated (EntityViewBase.BeforeValidate): a view
// overrides it to bring its entity up to date before its rules are checked (the till settings gather their cash
// categories there).
namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        /// <summary>Runs first in Validate.</summary>
        protected virtual void BeforeValidate()
        {
        }
    }
}
