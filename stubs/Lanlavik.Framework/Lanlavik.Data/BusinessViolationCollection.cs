// Stands in for the maker's framework (Lanlavik.Data): a set of a business result's violations taken apart from it, and the
// result's violations but those of one kind (the till leaves out the scale's own warnings).
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Data
{
    public class BusinessViolationCollection : List<BusinessViolation>
    {
        public BusinessViolationCollection() { }
        public BusinessViolationCollection(IEnumerable<BusinessViolation> violations) : base(violations) { }
    }

    public partial class BusinessResult
    {
        /// <summary>The violations of every kind but this one.</summary>
        public BusinessViolationCollection AllViolationsExcept(int errorKind)
        {
            return new BusinessViolationCollection(Violations.Where(v => v.ErrorKind != errorKind));
        }
    }
}
