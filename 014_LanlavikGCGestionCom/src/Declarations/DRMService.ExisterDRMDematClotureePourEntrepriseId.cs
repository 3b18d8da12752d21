// Missing from the first commit, written from the contract member's caller (part 015's bag-in-box/bottle switch of a
// capsule): whether a DRM whose electronic balance was sent (BalanceDematEnvoye, as ExisterDRMDematClotureePourEntrFiscId
// reads it) exists for one of the company's tax warehouses (GCComptaMat.EntrFisc.SocieteId).
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class DRMService
    {
        public BusinessResult<bool> ExisterDRMDematClotureePourEntrepriseId(Guid entrepriseId)
        {
            var resultat = new BusinessResult<bool>();
            using (var session = new GCDataAccessSession(resultat, typeof(DRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.DRM D"
                    + " INNER JOIN GCComptaMat.EntrFisc EF ON EF.DomaineId = D.DomaineId AND EF.Id = D.EntrFiscId"
                    + " WHERE D.DomaineId = @DOMAINEID AND EF.SocieteId = @SOCIETEID AND D.BalanceDematEnvoye = 1) THEN 1 ELSE 0 END"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("SOCIETEID", entrepriseId);
                    resultat.Value = command.ExecuteScalar().CommandResultAsInt == 1;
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
