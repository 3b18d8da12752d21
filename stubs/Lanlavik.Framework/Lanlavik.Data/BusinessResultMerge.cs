// Stand-in for the maker's framework (Lanlavik.Data.BusinessResult.Merge of an external service's
// result): the violations of a failed external result become violations of this result under one kind.
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        public BusinessResult Merge(SimpleBusinessResultV2 external, int errorKind)
        {
            if (!external.IsSuccess)
            {
                foreach (var violation in external.Violations)
                {
                    if (violation.Level == SimpleViolationLevelV2.INFORMATION)
                    {
                        AddWarning(errorKind, violation.Message);
                    }
                    else
                    {
                        AddError(errorKind, violation.Message);
                    }
                }
            }
            return this;
        }
    }
}
