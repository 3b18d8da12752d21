// Missing from the first commit, written from its caller (part 005's regional settings, before the electronic DRM is switched
// on): the INAO appellation filled in on the domain's wines and spirits that have none, from their INAO product (the
// appellation of the product's denomination, as the INAO tables GCComptaMat.INAOProduit and INAODenomination link them). A wine
// without an INAO product keeps no appellation.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        BusinessResult RemplirInaoNulVinAlc();
    }

    public partial class VinAlcService
    {
        public BusinessResult RemplirInaoNulVinAlc()
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE V SET V.InaoAppellationId = D.InaoAppelationId"
                    + " FROM GCComptaMat.VinAlc V INNER JOIN GCComptaMat.INAOProduit P ON P.Id = V.InaoProduitId"
                    + " INNER JOIN GCComptaMat.INAODenomination D ON D.Id = P.InaoDenominationId"
                    + " WHERE V.DomaineId = @DOMAINEID AND V.InaoAppellationId IS NULL"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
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
