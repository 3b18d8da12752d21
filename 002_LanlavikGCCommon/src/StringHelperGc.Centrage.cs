// Missing from the first commit, written from its caller (the customer display's ManagerAfficheur):
// centring a text on a line of fixed width.
namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>The text with as many blanks before as after (one more after when odd) to fill the width; a longer text is kept whole.</summary>
        public static string CentrerTexte(string texte, int largeur)
        {
            texte = texte ?? string.Empty;
            return texte.PadLeft(texte.Length + (largeur - texte.Length) / 2).PadRight(largeur);
        }
    }
}
