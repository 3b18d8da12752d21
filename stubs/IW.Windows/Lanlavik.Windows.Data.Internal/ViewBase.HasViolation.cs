// Stands in for the maker's view check (Lanlavik.Windows.Data.Internal.ViewBase.HasViolation): whether the view, or
// the last check of one of its properties, holds a violation of the level given.
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public bool HasViolation(BusinessViolationLevel level)
        {
            return Violations.Any(v => v.Level == level)
                || PropertiesViolations.Any(p => p.Value && p.Key.Any(v => v.Level == level));
        }
    }
}
