// Missing from the first commit, written from its callers (part 009's family interop, part 015's customer list), which
// name it Common.StringHelperGc from inside Lanlavik.GC.GestionCom, where Common is this namespace: the GestionCom face of
// the GC's string helper (Lanlavik.GC.Common.StringHelperGc, part 002), which does the work.
namespace Lanlavik.GC.GestionCom.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>True when the text is null, empty or only blanks.</summary>
        public static bool IsNullOrEmptyWithTrim(string value)
        {
            return Lanlavik.GC.Common.StringHelperGc.IsNullOrEmptyWithTrim(value);
        }
    }
}
