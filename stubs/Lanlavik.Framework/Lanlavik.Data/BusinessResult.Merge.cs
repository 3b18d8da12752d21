// Stands in for the maker's business result (Lanlavik.Data.BusinessResult): the merge that takes another
// result's violations and attaches them to one property (DRMLibCielUIRules' degree check, part 005).
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        public void Merge<T>(Expression<Func<T>> property, BusinessResult other)
        {
            if (other == null) return;
            foreach (var violation in other.Violations.ToList())
            {
                violation.PropertyName = PropertyName(property);
                Violations.Add(violation);
            }
        }
    }
}
