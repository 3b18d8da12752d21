// GC's own helper (Lanlavik GC, written from its callers, the customer/supplier works filters of part 015): the three-state
// value of a filter shown as two tick boxes, "with" and "without".
namespace Lanlavik.GC.Common
{
    public static partial class BooleanHelper
    {
        /// <summary>True when only "with" is ticked, false when only "without" is, null (no filter) when both or neither are.</summary>
        public static bool? SynthetiserBooleen(this bool avec, bool sans)
        {
            if (avec == sans)
            {
                return null;
            }
            return avec;
        }
    }
}
