// Missing from the first commit, written from its caller (PurgeMvtStockService.PurgerHistorique): the excise side of the stock
// purge. The lines of the company's bonded warehouses dated before dt go (GCComptaMat.MvtComptaMatDetail), then the movements
// left without lines; the count, added to the stock details already purged, is recorded on the report (PurgeMvtStockComptaMat).
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.ComptaMat.Utilitaires.PurgeDonnees
{
    public static class PurgeMvtComptaMatService
    {
        public static BusinessResult<int> PurgerHistorique(DateTime dt, Guid entrepriseId, TreatmentReport treatmentReport, int nbDejaPurges)
        {
            var resultat = new BusinessResult<int> { Value = nbDejaPurges };
            using (var session = new GCDataAccessSession(resultat, typeof(PurgeMvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "DECLARE @MVTS TABLE (Id UNIQUEIDENTIFIER); DELETE MD OUTPUT DELETED.MvtComptaMatId INTO @MVTS FROM GCComptaMat.MvtComptaMatDetail MD"
                    + " INNER JOIN GCComptaMat.EntrFisc EF ON EF.DomaineId = MD.DomaineId AND EF.Id = MD.EntrFiscId"
                    + " WHERE MD.DomaineId = @DOMAINEID AND EF.SocieteId = @SOCIETEID AND MD.Dt < @DT;"
                    + " DELETE FROM GCComptaMat.MvtComptaMat WHERE DomaineId = @DOMAINEID AND Id IN (SELECT Id FROM @MVTS)"
                    + " AND NOT EXISTS (SELECT 1 FROM GCComptaMat.MvtComptaMatDetail MD WHERE MD.DomaineId = @DOMAINEID AND MD.MvtComptaMatId = GCComptaMat.MvtComptaMat.Id);"
                    + " SELECT COUNT(*) FROM @MVTS"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("SOCIETEID", entrepriseId);
                    command.SetParam("DT", dt);
                    resultat.Value += command.ExecuteScalar().CommandResultAsInt ?? 0;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (resultat.IsSuccess)
            {
                resultat.Merge(PurgeMvtStockService.EnregistrerAvancement(treatmentReport, TreatmentState.Running, CommonCst.GCTreatmentReportInformation.PurgeMvtStockComptaMat, resultat.Value));
            }
            return resultat;
        }
    }
}
