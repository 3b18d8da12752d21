// Missing from the first commit, written from its callers (part 006 CuverieDataProviderService, part 005's regional settings
// screen through IParamEntrFiscService): the rest of ParamEntrFiscService (ParamEntrFiscService.ChargerParamEntrFiscParEntrFiscId.cs beside it), the settings read by their own
// id from the table and columns ParamEntrFiscDAL reads, and the contract the GC server start hosts.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [ServiceContract]
    public partial interface IParamEntrFiscService
    {
        [OperationContract]
        ParamEntrFisc ChargerParamEntrFiscParId(Guid paramEntrFiscId, out BusinessResult businessResult);
    }

    public partial class ParamEntrFiscService : ServiceBase, IParamEntrFiscService
    {
        public ParamEntrFisc ChargerParamEntrFiscParId(Guid paramEntrFiscId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ParamEntrFiscDAL.ChargerParamEntrFiscParId(paramEntrFiscId, businessResult);
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class ParamEntrFiscDAL
    {
        /// <summary>The declaration settings of this id (null when none).</summary>
        public static ParamEntrFisc ChargerParamEntrFiscParId(Guid paramEntrFiscId, BusinessResult businessResult)
        {
            return LectureParametre.ChargerUn<ParamEntrFisc>(businessResult, typeof(ParamEntrFiscDAL), Proprietes,
                "SELECT {0} FROM GCComptaMat.ParamEntrFisc WHERE DomaineId = @DOMAINEID AND Id = @ID", paramEntrFiscId);
        }
    }
}
