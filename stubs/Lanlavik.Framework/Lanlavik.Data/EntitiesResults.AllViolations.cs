// Stands in for the maker's per-entity results (Lanlavik.Data.EntitiesResults.AllViolations()): the violations of every
// entity of the result, in one list.
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    public partial class EntitiesResults
    {
        public List<BusinessViolation> AllViolations()
        {
            return _results.Values.SelectMany(r => r.Violations).ToList();
        }
    }
}
