// Stands in for the maker's bank-account rules (Lanlavik.CFGIP.General.Tiers.CompteBancaireRules): the French RIB key of a
// bank code, branch code and account number, and the IBAN check key of a French account given by its parts (beside the
// IBAN key of a country and BBAN in tiers/CFGIPRules.cs).
using System.Text;

namespace Lanlavik.CFGIP.General.Tiers
{
    public static partial class CompteBancaireRules
    {
        /// <summary>
        /// The two-digit RIB key: 97 minus (89 x bank + 15 x branch + 3 x account) modulo 97, each letter of the account
        /// counting as its digit in the RIB table (A,J=1 ... I,R=9, S=2 ... Z=9); an empty string when a part is missing or
        /// holds a character that is neither a letter nor a digit.
        /// </summary>
        public static string CalculerCleRIB(string codeBanque, string codeGuichet, string numeroCompte)
        {
            string banque = ConvertirEnChiffres(codeBanque);
            string guichet = ConvertirEnChiffres(codeGuichet);
            string compte = ConvertirEnChiffres(numeroCompte);
            if (string.IsNullOrEmpty(banque) || string.IsNullOrEmpty(guichet) || string.IsNullOrEmpty(compte))
            {
                return string.Empty;
            }
            int reste = (89 * Modulo97(banque) + 15 * Modulo97(guichet) + 3 * Modulo97(compte)) % 97;
            return (97 - reste).ToString("00");
        }

        /// <summary>The IBAN check key of an account given by its country, bank, branch, account number and RIB key.</summary>
        public static string CalculerCleIBAN(string codePays, string codeBanque, string codeGuichet, string numeroCompte, string cleRib)
        {
            return CalculerCleIBAN(codePays, codeBanque + codeGuichet + numeroCompte + cleRib);
        }

        private static string ConvertirEnChiffres(string valeur)
        {
            if (string.IsNullOrWhiteSpace(valeur))
            {
                return null;
            }
            var chiffres = new StringBuilder();
            foreach (char c in valeur.Trim().ToUpperInvariant())
            {
                if (c >= '0' && c <= '9')
                {
                    chiffres.Append(c);
                }
                else if (c >= 'A' && c <= 'I')
                {
                    chiffres.Append((char)('1' + (c - 'A')));
                }
                else if (c >= 'J' && c <= 'R')
                {
                    chiffres.Append((char)('1' + (c - 'J')));
                }
                else if (c >= 'S' && c <= 'Z')
                {
                    chiffres.Append((char)('2' + (c - 'S')));
                }
                else
                {
                    return null;
                }
            }
            return chiffres.ToString();
        }

        private static int Modulo97(string chiffres)
        {
            int reste = 0;
            foreach (char c in chiffres)
            {
                reste = (reste * 10 + (c - '0')) % 97;
            }
            return reste;
        }
    }
}
