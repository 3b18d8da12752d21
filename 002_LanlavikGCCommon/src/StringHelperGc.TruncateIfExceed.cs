// GC's own helper, missing from the first commit, written from its callers (part 015's movement-title GAMMA and Concerto
// messages): a text cut to the length its message field holds.
namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>The text, cut to its first <paramref name="longueurMax"/> characters when it is longer (null stays null).</summary>
        public static string TruncateIfExceed(string texte, int longueurMax)
        {
            if (texte != null && texte.Length > longueurMax)
            {
                return texte.Substring(0, longueurMax);
            }
            return texte;
        }
    }
}
