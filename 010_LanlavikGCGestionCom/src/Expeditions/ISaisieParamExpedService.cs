/*
 * Declares a WCF contract that saves a ParamExped together with a list of FamArt and reports
 * errors through an out BusinessResult.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    [ServiceContract]
    [StandardFaults]
    public interface ISaisieParamExpedService : IServiceBase
    {
        [OperationContract]
        void Sauver(ParamExped paramExped, List<FamArt> libSubsts, out BusinessResult br);
    }
}
