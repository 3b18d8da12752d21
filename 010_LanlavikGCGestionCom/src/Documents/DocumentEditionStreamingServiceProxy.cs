/*
 * Writes and reads a single DocumentEdition on a stream with DataContractSerializer, and binds
 * ServiceProviderHelper to the document edition streaming contract. Both helpers use
 * DocumentEdition as the root type, so LireParametreSauver reads back what EcrireParametreSauver
 * wrote.
 */
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Documents
{
	public static class DocumentEditionStreamingHelper
	{
		public static void EcrireParametreSauver(DocumentEdition parametre, Stream stream)
		{
			DataContractSerializer dcs = new DataContractSerializer(typeof(DocumentEdition));
			dcs.WriteObject(stream, parametre);
		}

		public static DocumentEdition LireParametreSauver(Stream stream)
		{
			DataContractSerializer dcs = new DataContractSerializer(typeof(DocumentEdition));
			return (DocumentEdition)dcs.ReadObject(stream);
		}
	}
	
	public class DocumentEditionStreamingServiceProxy : ServiceProviderHelper<IDocumentEditionStreamingService>
	{
	}
}
