/*
 * Picks the first and last open exercises from a list by their end dates, and checks a working
 * date against the end of the last open one before a closing. ControlerDateExercicePourCloture
 * goes through DonnerDernierExerciceOuvert, so it needs at least one open exercise too.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Compta
{
    public static class ExerciceRules
    {
        public static Data.BusinessResult ControlerDateExercicePourCloture(DateTime dateTravail,
            List<ExerciceV1> listeExercice)
        {
            Data.BusinessResult br = new Data.BusinessResult();
            ExerciceV1 dernierExerciceOuvert = DonnerDernierExerciceOuvert(listeExercice);
            if (DateHelper.IsGreaterThan(dateTravail, dernierExerciceOuvert.DtFin, DateComparisonType.Date))
            {
                br.AddError(BusinessErrorKindsGestionCom.Exercice.ExerciceATerme
                    , BusinessErrorResGestionCom.Exercice.ExerciceATerme
                    , dernierExerciceOuvert.DtFin.ToString("d MMMM yyyy", CultureInfo.CurrentCulture));
            }
            else if (DateHelper.IsGreaterThanOrEqualTo(dateTravail.AddMonths(1), dernierExerciceOuvert.DtFin, DateComparisonType.Date))
            {
                br.AddWarning(BusinessErrorKindsGestionCom.Exercice.ExerciceBientotATerme
                    , BusinessErrorResGestionCom.Exercice.ExerciceBientotATerme
                    , dernierExerciceOuvert.DtFin.ToString("d MMMM yyyy", CultureInfo.CurrentCulture));
            }

            return br;
        }

        public static ExerciceV1 DonnerDernierExerciceOuvert(List<ExerciceV1> listeExercice)
        {
            Requires.NotNull(listeExercice, nameof(listeExercice));

            List<ExerciceV1> exercicesOuvert = listeExercice.FindAll(e => e.Etat == EtatExerciceV1.Ouvert);
            // Max over an empty set throws InvalidOperationException. When several exercises share
            // the latest end date, the first in list order is returned.
            DateTime dateDernierExerciceOuvert = exercicesOuvert.Max(e => e.DtFin);
            return exercicesOuvert.FirstOrDefault(e => DateHelper.IsEqualTo(e.DtFin, dateDernierExerciceOuvert));
        }
        
        public static ExerciceV1 DonnerPremierExerciceOuvert(List<ExerciceV1> listeExercice)
        {
            Requires.NotNull(listeExercice, nameof(listeExercice));

            List<ExerciceV1> exercicesOuvert = listeExercice.FindAll(e => e.Etat == EtatExerciceV1.Ouvert);
            // The earliest open exercise is chosen by its end date, not its start date.
            DateTime datePremierExerciceOuvert = exercicesOuvert.Min(e => e.DtFin);
            return exercicesOuvert.FirstOrDefault(e => DateHelper.IsEqualTo(e.DtFin, datePremierExerciceOuvert));
        }
    }
}
