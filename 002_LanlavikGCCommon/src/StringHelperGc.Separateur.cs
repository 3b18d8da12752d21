// Missing from the first commit, written from its caller (part 006 EntretienDAL: the codes of the maintained
// vats, buildings and equipment gathered into one text, "C01, C02").
namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>The text followed by the separator and the addition; the addition alone when the text is empty.</summary>
        public static string CompleteStringWithSeparator(this string texte, string ajout, string separateur)
        {
            return string.IsNullOrEmpty(texte) ? ajout : texte + separateur + ajout;
        }
    }
}
