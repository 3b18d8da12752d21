// Stands in for the maker's business result (Lanlavik.Data.BusinessResult.AllViolations()): every violation of the
// result, in a list of its own.
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        public List<BusinessViolation> AllViolations()
        {
            return Violations.ToList();
        }
    }
}
