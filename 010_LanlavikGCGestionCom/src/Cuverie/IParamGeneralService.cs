// Missing from the first commit, written from its implementation (part 006 ParamGeneralService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Parametres;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamGeneralService : IServiceBase
    {
        [OperationContract]
        ParamGeneral ChargerParamGeneral(out BusinessResult br);

        [OperationContract]
        void SauverParamGeneral(ParamGeneral paramGeneral, out BusinessResult br);

        [OperationContract]
        BusinessResult<FenetreParDefautCuverieEnum> ChargerFenetreParDefautCuverie();
    }
}
