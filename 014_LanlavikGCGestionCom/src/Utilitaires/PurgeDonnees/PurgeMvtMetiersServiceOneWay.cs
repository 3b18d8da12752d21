/*
 * Offers the one-way Supprimer entry point for the business-movement purge. It takes a report, a
 * date, a company id and a period, and returns without using them.
 */
using System;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    public class PurgeMvtMetiersServiceOneWay : ServiceModel.ServiceBase, IPurgeMvtMetiersServiceOneWay
    {
        public void Supprimer(TreatmentReport treatmentReport, DateTime dtSuppression, Guid entrepriseId,
            Common.ExoComptaMat exoComptaSociete)
        {
        }
    }
}
