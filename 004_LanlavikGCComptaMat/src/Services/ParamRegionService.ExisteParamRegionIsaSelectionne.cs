// Missing from the first commit, written from its caller (the wine/alcohol record, through ParamRegionUIService): whether a
// tax warehouse of the domain has selected one of the maker's own regional settings (ParamRegion.EstParamRegionLanlavik).
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IParamRegionService
    {
        [OperationContract]
        bool ExisteParamRegionIsaSelectionne(out BusinessResult businessResult);
    }

    public partial class ParamRegionService
    {
        public bool ExisteParamRegionIsaSelectionne(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            bool existe;
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamRegionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.EntrFisc EF"
                    + " INNER JOIN GCComptaMat.ParamRegion PR ON PR.Id = EF.ParamRegionId WHERE EF.DomaineId = @DOMAINEID"
                    + " AND PR.EstParamRegionLanlavik = 1) THEN 1 ELSE 0 END"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    existe = command.ExecuteScalar().CommandResultAsInt == 1;
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return existe;
        }
    }
}
