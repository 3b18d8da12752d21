// Missing from the first commit: the GC's helper on business results (the member that part 004's
// rules call; partial so that members written for other callers merge with it).
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GCBusinessResultHelper
    {
        /// <summary>Removes from the result, and from its per-entity results, the violations that match; true when
        /// at least one was removed (the till ticket reads it as "the mail sending failed").</summary>
        public static bool RetirerViolations(BusinessResult businessResult, Func<BusinessViolation, bool> critere)
        {
            bool retire = businessResult.Violations.RemoveAll(violation => critere(violation)) > 0;
            foreach (object entite in businessResult.EntitiesRef.Keys)
            {
                retire |= RetirerViolations(businessResult.EntitiesRef[entite], critere);
            }
            return retire;
        }
    }
}
