// Missing from the first commit, written from its implementation (part 006 ParamUniteContenuService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamUniteContenuService : IServiceBase
    {
        [OperationContract(Name = "ChargerParamUniteContenu1")]
        ParamUniteContenu ChargerParamUniteContenu(out BusinessResult br);

        [OperationContract(Name = "ChargerParamUniteContenu2")]
        BusinessResult<ParamUniteContenu> ChargerParamUniteContenu();

        [OperationContract]
        void SauverParamUniteContenu(ParamUniteContenu paramUniteContenu, out BusinessResult br);
    }
}
