// Stands in for the maker's RightTypeHelper (Lanlavik.Windows.Rights): the right of a screen element from its read-only state.
using Lanlavik.Rights;

namespace Lanlavik.Windows.Rights
{
    public static partial class RightTypeHelper
    {
        /// <summary>Read for a read-only element, Allow (writable) otherwise.</summary>
        public static RightType ReadOnlyToRightType(this bool readOnly)
        {
            return readOnly ? RightType.Read : RightType.Allow;
        }
    }
}
