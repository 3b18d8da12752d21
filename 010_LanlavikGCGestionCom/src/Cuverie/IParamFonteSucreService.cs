// Missing from the first commit, written from its implementation (part 006 src/Parametres/ParamFonteSucreService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamFonteSucreService : IServiceBase
    {
        [OperationContract]
        BusinessResult<ParamFonteSucre> ChargerParamFonteSucre();

        [OperationContract]
        BusinessResult SauvegarderParamFonteSucre(ParamFonteSucre paramFonteSucre);
    }
}
