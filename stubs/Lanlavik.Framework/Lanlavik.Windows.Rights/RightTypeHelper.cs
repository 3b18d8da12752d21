// Stands in for the maker's RightTypeHelper (Lanlavik.Windows.Rights): the right of a screen element from its visibility,
// and the more restrictive of two rights (hidden, then read-only, then writable).
using Lanlavik.Rights;

namespace Lanlavik.Windows.Rights
{
    public static partial class RightTypeHelper
    {
        /// <summary>Allow (shown) for a visible element, None (hidden) otherwise.</summary>
        public static RightType VisibilityToRightType(this bool visible)
        {
            return visible ? RightType.Allow : RightType.None;
        }

        public static RightType GetMoreRestritive(this RightType first, RightType second)
        {
            return Rang(first) <= Rang(second) ? first : second;
        }

        private static int Rang(RightType right)
        {
            return right == RightType.None ? 0 : right == RightType.Read ? 1 : 2;
        }
    }
}
