/*
 * Declares a streaming WCF contract whose single operation returns a StreamResponse built from
 * ArchiveExerciceParameters.
 */
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Divers
{
	[ServiceContract]
	[StandardFaults]
	public interface IArchiveExerciceStreamingService : IServiceBase
	{
		[OperationContract]
		StreamResponse ChargerListeDetail(ArchiveExerciceParameters parameter);
	}
}
