/*
 * Declares the streaming WCF contract for saisie décentralisée synchronisation. Exporter and
 * Integrer share one parameter type and one response type, and saving and loading attachments on
 * the synchro server share another pair. No operation returns a BusinessResult directly; each uses
 * its own streamed message type.
 */
using System.ServiceModel;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Divers
{
	[ServiceContract]
	[StandardFaults]
    public interface ISynchroSaisieDecentraliseeStreamingService : IServiceBase
	{
		[OperationContract]
		SynchroSaisieDecentraliseEnvoiStreamResponse Exporter(SynchroSaisieDecentraliseEnvoiStreamParameters parametre);

		[OperationContract]
		SynchroSaisieDecentraliseEnvoiStreamResponse Integrer(SynchroSaisieDecentraliseEnvoiStreamParameters parametre);

		[OperationContract]
		SynchroWebServiceStreamResponse SauverPieceJointeServeurSynchroSD(SynchroWebServiceStreamParameters parametre);

		[OperationContract]
		SynchroWebServiceStreamResponse ChargerPieceJointeServeurSynchroSD(SynchroWebServiceStreamParameters parametre);
	}
}
