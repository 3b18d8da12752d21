using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Exercices de comptabilité matière tirés des exercices comptables des sociétés.
    /// </summary>
    public static partial class ExoComptaMatRules
    {
        /// <summary>Les dates de l'exercice comptable ; null pour null.</summary>
        public static ExoComptaMat TransformerExoComptaSocie(ExoComptaSocie exoComptaSocie)
        {
            if (exoComptaSocie == null)
            {
                return null;
            }
            return new ExoComptaMat { DtDebut = exoComptaSocie.DtDebut, DtFin = exoComptaSocie.DtFin };
        }

        /// <summary>
        /// Un exercice qui contient la date, décalé d'années entières depuis l'exercice donné (le
        /// dernier ouvert) ; sans exercice, l'année civile de la date.
        /// </summary>
        public static ExoComptaMat CreerExoComptaMatFictif(ExoComptaSocie exoComptaSocie, DateTime date)
        {
            if (exoComptaSocie == null)
            {
                return new ExoComptaMat { DtDebut = new DateTime(date.Year, 1, 1), DtFin = new DateTime(date.Year, 12, 31) };
            }
            var debut = exoComptaSocie.DtDebut;
            var fin = exoComptaSocie.DtFin;
            var decalage = 0;
            while (date.Date > fin.AddYears(decalage).Date)
            {
                decalage++;
            }
            while (date.Date < debut.AddYears(decalage).Date)
            {
                decalage--;
            }
            return new ExoComptaMat { DtDebut = debut.AddYears(decalage), DtFin = fin.AddYears(decalage) };
        }
    }
}
