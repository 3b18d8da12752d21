// Missing from the first commit, written from its implementation (part 006 ParamAnalyseService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamAnalyseService : IServiceBase
    {
        [OperationContract]
        BusinessResult<ParamAnalyse> ChargerParamAnalyse();

        [OperationContract]
        BusinessResult SauverEditionDegustationProfilMesuresId(Guid? profilMesuresId);
    }
}
