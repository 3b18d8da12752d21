// Missing from the first commit, written from its callers (part 015's views): turns a screen condition
// into the right that the bound controls read.
using Lanlavik.Rights;

namespace Lanlavik.GC.Common
{
    public static class GCRightTypeHelper
    {
        /// <summary>Writable while the condition holds, read-only otherwise.</summary>
        public static RightType IsEnabledToRightType(this bool estActif)
        {
            return estActif ? RightType.Allow : RightType.Read;
        }

        /// <summary>Writable while the condition holds, read-only otherwise (an unset condition does not hold).</summary>
        public static RightType IsEnabledToRightType(bool? estActif)
        {
            return IsEnabledToRightType(estActif == true);
        }

        /// <summary>Writable while the condition holds, hidden otherwise.</summary>
        public static RightType IsVisibleToRightType(bool estVisible)
        {
            return estVisible ? RightType.Allow : RightType.None;
        }
    }
}
