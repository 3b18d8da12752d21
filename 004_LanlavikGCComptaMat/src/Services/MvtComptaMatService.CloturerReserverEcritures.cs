// Missing from the first commit, written from its callers (part 014 RegulActivationDRMDematAlcoolService, PurgeMvtStockService):
// closing the movements reserved for a declaration, and counting the movements a purge would remove.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class MvtComptaMatService
    {
        /// <summary>
        /// The open lines (in no DRM) of the warehouse's movements dated up to dt and written by the reservation time join the
        /// DRM; an error when the movements found are not the nbOperationDansCompteur reserved (others were written meanwhile).
        /// </summary>
        public void CloturerReserverEcritures(Guid entrFiscId, Guid reservationEcritureId, DateTime dt, int nbOperationDansCompteur, DateTime dateReservationEcritures, Guid drmId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "DECLARE @MVTS TABLE (Id UNIQUEIDENTIFIER); INSERT INTO @MVTS SELECT DISTINCT M.Id FROM GCComptaMat.MvtComptaMat M"
                    + " INNER JOIN GCComptaMat.MvtComptaMatDetail MD ON MD.DomaineId = M.DomaineId AND MD.MvtComptaMatId = M.Id"
                    + " WHERE M.DomaineId = @DOMAINEID AND M.EstAnnule = 0 AND (M.DtSysteme IS NULL OR M.DtSysteme <= @DATERESERVATION) AND MD.EntrFiscId = @ENTRFISCID AND MD.Dt <= @DT AND MD.DRMId IS NULL;"
                    + " IF (SELECT COUNT(*) FROM @MVTS) = @NBOPERATION UPDATE GCComptaMat.MvtComptaMatDetail SET DRMId = @DRMID"
                    + " WHERE DomaineId = @DOMAINEID AND EntrFiscId = @ENTRFISCID AND Dt <= @DT AND DRMId IS NULL AND MvtComptaMatId IN (SELECT Id FROM @MVTS);"
                    + " SELECT COUNT(*) FROM @MVTS"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DT", dt);
                    command.SetParam("DATERESERVATION", dateReservationEcritures);
                    command.SetParam("NBOPERATION", nbOperationDansCompteur);
                    command.SetParam("DRMID", drmId);
                    if (command.ExecuteScalar().CommandResultAsInt != nbOperationDansCompteur)
                    {
                        businessResult.AddError(BusinessErrorKindsComptaMat.ParamRegion.MvtRegulPasIsole, BusinessErrorResComptaMat.ParamRegion.MvtRegulPasIsole);
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>The movements of the company's bonded warehouses with a line dated before dtSuppression.</summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            var resultat = new BusinessResult<int>();
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT COUNT(DISTINCT MD.MvtComptaMatId) FROM GCComptaMat.MvtComptaMatDetail MD"
                    + " INNER JOIN GCComptaMat.EntrFisc EF ON EF.DomaineId = MD.DomaineId AND EF.Id = MD.EntrFiscId"
                    + " WHERE MD.DomaineId = @DOMAINEID AND EF.SocieteId = @SOCIETEID AND MD.Dt < @DTSUPPRESSION"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("SOCIETEID", entrepriseId);
                    command.SetParam("DTSUPPRESSION", dtSuppression);
                    resultat.Value = command.ExecuteScalar().CommandResultAsInt ?? 0;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
