/*
 * Serializes a list of ArchiveExerciceDetail to and from a stream with DataContractSerializer, and
 * binds ServiceProviderHelper to the archive streaming contract. Both helpers build the serializer
 * for IList<ArchiveExerciceDetail>, so the reader expects exactly the root type the writer
 * produced.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
	public static class ArchiveExerciceStreamingHelper
	{
		public static void EcrireReponseChargerListeDetail(IList<ArchiveExerciceDetail> reponse, Stream stream)
		{
			DataContractSerializer dcs = new DataContractSerializer(typeof(IList<ArchiveExerciceDetail>));
			dcs.WriteObject(stream, reponse);
		}
		
		public static IList<ArchiveExerciceDetail> LireReponseChargerListeDetail(Stream stream)
		{
			DataContractSerializer dcs = new DataContractSerializer(typeof(IList<ArchiveExerciceDetail>));
			// The cast succeeds only if the stream holds an IList<ArchiveExerciceDetail> root, as
			// EcrireReponseChargerListeDetail writes.
			return (IList<ArchiveExerciceDetail>)dcs.ReadObject(stream);
		}
	}
	
	public class ArchiveExerciceStreamingServiceProxy : ServiceProviderHelper<IArchiveExerciceStreamingService>
	{
	}
}
