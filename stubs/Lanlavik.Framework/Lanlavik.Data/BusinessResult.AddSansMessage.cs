// Stands in for the maker's business result (Lanlavik.Data.BusinessResult): a violation of a property given by its kind
// alone, without a message of its own (the customer/supplier record's SIRET checks).
using System;
using System.Linq.Expressions;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        public BusinessViolation AddError<T>(Expression<Func<T>> property, int errorKind)
        {
            return AddError(property, errorKind, null);
        }

        public BusinessViolation AddWarning<T>(Expression<Func<T>> property, int errorKind)
        {
            return AddWarning(property, errorKind, null);
        }
    }
}
