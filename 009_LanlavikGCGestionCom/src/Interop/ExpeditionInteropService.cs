using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Interop
{
	public sealed class ExpeditionInteropServiceProxy
	{
		/// <summary>
		/// Constructeur privé
		/// </summary>
		private ExpeditionInteropServiceProxy()
			: base()
		{
		}

		#region InteropService

		public static IExpeditionInteropService Instance { get { return _instance; } }

		static IExpeditionInteropService _instance = new ExpeditionInteropService();

		#endregion
	}

	public class ExpeditionInteropService : InteropServiceBase, IExpeditionInteropService
	{
		/// <summary>
		/// Constructeur par défaut 
		/// </summary>
		public ExpeditionInteropService() { }

		/// <summary>
		/// Enregistre une expedition et éventuellement les documents impactés
		/// </summary>
		/// <returns>Numéro de l'expédition</returns>
		public int Sauver(Lanlavik.GC.GestionCom.Expeditions.Expedition expedition, List<DocumentInformationExpedition> listeDocumentInformation, bool fusionExpedition, List<DocumentBase> listeDocumentSupprimes, out BusinessResult br)
		{
			br = new BusinessResult();
			BusinessResult br2;

			int retourInterne = 0;
			int retourExterne = 0;

			// The local store is saved first (false flag); the documents receive its number until
			// the committed save below returns its own.
			retourInterne = ServiceProviderHelper<IExpeditionService>.Instance.Sauver(expedition, false, fusionExpedition, listeDocumentSupprimes, out br2);
			br.Merge(br2);

			//only if was OK
			if (br.IsSuccess)
			{
				// The first entry is read to compare numbers, so the list must hold at least one
				// entry once the local save succeeds.
				BusinessResult br3;

				//change NrExpedition with retourInterne;
				if (retourInterne != listeDocumentInformation[0].NrExpedition)
				{
					foreach (DocumentInformationExpedition docInfoExp in listeDocumentInformation)
					{
						docInfoExp.NrExpedition = retourInterne;
					}
				}

				//update documents information expeditions
				DocumentInteropServiceProxy.Instance.MiseAJourInformationsExpedition(listeDocumentInformation, out br3);
				br.Merge(br3);

				if (br.IsSuccess)
				{
					// The external save runs only after the local save and the document update
					// both succeeded.
					retourExterne = ServiceProviderHelper<IExpeditionService>.Instance.Sauver(expedition, true, fusionExpedition, listeDocumentSupprimes, out br2);
					br.Merge(br2);

					//only if was OK
					if (br.IsSuccess && retourExterne != retourInterne)
					{
						//change NrExpedition with retourExterne;
						foreach (DocumentInformationExpedition docInfoExp in listeDocumentInformation)
						{
							// Documents take the number that the external store returned.
							docInfoExp.NrExpedition = retourExterne;
						}

						//update documents information expeditions
						DocumentInteropServiceProxy.Instance.MiseAJourInformationsExpedition(listeDocumentInformation, out br3);
						br.Merge(br3);
					}
				}

			}

			// The external number is returned once the external save succeeded, else the local one.
			return br.IsSuccess ? retourExterne : retourInterne;
		}


	}
}
