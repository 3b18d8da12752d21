// Stands in for the maker's PropertiesResults.Clear (Lanlavik.Data): forgets the results of an entity's properties, and the
// violations they had carried up to the entity's result and the results above it.
using System.Linq;

namespace Lanlavik.Data
{
    public partial class PropertiesResults
    {
        public void Clear()
        {
            foreach (BusinessResult result in _results.Values.ToList())
            {
                foreach (BusinessViolation violation in result.Violations.ToList())
                {
                    for (BusinessResult parent = _owner; parent != null; parent = parent.Parent)
                    {
                        parent.Violations.Remove(violation);
                    }
                }
            }
            _results.Clear();
        }
    }
}
