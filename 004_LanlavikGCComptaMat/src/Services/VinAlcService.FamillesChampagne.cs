// Missing from the first commit, written from its name and its caller (part 009's ActivationModuleDataProvider, which brings the
// champagne families in line with the excise-accounting rules before it creates the missing ones when the cellar register is
// activated). No file shows the update: chosen, the rule the champagne family creation follows (FamVinAlcDataProvider, part
// 015: the champagne wines are AOP), applied to the wines/alcohols of the domain's existing product families (GCGestCom.FamPdt,
// as FamArtDAL joins it) whose appellation is AOP Champagne or its base wine.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IVinAlcService
    {
        [OperationContract]
        BusinessResult MiseAjourFamillesChampagne();
    }

    public partial class VinAlcService
    {
        public BusinessResult MiseAjourFamillesChampagne()
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(VinAlcService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE VA SET VA.QualiteAlcId = @QUALITE"
                    + " FROM GCComptaMat.VinAlc VA INNER JOIN GCGestCom.FamPdt FPDT ON FPDT.DomaineId = VA.DomaineId AND FPDT.VinAlcId = VA.Id"
                    + " WHERE VA.DomaineId = @DOMAINEID AND (VA.InaoAppellationId = @APPELLATIONCHAMPAGNE OR VA.InaoAppellationId = @APPELLATIONCHAMPAGNEBASE)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("QUALITE", ParametreCst.QualitesAlcCode.AOP);
                    command.SetParam("APPELLATIONCHAMPAGNE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE);
                    command.SetParam("APPELLATIONCHAMPAGNEBASE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);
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
