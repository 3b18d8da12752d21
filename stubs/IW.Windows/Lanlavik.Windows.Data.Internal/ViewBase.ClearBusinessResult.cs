// Stands in for the maker's ViewBase.ClearBusinessResult: forgets the violations kept on the view (its own and
// those the checks of its properties' last changes left), so that a screen no longer shows them.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>Forgets the violations kept on the view.</summary>
        public void ClearBusinessResult()
        {
            _violations.Clear();
            _violationsProprietes.Clear();
        }
    }
}
