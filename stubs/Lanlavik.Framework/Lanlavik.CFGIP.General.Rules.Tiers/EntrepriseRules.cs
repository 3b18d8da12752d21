// Stand-in for the maker's CFGIP company rules (Lanlavik.CFGIP.General.Rules.Tiers.EntrepriseRules): the SIRET check
// that the customer/supplier record's company view makes.
using System.Text.RegularExpressions;

namespace Lanlavik.CFGIP.General.Rules.Tiers
{
    public static class EntrepriseRules
    {
        /// <summary>A SIRET is valid when it holds 14 digits whose Luhn key is right; an empty one is not checked.</summary>
        public static bool EstSiretValide(string siret)
        {
            if (string.IsNullOrEmpty(siret))
            {
                return true;
            }
            if (!Regex.IsMatch(siret, "^[0-9]{14}$"))
            {
                return false;
            }
            int somme = 0;
            for (int i = 0; i < siret.Length; i++)
            {
                int chiffre = siret[siret.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    chiffre *= 2;
                    if (chiffre > 9) chiffre -= 9;
                }
                somme += chiffre;
            }
            return somme % 10 == 0;
        }

        /// <summary>The SIREN a SIRET carries: its first nine characters once its spaces are taken out (the whole when shorter).</summary>
        public static string DeduireSirenDeSiret(string siret)
        {
            if (string.IsNullOrEmpty(siret))
            {
                return siret;
            }
            string sansEspaces = siret.Replace(" ", "");
            return sansEspaces.Length > 9 ? sansEspaces.Substring(0, 9) : sansEspaces;
        }
    }
}
