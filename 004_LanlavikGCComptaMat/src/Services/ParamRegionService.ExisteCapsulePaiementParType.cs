// Missing from the first commit, written from its callers (part 014 ParamStockService, 015's stock settings screens): whether
// a bonded warehouse of the domain pays its capsules in this mode (its own modes EntrFisc.ModePaieCapsPerso/ModePaieCapsBanal,
// or the mode of its regional setting, read as code columns like ParamRegionService reads them).
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IParamRegionService
    {
        [OperationContract]
        bool ExisteCapsulePaiementParType(string modePaieCapsId, out BusinessResult businessResult);
    }

    public partial class ParamRegionService
    {
        public bool ExisteCapsulePaiementParType(string modePaieCapsId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            bool existe;
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamRegionService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT CASE WHEN EXISTS (SELECT 1 FROM GCComptaMat.EntrFisc EF"
                    + " LEFT JOIN GCComptaMat.ParamRegion PR ON PR.Id = EF.ParamRegionId WHERE EF.DomaineId = @DOMAINEID"
                    + " AND (EF.ModePaieCapsPersoId = @MODE OR EF.ModePaieCapsBanalId = @MODE OR PR.ModePaieCapsId = @MODE)) THEN 1 ELSE 0 END"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MODE", modePaieCapsId);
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
