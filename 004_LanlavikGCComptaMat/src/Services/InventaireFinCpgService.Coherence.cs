// Missing from the first commit, written from its callers (part 005's DRM print screen, through IInventaireFinCpgService):
// the check that the end-of-campaign inventory of a warehouse is there before the first DRM of a new campaign is printed
// definitively. No file shows the check; chosen, from the tables the other ComptaMat services name: only with the stock
// module (the inventory is taken from the stock), and only for the first month of a campaign of the warehouse
// (GCComptaMat.Campagne.DtDebut in that month); then a line of a non-cancelled end-of-campaign inventory
// (GCComptaMat.InventaireFinCpg/InventaireFinCpgDetail) of the warehouse dated in the month before must exist, otherwise
// the print is refused (ImpressionDRM.ManqueInventaireFinCampagne).
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class InventaireFinCpgService : ServiceBase, IInventaireFinCpgService
    {
        public BusinessResult VerifierCoherenceInventaireFinCampagne(DateTime moisDeclaration, Guid entrFiscId, bool gereCapsuleComptaMat, bool possedeModuleStocksActif)
        {
            var businessResult = new BusinessResult();
            if (!possedeModuleStocksActif)
            {
                return businessResult;
            }
            var debutMois = new DateTime(moisDeclaration.Year, moisDeclaration.Month, 1);
            using (var session = new GCDataAccessSession(businessResult, typeof(InventaireFinCpgService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT (SELECT COUNT(*) FROM GCComptaMat.Campagne C WHERE C.DomaineId = @DOMAINEID AND C.EntrFiscId = @ENTRFISCID"
                    + " AND C.DtDebut >= @DEBUTMOIS AND C.DtDebut < @FINMOIS) AS NbCampagne,"
                    + " (SELECT COUNT(*) FROM GCComptaMat.InventaireFinCpgDetail D INNER JOIN GCComptaMat.InventaireFinCpg I ON I.DomaineId = D.DomaineId AND I.Id = D.InventaireFinCpgId"
                    + " WHERE D.DomaineId = @DOMAINEID AND D.EntrFiscId = @ENTRFISCID AND I.Annule = 0 AND D.Dt >= @DEBUTMOISPRECEDENT AND D.Dt < @DEBUTMOIS) AS NbLigne"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DEBUTMOIS", debutMois);
                    command.SetParam("FINMOIS", debutMois.AddMonths(1));
                    command.SetParam("DEBUTMOISPRECEDENT", debutMois.AddMonths(-1));
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read() && Convert.ToInt32(lecteur["NbCampagne"]) > 0 && Convert.ToInt32(lecteur["NbLigne"]) == 0)
                        {
                            businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInventaireFinCampagne, BusinessErrorResComptaMat.ImpressionDRM.ManqueInventaireFinCampagne);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
    }
}
