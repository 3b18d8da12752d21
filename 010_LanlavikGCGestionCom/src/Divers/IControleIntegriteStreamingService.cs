/*
 * Declares a streaming WCF contract with one operation. It loads integrity-control data that
 * matches ControleIntegriteChargerParameters and returns it in a
 * ControleIntegriteChargerStreamResponse.
 */
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Divers
{
	[ServiceContract]
	[StandardFaults]
	public interface IControleIntegriteStreamingService : IServiceBase
    {
        [OperationContract]
	    ControleIntegriteChargerStreamResponse ChargerControleIntegriteAvecFiltre(
	        ControleIntegriteChargerParameters controleIntegriteChargerParameters);

    }
}
