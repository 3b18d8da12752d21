/*
 * Validates, sets defaults for and orders the weekdays of the planning settings. Valider runs
 * every check and collects all failures in one new BusinessResult, so the caller sees every error
 * at once. Initialiser builds a Monday-to-Friday, 08:00–18:00 week. CreerListeJoursSemaineOrdonnee
 * lists all seven weekdays starting from the culture's first day of the week.
 */
using Lanlavik.Common.Entities.Parametres;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    public static class ParamPlanningRules
    {
        #region Public Methods
        public static BusinessResult Valider(ParamPlanning paramPlanning)
        {
            BusinessResult br = new BusinessResult();

            //liste des jours de travail
            if (paramPlanning.JoursTravail.IsNullOrEmpty())
            {
                // An empty JoursTravail list also makes the next Contains check fail, so it
                // produces two errors.
                br.AddError(() => paramPlanning.JoursTravail, Common.BusinessErrorKindsCommon.ErreursGeneriques.ListeVide, BusinessErrorResGestionCom.ParamPlanning.ListeJoursTravailVide);
            }

            //jour de travail de référence
            if (!paramPlanning.JoursTravail.Contains(paramPlanning.PremierJourTravail))
            {
                // Example: working days Monday to Friday with PremierJourTravail on Sunday gives
                // an IndexHorsListe error.
                br.AddError(() => paramPlanning.PremierJourTravail, Common.BusinessErrorKindsCommon.ErreursGeneriques.IndexHorsListe, BusinessErrorResGestionCom.ParamPlanning.PremierJourTravailIncorrect);
            }

            // controle heures de travail
            if (paramPlanning.HeureFin <= paramPlanning.HeureDebut)
            {
                // Equal times fail too: 08:00 to 08:00 is an error. This check runs before the
                // validity checks, so HeureFin can collect two errors.
                br.AddError(() => paramPlanning.HeureFin, Common.BusinessErrorKindsCommon.ErreursGeneriques.BorneMinDoitEtreInfBorneMax, BusinessErrorResGestionCom.ParamPlanning.HeureFinIncorrecte);
            }

            // Each hour is checked on its own; an invalid start does not stop the end hour from
            // being checked.
            if (!Common.HeureHelper.ControlerHeureEnTimeSpan(paramPlanning.HeureDebut))
            {
                br.AddError(() => paramPlanning.HeureDebut, Common.BusinessErrorKindsCommon.ErreursGeneriques.HeureIncorrecte, Common.BusinessErrorResCommon.ErreursCommunes.HeureInvalide);
            }

            if (!Common.HeureHelper.ControlerHeureEnTimeSpan(paramPlanning.HeureFin))
            {
                br.AddError(() => paramPlanning.HeureFin, Common.BusinessErrorKindsCommon.ErreursGeneriques.HeureIncorrecte, Common.BusinessErrorResCommon.ErreursCommunes.HeureInvalide);
            }

            return br;
        }

        public static ParamPlanning Initialiser()
        {
            ParamPlanning result = new ParamPlanning { HeureDebut = new TimeSpan(8, 0, 0), HeureFin = new TimeSpan(18, 0, 0), PorteeAlerteRDV = 1, PorteeAlerteTaches = 1, PremierJourTravail = DayOfWeek.Monday };
            // The days are added to the existing JoursTravail, not assigned, so a new
            // ParamPlanning must already hold a list.
            result.JoursTravail.AddRange(new List<DayOfWeek> {DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday });

            return result;
        }

        public static IEnumerable<DayOfWeek> CreerListeJoursSemaineOrdonnee(CultureInfo culture)
        {
            // The iterator is lazy, so culture is read only when the result is enumerated, and it
            // is read again on each enumeration. For example, Monday (1) as the first day yields
            // Monday through Saturday, then Sunday (0).
            int valeurPremierJour = (int)culture.DateTimeFormat.FirstDayOfWeek;
            int valeurJour = valeurPremierJour;
            do
            {
                yield return (DayOfWeek)valeurJour;
                // Modulo 7 wraps Saturday (6) round to Sunday (0), matching DayOfWeek numbering.
                // The loop ends once it returns to the start day, after exactly seven values.
                valeurJour = (valeurJour + 1) % 7;
            }
            while (valeurPremierJour != valeurJour);
        }


        #endregion Public Methods
    }
}
