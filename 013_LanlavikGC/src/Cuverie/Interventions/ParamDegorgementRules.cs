/*
 * Computes the MCR dose for disgorging settings, rounded to two decimals. It returns 0 when the
 * centilisation or the MCR concentration is zero or missing.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public static class ParamDegorgementRules
    {

        /// <summary>
        /// Calcule avec un arrondi de 2
        /// </summary>
        public static double CalculDoseMCR(double? concentrationMCR, Double doseVoulue, Double centilisation)
        {
            Double resultat = 0;
            if (centilisation == 0 || (concentrationMCR == null || concentrationMCR == 0))
            {
                return resultat;
            }
            else
            {
                // Example: dose 8, centilisation 75 and concentration 500 give 8 x 75 / 500 x 100
                // = 120, which is then rounded to two decimals.
                resultat = doseVoulue * centilisation / (double)concentrationMCR * 100;

                resultat = Math.Round(Math.RoundKind.Round_Good_Usual, resultat, 2);
            }

            return resultat;
        }
    }

}
