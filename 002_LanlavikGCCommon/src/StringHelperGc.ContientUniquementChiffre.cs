// Missing from the first commit, written from its callers (the customer/supplier record's accounting view: a central
// account number holding a letter is warned about): whether a text holds digits only.
namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>True when the text is not empty and every character is a digit 0-9.</summary>
        public static bool ContientUniquementChiffre(string texte)
        {
            if (string.IsNullOrEmpty(texte))
            {
                return false;
            }
            foreach (char caractere in texte)
            {
                if (caractere < '0' || caractere > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
