/*
 * Edits the links between one product and its articles on external connectors, then saves them and
 * flags the exported products. InitialiserCorrespondanceProduit checks that the product exists,
 * loads its links and sets the first one as current. The constructor hooks saving and also hooks
 * the setup of the variant lookup, which fills that lookup's filter from the selected row's
 * connector when that connector is Prestashop. On save, modified rows are sent as one list, and
 * after a successful save the products of the rows that have an external article code are flagged
 * for publication.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs {
	using Lanlavik.Windows.Data.Internal;


	public class SaisieCorrespondanceExterneProduitConnecteurModule : UIListModule<CorrespondanceProduitConnecteur, CorrespondanceProduitConnecteurView> {

		public SaisieCorrespondanceExterneProduitConnecteurModule() {
			//ce lookup charge les combinaisons de l'article en paramètre il est nécessaire de le configurer à la demande
			Manager.SaveExecuted += Manager_SaveExecuted;
			// Registered only for the variant-code column, so the handler runs whenever that
			// column's lookup is set up.
			DeclinaisonProduitPrestashopLookupModule.LookupEvents[CorrespondanceProduitConnecteurView.CodeDeclinaisonArticleExterneProperty].Initialize += SaisieCorrespondanceExterneProduitConnecteurModule_Initialize;
		}

		private void SaisieCorrespondanceExterneProduitConnecteurModule_Initialize(object sender,
			InitializeLookupModuleEventArgs<DeclinaisonProduitConnecteurLookupFilter> e) {
			// Only the first selected row is used; with nothing selected the lookup parameters are
			// left untouched.
			CorrespondanceProduitConnecteurView correspondanceProduitConnecteurView = CurrentItems.SelectedItems.FirstOrDefault();
			if(correspondanceProduitConnecteurView != null) {
				var correspondanceProduitConnecteurService = InstanceFor<ConnecteurUIService>();

				var connecteurResult =
					correspondanceProduitConnecteurService.DonnerElement(correspondanceProduitConnecteurView.ConnecteurId);

				if(CheckBusinessResult(connecteurResult)) {
					// Other connector types leave the parameters as they were, so the lookup gets
					// no site address, key or product code from this handler.
					if(connecteurResult.Value.TypeConnecteur == TypeConnecteurEnum.Prestashop) {
						e.Params.ConnecteurId = connecteurResult.Value.Id;
						e.Params.AdresseSiteWeb = connecteurResult.Value.AdresseSiteWeb;
						e.Params.CleConnecteur = connecteurResult.Value.Cle;
						e.Params.CodeLangueExterne = connecteurResult.Value.CodeLangueExterne;
						e.Params.CodeProduitExterne = correspondanceProduitConnecteurView.CodeArticleExterne;
					}
				}
			}
		}

		/// <summary>
		/// Permet d'initialiser la liste des CorrespondanceArticles pour un produit donné.
		/// </summary>
		/// <param name="produitId">identifiant du produit</param>
		public void InitialiserCorrespondanceProduit(Guid produitId) {

			var produitService = InstanceFor<ProduitDataProvider>().ProduitUIService;
			var produitResult = produitService.DonnerElement(produitId);

			if(CheckBusinessResult(produitResult)) {
				if(produitResult.Value == null) {
					// A missing product puts the module in a critical state, and the block below
					// then skips loading the links.
					IsCriticalState = true;
				}
			}
			
			if(!IsCriticalState) {
				var serviceResult = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeCorrespondanceProduitConnecteurParProduit(produitId);
				if(CheckBusinessResult(serviceResult) && serviceResult.Value != null) {

					foreach(var itemProduit in serviceResult.Value) {
						// Variants are requested only for links that already have a variant code;
						// the connector is fetched again for each such link.
						if(!itemProduit.CodeDeclinaisonArticleExterne.IsNullOrEmpty()) {
							var connecteurService = InstanceFor<ConnecteurUIService>();
							var connecteurResult = connecteurService.DonnerElement(itemProduit.ConnecteurId);
							if(CheckBusinessResult(connecteurResult)) {
								PrestashopFiltre presthashopFiltre = new PrestashopFiltre {
									AdresseSiteWeb = connecteurResult.Value.AdresseSiteWeb,
									CleSiteWeb = connecteurResult.Value.Cle,
									CodeProduitExterne = itemProduit.CodeArticleExterne,
									ConnecteurId = connecteurResult.Value.Id,
									CodeLangueExterne = connecteurResult.Value.CodeLangueExterne
								};

								// Only the business result of this call is checked, so its errors
								// get reported; the returned variant list is not kept by this
								// method.
								CheckBusinessResult(InstanceFor<DeclinaisonProduitConnecteurUIService>().ChargerListeAvecFiltre(presthashopFiltre));
							}
						}
					}
					// Loading runs even when some connector or variant calls above failed, because
					// those failures do not stop the loop.
					CurrentEntities.LoadFrom(serviceResult.Value);
					CurrentItems.MoveCurrentToFirst();
				}
			}

		}

		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e) {
			// With no modified rows nothing is sent, and no product is flagged.
			if(!ModifiedEntities.IsNullOrEmpty()) {
				if(CheckBusinessResult(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeCorrespondanceProduitConnecteurs(ModifiedEntities.ToList()))) {
					// Takes only rows with an external article code; for example, three modified
					// rows where two have a code give two product ids, and the same id appears
					// twice if both rows belong to one product.
					var articlesExternes = ModifiedEntities.Where(x => !x.CodeArticleExterne.IsNullOrEmpty()).Select(x => x.ProduitId).ToList();
					if(!articlesExternes.IsNullOrEmpty()) {
						// Runs only after the save succeeded, so products are never flagged for
						// links that were not stored.
						ArticleInteropServiceProxy.Instance.MajEstPublieExportConnecteurListeArticle(articlesExternes);
					}
				}
			}
		}
	}
}
