// Missing from the first commit: the GC's rules on business results (the member that the till ticket calls when it
// sorts the errors of a mail sending).
namespace Lanlavik.GC.Common
{
    public static partial class BusinessResultRules
    {
        /// <summary>
        /// Whether a violation of this kind is a plain message: raised with its text only, without an error kind of
        /// its own (as the messaging layer reports a mail that could not leave), rather than a GC rule's error.
        /// </summary>
        public static bool EstBusinessErrorKindMessage(int errorKind)
        {
            return errorKind == 0;
        }
    }
}
