/*
 * Computes a cash register's monthly closing from per-company totals, building on the previous
 * closing's cumulative totals. DonnerNouvelleCloture accepts only a month equal to, or directly
 * after, the previous closing's month; any other month puts an error in the BusinessResult.
 * SimulerPremiereCloture builds a zeroed closing dated one month before the first total. Passing
 * it as derniereCloture therefore meets the following-month test when no real closing exists yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class ClotureMensuelleTPVRules
    {
        /// <summary>
        /// totalMensuel must not be empty, because First() throws on an empty list; its first Date
        /// sets the month being closed. A null derniereCloture fails the month test and returns the
        /// error.
        /// </summary>
        public static BusinessResult<TPVClotureMensuelle> DonnerNouvelleCloture(TPVClotureMensuelle derniereCloture, List<GrandTotauxClotureMensuelleTPV> totalMensuel, Guid? collaborateurId, Guid caisseId, bool estClotureSurSiteCentral)
        {
            BusinessResult<TPVClotureMensuelle> result = new BusinessResult<TPVClotureMensuelle>();
            DateTime moisClotureCourant = totalMensuel.First().Date;

            // Même mois et même année que la cloture précédente
            if (derniereCloture != null &&
                ((derniereCloture.MoisAnnee.Year == moisClotureCourant.Year &&
                  derniereCloture.MoisAnnee.Month == moisClotureCourant.Month) ||
                 // ou bien le mois suivant la cloture précédente
                 (derniereCloture.MoisAnnee.AddMonths(1).Year == moisClotureCourant.Year && derniereCloture.MoisAnnee.AddMonths(1).Month == moisClotureCourant.Month)))
            {
                TPVClotureMensuelle nouvelleCloture = new TPVClotureMensuelle();
                nouvelleCloture.CollaborateurId = collaborateurId;
                nouvelleCloture.MoisAnnee = DateTimeHelper.DonnerDateFinMois(moisClotureCourant);
                nouvelleCloture.TPVCaisseId = caisseId;
                // A closing made on the central site is marked to be sent; one made anywhere else
                // is marked as already sent.
                nouvelleCloture.EtatSynchroId = estClotureSurSiteCentral ? CommonCst.EtatSynchro.AEnvoyer : CommonCst.EtatSynchro.Envoye;

                foreach (GrandTotauxClotureMensuelleTPV unTotal in totalMensuel)
                {
                    // A company missing from the previous closing starts all three totals at zero.
                    TPVClotureMensuelleSociete clotureSocPrec = derniereCloture.TPVClotureMensuelleSociete.FirstOrDefault(item => GuidHelper.IsEqual(item.SocieteId, unTotal.SocieteId));
                    double grandTotalPerpetuel = clotureSocPrec != null ? clotureSocPrec.GrandTotalPerpetuel : 0d;
                    // The calendar total carries over only when the same month is closed again; in
                    // a new month it restarts from that month's own total.
                    double grandTotalCalendaire = clotureSocPrec != null && unTotal.Date.Month == derniereCloture.MoisAnnee.Month && unTotal.Date.Year == derniereCloture.MoisAnnee.Year ? clotureSocPrec.GrandTotal : 0d;
                    double grandTotalPeriodique = clotureSocPrec != null ? clotureSocPrec.GrandTotalPeriodique : 0d;

                    TPVClotureMensuelleSociete nouveauTotalSociete = new TPVClotureMensuelleSociete();
                    nouveauTotalSociete.SocieteId = unTotal.SocieteId;

                    // Example: a previous January closing has GrandTotal 100, periodic 300 and
                    // perpetual 1000. A February total of 50 with perpetual 50 gives GrandTotal
                    // 50, periodic 350 and perpetual 1050, while closing January again with 20
                    // would give GrandTotal 120. The periodic total adds the month's GrandTotal,
                    // not its perpetual figure.
                    nouveauTotalSociete.GrandTotal = (double)unTotal.GrandTotal + grandTotalCalendaire;
                    nouveauTotalSociete.GrandTotalPerpetuel = (double)unTotal.GrandTotalPerpetuel + grandTotalPerpetuel;
                    nouveauTotalSociete.GrandTotalPeriodique = (double)unTotal.GrandTotal + grandTotalPeriodique;

                    nouvelleCloture.TPVClotureMensuelleSociete.Add(nouveauTotalSociete);
                }

                result.Value = nouvelleCloture;
            }
            else
            {
                result.AddError(BusinessErrorKindsGestionCom.ClotureMensuelleTPV.ClotureMensuelleImpossible,
                    BusinessErrorResGestionCom.ClotureMensuelleTPV.ClotureMensuelleImpossible,
                    moisClotureCourant.ToString("y", CultureInfo.CurrentCulture));
            }

            return result;
        }

        public static TPVClotureMensuelle SimulerPremiereCloture(List<GrandTotauxClotureMensuelleTPV> listeGrandTotaux, Guid caisseId)
        {
            DateTime premierJourMoisAnterieur = listeGrandTotaux.First().Date.AddMonths(-1);
            TPVClotureMensuelle premiereCloture = new TPVClotureMensuelle()
            {
                MoisAnnee = premierJourMoisAnterieur,
                TPVCaisseId = caisseId
            };

            // One zeroed company entry is added per element, so a company that appears twice in
            // the list gets two entries.
            foreach (Guid societeId in listeGrandTotaux.Select(item => item.SocieteId))
            {
                TPVClotureMensuelleSociete societe = new TPVClotureMensuelleSociete()
                {
                    GrandTotal = 0,
                    GrandTotalPerpetuel = 0,
                    GrandTotalPeriodique = 0,
                    SocieteId = societeId
                };
                premiereCloture.TPVClotureMensuelleSociete.Add(societe);
            }

            return premiereCloture;
        }
    }
}
