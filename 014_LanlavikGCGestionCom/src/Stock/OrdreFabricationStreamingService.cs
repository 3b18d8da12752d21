/*
 * Carries manufacturing orders over a streamed service contract. Loading serializes the order with
 * DataContractSerializer into a memory stream returned to the client. Saving deserializes an order
 * from the incoming stream and hands it to OrdreFabricationService.
 */
using Lanlavik.Data;
using Lanlavik.GC.Gestioncom.ExternalEntities;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true, TransactionAutoCompleteOnSessionClose = true)]
	public class OrdreFabricationStreamingService : ServiceBase, IOrdreFabricationStreamingService		
	{
		public OrdreFabricationStreamResponse ChargerOrdreFabricationParId(OrdreFabricationStreamParameters parametres)
		{
			var resultat = new OrdreFabricationStreamResponse();

			MemoryStream stream = new MemoryStream();

			// The response and stream are released only once the operation completes, because WCF
			// reads the returned stream after this method has returned.
			OperationContext.Current.OperationCompleted += (sender, args) =>
			{
				resultat.Dispose();
				stream.Close();
			};

			// If the load fails, the order may be null; it is still serialized, and the error
			// travels to the client in Br.
			var retour = OrdreFabricationService.ChargerOrdreFabricationParId(parametres.OrdreFabricationId);
			var ordreFabrication = retour.Value;
			( new DataContractSerializer(typeof(OrdreFabrication)) ).WriteObject(stream, ordreFabrication);
			// The stream is rewound so the client reads the order from its first byte.
			stream.Position = 0;
			resultat.Stream = stream;
			resultat.Br = new BusinessResult();
			resultat.Br.Merge(retour);

			return resultat;
		}

		public OrdreFabricationEnregistrerStreamResponse SauverOrdreFabrication(OrdreFabricationEnregistrerStreamParameters ordreFabricationParameters)
		{
			var resultat = new OrdreFabricationEnregistrerStreamResponse();

            // With no incoming stream or a null deserialized order, Br is left unassigned in the
            // response.
            if (ordreFabricationParameters.InStream != null)
			{
				var serializer = new DataContractSerializer(typeof(OrdreFabrication));
				var ordreFabrication = (OrdreFabrication)serializer.ReadObject(ordreFabricationParameters.InStream);

				if (ordreFabrication != null)
				{
					resultat.Br = OrdreFabricationService.SauverOrdreFabrication(ordreFabrication);
				}
			}

			return resultat;
		}	
	}
}
