// Stands in for the maker's view check (Lanlavik.Windows.Data.Internal.ViewBase.HasPropertiesViolation): whether the last
// check of one of the view's properties holds a violation of the level given (the view's own violations aside).
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public bool HasPropertiesViolation(BusinessViolationLevel level)
        {
            return PropertiesViolations.Any(p => p.Value && p.Key.Any(v => v.Level == level));
        }
    }
}
