// GC's own rules, missing from the first commit, written from their callers (part 015's movement-title GAMMA messages,
// TitreMouvementGammaUIService): the shaping of the article lines common to the MFR815, MFR1004 and their DSA messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Gamma
{
    public static class MFRBaseRules
    {
        /// <summary>Longueur d'un code de la nomenclature combinée (NC) dans les messages.</summary>
        private const int LongueurCodeCN = 8;

        /// <summary>
        /// Numérote les lignes d'articles du message dans leur ordre, à partir de 1 (numéro de référence unique de l'article).
        /// </summary>
        public static void RenseignerNumerosReferenceArticle(List<LigneDAE> lignes)
        {
            if (lignes == null)
            {
                return;
            }
            int numero = 1;
            foreach (LigneDAE ligne in lignes)
            {
                ligne.NRefArt = numero++;
            }
        }

        /// <summary>
        /// Le code NC de la nomenclature de l'article : ses chiffres seulement (sans espaces ni points), 8 au plus ; null sans code.
        /// </summary>
        public static string FormaterCodeCN(string nomenclature)
        {
            if (string.IsNullOrWhiteSpace(nomenclature))
            {
                return null;
            }
            string chiffres = new string(nomenclature.Where(char.IsDigit).ToArray());
            return chiffres.Length > LongueurCodeCN ? chiffres.Substring(0, LongueurCodeCN) : chiffres;
        }

        /// <summary>Le titre alcoométrique de la ligne, à deux décimales.</summary>
        public static double FormaterTeneurAlcoolDAE(double degre)
        {
            return System.Math.Round(degre, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>Le poids (brut ou net) de la ligne, en kilogrammes à deux décimales.</summary>
        public static double FormaterPoidsLigneDAE(decimal poids)
        {
            return (double)System.Math.Round(poids, 2, MidpointRounding.AwayFromZero);
        }
    }
}
