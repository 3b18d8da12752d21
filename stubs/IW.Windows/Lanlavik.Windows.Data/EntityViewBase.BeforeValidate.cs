// Stands in for the maker's hook run before a whole view is validated (EntityViewBase.BeforeValidate), and its
// clearing of the violations a view keeps (ViewBase.ClearBusinessResult): a view overrides the hook to bring its
// entity up to date before its rules are checked (the till settings gather their cash categories there).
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

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>Forgets the violations the view and the checks of its properties' changes left.</summary>
        public void ClearBusinessResult()
        {
            _violations.Clear();
            _violationsProprietes.Clear();
        }
    }
}
