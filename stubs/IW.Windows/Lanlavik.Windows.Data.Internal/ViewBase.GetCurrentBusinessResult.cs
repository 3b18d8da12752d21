// Stands in for the maker's current result of a view (ViewBase.GetCurrentBusinessResult): the violations the view holds at
// this time, its own and those its properties' last changes left, gathered in one result.
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public BusinessResult GetCurrentBusinessResult()
        {
            var resultat = new BusinessResult();
            resultat.Violations.Merge(Violations);
            foreach (var proprietes in PropertiesViolations)
            {
                if (proprietes.Value) resultat.Violations.Merge(proprietes.Key);
            }
            return resultat;
        }
    }
}
