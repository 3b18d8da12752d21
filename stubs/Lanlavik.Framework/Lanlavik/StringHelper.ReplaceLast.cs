// Stand-in for the maker's framework (Lanlavik.StringHelper.ReplaceLast): the string extension that replaces the last
// occurrence of a text only.
namespace Lanlavik
{
    public static partial class StringHelper
    {
        public static string ReplaceLast(this string texte, string recherche, string remplacement)
        {
            if (texte == null || string.IsNullOrEmpty(recherche))
            {
                return texte;
            }
            int position = texte.LastIndexOf(recherche, System.StringComparison.Ordinal);
            return position < 0 ? texte : texte.Substring(0, position) + remplacement + texte.Substring(position + recherche.Length);
        }
    }
}
