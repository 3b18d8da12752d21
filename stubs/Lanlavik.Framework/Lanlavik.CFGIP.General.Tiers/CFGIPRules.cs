// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers): the establishment's NIC
// and the rule that gives a new establishment its identifier; the IBAN check key (ISO 13616, mod 97).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class Etablissement
    {
        [DataMember] public string Nic { get; set; }
    }

    public static partial class EtablissementRules
    {
        public static void Initialiser(Etablissement etablissementAInitialiser)
        {
            etablissementAInitialiser.Id = Guid.NewGuid();
        }
    }

    public static partial class CompteBancaireRules
    {
        /// <summary>
        /// The two-digit check key of an IBAN from its country code and the account part (BBAN):
        /// 98 minus the remainder by 97 of BBAN + country + "00", letters counting 10 (A) to 35 (Z);
        /// an empty string when a character is neither a letter nor a digit.
        /// </summary>
        public static string CalculerCleIBAN(string codePays, string bban)
        {
            int reste = 0;
            foreach (char c in (bban + codePays + "00").ToUpperInvariant())
            {
                int valeur;
                if (c >= '0' && c <= '9')
                {
                    valeur = c - '0';
                }
                else if (c >= 'A' && c <= 'Z')
                {
                    valeur = c - 'A' + 10;
                }
                else
                {
                    return string.Empty;
                }
                reste = valeur < 10 ? (reste * 10 + valeur) % 97 : (reste * 100 + valeur) % 97;
            }
            return (98 - reste).ToString("00");
        }
    }
}
