// Missing from the first commit, written from its callers (part 004's rules): the yes/no code
// tests and the line-break removal of the GC's string helpers.
using System.Text.RegularExpressions;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>True when the value is the "yes" code (<see cref="CommonCst.CODE_OUI"/>).</summary>
        public static bool VautCodeOui(this string valeur)
        {
            return string.Equals(valeur, CommonCst.CODE_OUI, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when the value is the "no" code (<see cref="CommonCst.CODE_NON"/>).</summary>
        public static bool VautCodeNon(this string valeur)
        {
            return string.Equals(valeur, CommonCst.CODE_NON, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The text with each line break (CR LF, LF or CR) replaced by a space; null stays null.</summary>
        public static string SupprimeRetoursALaLigne(this string valeur)
        {
            return valeur == null ? null : Regex.Replace(valeur, "\r\n|\n|\r", " ");
        }
    }
}
