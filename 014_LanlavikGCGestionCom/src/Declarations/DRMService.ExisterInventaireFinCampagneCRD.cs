// Missing from the first commit, written from its caller (part 015's inventory module): whether an end-of-campaign CRD
// inventory (GCGestCom.Inventaire of type FinCampagneCRD, depots in GCGestCom.InventaireDepot, the depot's fiscal warehouse
// in GCGestCom.DepotSociete, as InventaireDAL joins them) is dated on the day for the fiscal warehouse.
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class DRMService
    {
        public bool ExisterInventaireFinCampagneCRD(Guid entrFiscId, DateTime dt, BusinessResult businessResult)
        {
            var resultat = new BusinessResult<bool>();
            using (var session = new GCDataAccessSession(resultat, typeof(DRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT COUNT(*) FROM GCGestCom.Inventaire I"
                    + " INNER JOIN GCGestCom.InventaireDepot ID ON ID.DomaineId = I.DomaineId AND ID.InventaireId = I.Id"
                    + " INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = ID.DomaineId AND DS.SocieteId = I.SocieteId AND DS.DepotId = ID.DepotId"
                    + " WHERE I.DomaineId = @DOMAINEID AND I.TypeInventaireId = @TYPEINVENTAIREID AND DS.EntrFiscId = @ENTRFISCID"
                    + " AND I.Dt >= @DT AND I.Dt < DATEADD(DAY, 1, @DT)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("TYPEINVENTAIREID", StockCst.TypeInventaireEnum.FinCampagneCRD.GetDataValue());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DT", dt.Date);
                    resultat.Value = Convert.ToInt32(command.ExecuteScalar().CommandResult) > 0;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (businessResult != null)
            {
                businessResult.Merge(resultat);
            }
            return resultat.Value;
        }
    }
}
