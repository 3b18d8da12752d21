using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// WCF contract for loading the register cash settings of one currency, identified by its
    /// string code. Errors come back through the out BusinessResult.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamCaisseMonnaieService : IServiceBase
    {
        /// <summary>
        /// Service permettant de charger un ParamCasseMonnaie suivant une devise
        /// </summary>
        /// <param name="devise"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        [OperationContract]
        TPVParamCaisseMonnaie ChargerTPVParamCaisseMonnaie(string devise, out BusinessResult br);
    }
}
