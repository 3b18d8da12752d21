/*
 * Writes and reads a single Reconditionnement on a stream with DataContractSerializer, and binds
 * ServiceProviderHelper to the reconditionnement streaming contract. Lire casts the result to
 * Reconditionnement, so it expects a stream written with that root type, which is what Ecrire
 * produces.
 */
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
	public static class ReconditionnementStreamingHelper
	{
		public static void Ecrire(Reconditionnement reponse, Stream stream)
		{
			DataContractSerializer dcs = new DataContractSerializer(typeof(Reconditionnement));
			dcs.WriteObject(stream, reponse);
		}
		
		public static Reconditionnement Lire(Stream stream)
		{
			DataContractSerializer dcs = new DataContractSerializer(typeof(Reconditionnement));
			return (Reconditionnement)dcs.ReadObject(stream);
		}
	}
	
	public class ReconditionnementStreamingServiceProxy : ServiceProviderHelper<IReconditionnementStreamingService>
	{
	}
}
