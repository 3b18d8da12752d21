using System;

namespace Lanlavik.GC.GestionCom.Compta
{
    public static class TVARules
    {
        /// <summary>
        /// Calculer un montant TTC à partir d’un montant HT
        /// </summary>
        /// <param name="montantHT">le montant hors TVA</param>
        /// <param name="tauxTVA">le taux de TVA</param>
        /// <returns>le montant TTC</returns>
        public static double HTVersTTC(double montantHT, double tauxTVA)
        {
            // The rate is a percentage. For example, 100 at 20 gives 120.
            return montantHT + (montantHT * tauxTVA / 100);
        }


        /// <summary>
        /// Calculer un montant HT à partir d’un montant TTC
        /// </summary>
        /// <param name="montantTTC">le montant TTC</param>
        /// <param name="tauxTVA">le taux de TVA</param>
        /// <returns>le montant HT</returns>
        public static double TTCVersHT(double montantTTC, Double tauxTVA)
        {
            // This is the inverse of HTVersTTC. For example, 120 at 20 gives 120 / 1.2 = 100. A
            // rate of -100 divides by zero.
            return montantTTC / (1 + tauxTVA / 100);
        }

        /// <summary>
        /// Teste si la TVA est applicable à la date
        /// </summary>
        /// <param name="tva">la TVA</param>
        /// <param name="date">la date de contrôle</param>
        /// <returns>si la TVA est applicable</returns>
        public static bool EstTvaApplicable(TaxeValeurAjoutee tva, DateTime? date)
        {
            // A null tva throws here instead of inside the date test.
            Requires.NotNull(tva, "tva");

            return TVARules.EstTvaApplicable(tva.DateDebut, tva.DateFin, date);
        }

        /// <summary>
        /// Teste si la TVA est applicable à la date en l'absence de type 
        /// <see cref="TaxeValeurAjoutee"/> (test de non régression GC).
        /// </summary>
        public static bool EstTvaApplicable(Nullable<DateTime> dateDebutApplicationTva, Nullable<DateTime> dateFinApplicationTva, Nullable<DateTime> date)
        {
            // Both bounds are inclusive, and a null bound is open. A null date always counts as
            // applicable. CompareTo includes the time of day.
            return date != null
                ? (dateDebutApplicationTva == null || dateDebutApplicationTva.Value.CompareTo(date.Value) <= 0) && (dateFinApplicationTva == null || dateFinApplicationTva.Value.CompareTo(date.Value) >= 0)
                : true;
        }
    }
}
