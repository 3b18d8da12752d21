// Missing from the first commit, written from its callers (part 009's ParamEntrFiscUIService, the client cache that
// the screens of parts 005 and 015 read): the contract operation giving every declaration setting of the domain.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IParamEntrFiscService
    {
        [OperationContract(Name = "ChargerListeParamEntrFiscParContrat")]
        List<ParamEntrFisc> ChargerListeParamEntrFisc(out BusinessResult businessResult);
    }

    public partial class ParamEntrFiscService
    {
        public List<ParamEntrFisc> ChargerListeParamEntrFisc(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return DAL.ParamEntrFiscDAL.ChargerListe(businessResult);
        }
    }
}
