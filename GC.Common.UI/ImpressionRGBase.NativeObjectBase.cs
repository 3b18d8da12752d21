// Missing from the first commit, written from its callers (part 005's DRMBalanceRG hands the report engine's
// "FormEnCoursImpression" call on, and every other call to this base): the report rules receive the calls of the native
// report engine as the other native-world objects do.
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.GC.Common
{
    public partial class ImpressionRGBase : NativeObjectBase
    {
    }
}
