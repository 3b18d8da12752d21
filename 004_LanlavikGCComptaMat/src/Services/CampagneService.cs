// Missing from the first commit, written from its caller (part 014 InventaireServices, inventories written by a stock purge):
// the season of the date, created when missing like TrouverOuCreerCampagne, but forced closed when its period is already
// over (a purge writes history into past seasons). No file shows this rule: chosen.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class CampagneService
    {
        public Campagne TrouverOuForcageCreerCampagne(Guid entrFiscId, DateTime dt, ExoComptaMat exoComptaSocieNegociant, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            Campagne campagne;
            using (var session = new GCDataAccessSession(businessResult, typeof(CampagneService)))
            {
                campagne = Chercher(session, entrFiscId, dt);
                if (campagne == null)
                {
                    LirePeriodicite(session, entrFiscId, out ParametreCst.PeriodiciteCampagneEnum periodicite, out int? moisDebutCampagne);
                    DRMRules.PeriodeCampagne(periodicite, dt, exoComptaSocieNegociant, moisDebutCampagne, out DateTime dtDebut, out DateTime dtFin);
                    campagne = new Campagne { Id = Guid.NewGuid(), EntrFiscId = entrFiscId, DtDebut = dtDebut, DtFin = dtFin, Cloture = dtFin.Date < DateTime.Today };
                    ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.Campagne", campagne, Colonnes);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return campagne;
        }
    }
}
