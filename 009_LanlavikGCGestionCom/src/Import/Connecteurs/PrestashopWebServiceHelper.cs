/*
 * Moves data between the commercial management side and a PrestaShop shop's XML REST web service.
 * It reads order states, languages, taxes, product combinations, orders with their lines and
 * products, and clients with their addresses and countries. It writes order state changes,
 * products, combination prices and stock quantities. Each call to the shop goes through a new
 * WebServiceRESTHelper in XML mode, with the URL and headers built by PrestashopRules from the
 * site address and key, and the shop's error object is merged into the returned BusinessResult so
 * callers only test IsSuccess. Writes fetch the current resource or a blank schema with GET, have
 * PrestashopRules fill it, then send it back with POST or PUT, and large reads are cut into pages
 * or id batches of 100.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;
	using System.Globalization;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom;
	using Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop;
	using Lanlavik.ServiceModel;
	
	/// <summary>
	/// Holds no state except the static order-id set below; each method creates its own
	/// WebServiceRESTHelper instead of reusing one across methods.
	/// </summary>
	public static class PrestashopWebServiceHelper
	{
		#region Fields
		/// <summary>
		/// Order ids already sent to the integration check during the current document load;
		/// HashSet.Add returning false is how a repeated id is skipped. Being static, it is shared
		/// by every caller in the process, and only the public ChargerDonneesDocumentsPrestashop
		/// clears it, after its paging loop ends.
		/// </summary>
		private static HashSet<string> _listeDocumentsPrestashop = new HashSet<string>();
		
		/// <summary>
		/// Page size for offset-based listing (RangPileDebut advances by this amount) and batch
		/// size for id-list requests. A page whose count differs from it is taken as the last one,
		/// so changing it changes both the request size and the end-of-data test.
		/// </summary>
		private const int _nbPaquetDonneesACharger = 100;
		#endregion

		#region Methods (public static)
		/// <summary>
		/// Starts from an empty list and fills it with the shop's order states only when the
		/// request succeeds and the shop sends at least one state.
		/// </summary>
		public static BusinessResult<List<EtatCommandePrestashop>> ChargerListeEtatsDocumentsPrestashop(PrestashopFiltre filtre)
		{
			Requires.NotNull(filtre, "filtre");
			
			BusinessResult<List<EtatCommandePrestashop>> brEtatsDocument = new BusinessResult<List<EtatCommandePrestashop>>();
			brEtatsDocument.Value = new List<EtatCommandePrestashop>();
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			// The out error object is turned into business errors and merged before IsSuccess is
			// tested below, so that test covers both the request result and any shop-side errors.
			BusinessResult<PrestashopBase> brEtatsDocumentPrestashop = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeEtatsDocumentsPrestashop(filtre.AdresseSiteWeb), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			brEtatsDocument.Merge(brEtatsDocumentPrestashop);
			
			brEtatsDocument.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			if (brEtatsDocument.IsSuccess && brEtatsDocumentPrestashop.Value != null && !brEtatsDocumentPrestashop.Value.EtatsCommandes.IsNullOrEmpty())
			{
				brEtatsDocument.Value.AddRange(brEtatsDocumentPrestashop.Value.EtatsCommandes);
			}
			
			return brEtatsDocument;
		}
		
		/// <summary>
		/// Applies the same new state id to each order id in turn, one GET and one POST per order.
		/// Only successful reports are added to the list, and the first failure stops the loop, so
		/// orders after it are left untouched; a null or empty id list returns an empty report
		/// without any request.
		/// </summary>
		public static BusinessResult<List<RapportSynchroConnecteur>> SauverListeEtatsDocumentsPrestashop(PrestashopFiltre filtre, List<string> listeIdsDocumentsPrestashop, string nouveauEtatDocumentIdPrestashop)
		{
			BusinessResult<List<RapportSynchroConnecteur>> rapportErreursModification = new BusinessResult<List<RapportSynchroConnecteur>>();
			rapportErreursModification.Value = new List<RapportSynchroConnecteur>();
			
			if (!listeIdsDocumentsPrestashop.IsNullOrEmpty())
			{
				foreach (string documentPrestashopId in listeIdsDocumentsPrestashop)
				{
					BusinessResult<RapportSynchroConnecteur> brEtatDocument = ModifierEtatDocumentPrestashop(filtre, documentPrestashopId, nouveauEtatDocumentIdPrestashop);
					rapportErreursModification.Merge(brEtatDocument);
					if (brEtatDocument.Value != null && brEtatDocument.IsSuccess)
					{
						rapportErreursModification.Value.Add(brEtatDocument.Value);
					}
					// Tested on the accumulated result, so once any order has failed the loop
					// stops.
					if (!rapportErreursModification.IsSuccess)
					{
						break;
					}
				}
			}
			
			return rapportErreursModification;
		}
		
		/// <summary>
		/// Fetches the order-history resource (not a specific order), has PrestashopRules fill it
		/// with the order id and the target state, and POSTs it to the same address. Errors of the
		/// GET are written onto the report itself, while errors of the POST are merged into the
		/// business result.
		/// </summary>
		private static BusinessResult<RapportSynchroConnecteur> ModifierEtatDocumentPrestashop(PrestashopFiltre filtre, string documentPrestashopId, string nouveauEtatDocumentIdPrestashop)
		{
			BusinessResult<RapportSynchroConnecteur> rapportErreurs = new BusinessResult<RapportSynchroConnecteur>();
			// The report is created up front with the order id as Code so that errors from either
			// request can be attached to it even when nothing else comes back.
			rapportErreurs.Value = new RapportSynchroConnecteur { Code = documentPrestashopId, TypeDonneesSyncho = TypeDonneesSynchroConnecteurEnum.Ventes };
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			
			BusinessResult<XmlDocument> xmlHistoriqueEtatDocPrestashop = requeteurRestHelper.LancerRequeteGET<XmlDocument, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererProprietesHistoriqueEtatDocPrestashop(filtre.AdresseSiteWeb), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			rapportErreurs.Merge(xmlHistoriqueEtatDocPrestashop);
			PrestashopRules.AjouterErreursSynchroConnecteurDepuisErreursPrestashop(rapportErreurs.Value, erreurs);
			
			if (rapportErreurs.IsSuccess)
			{
				XmlDocument xmlSauvegardeHistoriqueDocument = PrestashopRules.AlimenterXmlSauvegardeHistoriqueEtatDocumentPrestashop(xmlHistoriqueEtatDocPrestashop.Value, documentPrestashopId, nouveauEtatDocumentIdPrestashop);
				
				BusinessResult<PrestashopBase> brModification = requeteurRestHelper.LancerRequetePOST<XmlDocument, PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererProprietesHistoriqueEtatDocPrestashop(filtre.AdresseSiteWeb), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), xmlSauvegardeHistoriqueDocument, out erreurs);
				rapportErreurs.Merge(brModification);
				rapportErreurs.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			}

			return rapportErreurs;
		}
		
		/// <summary>
		/// Pushes each GC product, keyed by its GC id, to the shop: a product with no shop id is
		/// created, one with a shop id is updated. Quantities are checked first, creation uses a
		/// blank product schema fetched once for the whole batch, and the GC-to-shop id mappings of
		/// newly created products are saved through IConnecteurService after the loop.
		/// </summary>
		public static BusinessResult<List<RapportSynchroConnecteur>> SauverListeProduitsPrestashop(PrestashopFiltre filtre, Dictionary<Guid, Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop> dicoProduitsPrestashop)
		{
			Requires.NotNull(filtre, "filtre");
			Requires.NotNull(dicoProduitsPrestashop, "dicoProduitsPrestashop");
			
			BusinessResult<List<RapportSynchroConnecteur>> rapportErreursModification = new BusinessResult<List<RapportSynchroConnecteur>>();
			rapportErreursModification.Value = new List<RapportSynchroConnecteur>();
			
			// An empty dictionary returns an empty report before any web-service call.
			if (dicoProduitsPrestashop.IsNullOrEmpty())
			{
				return rapportErreursModification;
			}
			
			List<CorrespondanceProduitConnecteur> listeProduitsGCCreesSurConnecteur = new List<CorrespondanceProduitConnecteur>();
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			
			// This single GET of the product schema serves every creation in the loop below; if it
			// fails, no product is sent at all.
			BusinessResult<XmlDocument> xmlBaseComplete = requeteurRestHelper.LancerRequeteGET<XmlDocument, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererProprietesProduitPrestashop(filtre.AdresseSiteWeb), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			rapportErreursModification.Merge(xmlBaseComplete);
			rapportErreursModification.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			if (!rapportErreursModification.IsSuccess || xmlBaseComplete.Value == null)
			{
				return rapportErreursModification;
			}
			
			foreach (Guid produitGCId in dicoProduitsPrestashop.Keys)
			{
				RapportSynchroConnecteur rapportModif = new RapportSynchroConnecteur
				{
					Code = dicoProduitsPrestashop[produitGCId].CodeGc,
					TypeDonneesSyncho = TypeDonneesSynchroConnecteurEnum.Produits
				};
				
				// A quantity rejected here is reported through its own entry and the product is
				// skipped with no request; the overall result is not merged with anything, so it
				// stays successful and the loop moves on to the next product.
				if (!PrestashopRules.ControlerStockSansDecimales(dicoProduitsPrestashop[produitGCId].Quantite, rapportModif))
				{
					rapportErreursModification.Value.Add(rapportModif);
				}
					
				else if (dicoProduitsPrestashop[produitGCId].Id.IsNullOrEmpty())
				{
					BusinessResult<CorrespondanceProduitConnecteur> brAjoutProduit = AjouterProduitPrestashop(filtre, dicoProduitsPrestashop[produitGCId], produitGCId, xmlBaseComplete.Value);
					PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(rapportModif, brAjoutProduit);
					rapportErreursModification.Merge(brAjoutProduit);
					// The creation report joins the list whether it succeeded or not, unlike the
					// update branch below, which keeps only successful reports.
					rapportErreursModification.Value.Add(rapportModif);
					
					// The break comes after the report is added, so the failing product still
					// appears in the list.
					if (!rapportErreursModification.IsSuccess)
					{
						break;
					}
					
					if (brAjoutProduit.Value != null)
					{
						listeProduitsGCCreesSurConnecteur.Add(brAjoutProduit.Value);
					}
				}
				else
				{
					BusinessResult<RapportSynchroConnecteur> brModifProduit = ModifierProduitPrestashop(filtre, dicoProduitsPrestashop[produitGCId]);
					// Errors of the update are copied onto its own report before the merge, but
					// that report joins the list only when the update succeeded.
					PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(brModifProduit.Value, brModifProduit);
					rapportErreursModification.Merge(brModifProduit);
					
					if (brModifProduit.Value != null && brModifProduit.IsSuccess)
					{
						rapportErreursModification.Value.Add(brModifProduit.Value);
					}
					if (!rapportErreursModification.IsSuccess)
					{
						break;
					}
				}
			}
			
			// Runs even after a break, so products created before a failure still get their
			// GC-to-shop mapping saved.
			if (listeProduitsGCCreesSurConnecteur.IsNotNullOrEmpty())
			{
				// All new mappings are saved in one call; its result is merged, so a failed save
				// turns the whole report into a failure.
				rapportErreursModification.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeCorrespondanceProduitConnecteurs(listeProduitsGCCreesSurConnecteur));
			}
			
			return rapportErreursModification;
		}
		
		/// <summary>
		/// Creates one product: POST of the blank schema filled from the product (the filler gets
		/// true here, false on update), then the quantity is written to the first stock entry the
		/// shop returns, and finally the GC-to-shop mapping is built. The mapping is set only when
		/// every step succeeded, so a null Value tells the caller there is nothing to save.
		/// </summary>
		private static BusinessResult<CorrespondanceProduitConnecteur> AjouterProduitPrestashop(PrestashopFiltre filtre, Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop produitPrestashop, Guid produitGCId, XmlDocument xmlBaseProduits)
		{
			BusinessResult<CorrespondanceProduitConnecteur> brCorrespondanceProduit = new BusinessResult<CorrespondanceProduitConnecteur>();
			
			// Pour le moment, on n'a pas le choix de forcer une valeur par défaut au niveau du prix du produit
			if (produitPrestashop.PrixVenteHT.IsNullOrEmpty())
			{
				// Written onto the product object itself before the XML is built from it.
				produitPrestashop.PrixVenteHT = "0";
			}
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			
			XmlDocument xmlProduit = PrestashopRules.AlimenterXmlSauvegardeProduitPrestashop(xmlBaseProduits, produitPrestashop, true);
			BusinessResult<PrestashopBase> brProduit = requeteurRestHelper.LancerRequetePOST<XmlDocument, PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeProduitsPrestashop(filtre.AdresseSiteWeb), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), xmlProduit, out erreurs);
			brCorrespondanceProduit.Merge(brProduit);
			brCorrespondanceProduit.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			// Requires both success and a null error object; any error object returned by the POST
			// stops the stock update and the mapping.
			if (brCorrespondanceProduit.IsSuccess && erreurs == null)
			{
				if (brProduit.Value.Produit.Association != null && !brProduit.Value.Produit.Association.StocksProduit.IsNullOrEmpty())
				{
					// Only the first stock entry of the created product gets the quantity; with no
					// stock entry or an empty quantity, no stock request is made.
					StockProduitPrestashop stockProduitPrestashop = brProduit.Value.Produit.Association.StocksProduit.FirstOrDefault();
					if (stockProduitPrestashop != null && !produitPrestashop.Quantite.IsNullOrEmpty())
					{
						BusinessResult brStock = ModifierStockProduitPrestashop(filtre, stockProduitPrestashop.Id, produitPrestashop.Quantite);
						brCorrespondanceProduit.Merge(brStock);
					}
				}
				
				// Tested again because the stock update may have added an error.
				if (brCorrespondanceProduit.IsSuccess)
				{
					CorrespondanceProduitConnecteur cp = new CorrespondanceProduitConnecteur{CodeArticleExterne = brProduit.Value.Produit.Id, ConnecteurId = filtre.ConnecteurId, ProduitId = produitGCId};
					brCorrespondanceProduit.Value = cp;
				}
			}
			
			return brCorrespondanceProduit;
		}
		
		/// <summary>
		/// Loads the light data of the given shop products in one GET, sending the whole id list
		/// without the 100-id batching used for order products.
		/// </summary>
		public static BusinessResult<List<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop>> ChargerListeProduitPrestashop(List<string> listeProduitPrestashopId, Connecteur connecteur)
		{
			Requires.NotNull(connecteur, "connecteur");
			
			ErreursPrestashop erreurs;
			BusinessResult<List<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop>> brProduitsPrestashop = new BusinessResult<List<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop>>();
			brProduitsPrestashop.Value = new List<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop>();
			
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			BusinessResult<PrestashopBase> brProduit = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeProduitAllegePrestashop(connecteur.AdresseSiteWeb, listeProduitPrestashopId), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
			brProduitsPrestashop.Merge(brProduit);
			brProduitsPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			// The product list stays empty when the request fails or the shop returns no product.
			if (brProduit.IsSuccess && !brProduit.Value.Produits.IsNullOrEmpty())
			{
				brProduitsPrestashop.Value.AddRange(brProduit.Value.Produits);
			}
			
			return brProduitsPrestashop;
		}
		
		/// <summary>
		/// Updates one existing product after reading its current state. There are three outcomes:
		/// a warning and no write when the GC side has an empty combination list but the shop
		/// product has combinations; an update of the first combination's price and matching stock
		/// when the GC side has combinations; otherwise a PUT of the product fields followed by the
		/// quantity of the first stock entry.
		/// </summary>
		private static BusinessResult<RapportSynchroConnecteur> ModifierProduitPrestashop(PrestashopFiltre filtre, Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop produitPrestashopASauvegarder)
		{
			BusinessResult<RapportSynchroConnecteur> brResultat = new BusinessResult<RapportSynchroConnecteur>();
			brResultat.Value = new RapportSynchroConnecteur { Code = produitPrestashopASauvegarder.CodeGc, TypeDonneesSyncho = TypeDonneesSynchroConnecteurEnum.Produits };
			
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			ErreursPrestashop erreurs;
			BusinessResult<XmlDocument> xmlProduitPrestashopASauvegarder = requeteurRestHelper.LancerRequeteGET<XmlDocument, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererProduitPrestashop(filtre.AdresseSiteWeb, produitPrestashopASauvegarder.Id), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			brResultat.Merge(xmlProduitPrestashopASauvegarder);
			PrestashopRules.AjouterErreursSynchroConnecteurDepuisErreursPrestashop(brResultat.Value, erreurs);
			
			// Any shop error object ends the update here, even when the request itself succeeded.
			if (!brResultat.IsSuccess || erreurs != null)
			{
				return brResultat;
			}
			
			// The XML is kept for the PUT below and also converted to entities to inspect the
			// existing combinations and stock entries; if the conversion gives null, the method
			// returns without any write.
			PrestashopBase xmlProduitExistant = PrestashopRules.ConvertirXmlDocumentVersEntite<PrestashopBase>(xmlProduitPrestashopASauvegarder.Value);
			if (xmlProduitExistant == null)
			{
				return brResultat;
			}
			
			// Example: GC sends a product with an empty combination list while the shop product
			// has two combinations; the warning is added to the report and the method returns
			// without writing. A GC product with no Association at all skips this test and takes
			// the PUT branch.
			if (produitPrestashopASauvegarder.Association != null && produitPrestashopASauvegarder.Association.DeclinaisonsProduit.IsNullOrEmpty() && xmlProduitExistant.Produit.Association != null && !xmlProduitExistant.Produit.Association.DeclinaisonsProduit.IsNullOrEmpty())
			{
				brResultat.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, BusinessErrorResGestionCom.Connecteur.DeclinaisonNonRenseignee, produitPrestashopASauvegarder.CodeGc);
				PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(brResultat.Value, brResultat);
				return brResultat;
			}
			
			if (produitPrestashopASauvegarder.Association != null && !produitPrestashopASauvegarder.Association.DeclinaisonsProduit.IsNullOrEmpty())
			{
				// On ne gère pas la listes des déclinaisons, on prend seulement la première déclinaison des produits
				DeclinaisonProduitPrestashop declinaisonProduitPrestashop = produitPrestashopASauvegarder.Association.DeclinaisonsProduit.FirstOrDefault();
				if (declinaisonProduitPrestashop.Prix != null)
				{
					// On ne modifie pas le prix du produit parent car il n'est pas lié aux stocks
					BusinessResult brModification = ModifierTarifDeclinaisonPrestashop(filtre, declinaisonProduitPrestashop.Id, declinaisonProduitPrestashop.Prix.Replace(",", "."));
					PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(brResultat.Value, brModification);
					brResultat.Merge(brModification);
				}
				
				// Without stock entries on the shop product, only the price update is done.
				if (xmlProduitExistant.Produit.Association.StocksProduit.IsNullOrEmpty())
				{
					return brResultat; 
				}
				
				if (declinaisonProduitPrestashop != null)
				{
					// The stock entry is matched on the combination id, ignoring case; if none
					// matches, MettreAJourStockProduitPrestashop receives null and makes no
					// request.
					StockProduitPrestashop stockProduitPrestashop = xmlProduitExistant.Produit.Association.StocksProduit.FirstOrDefault(x => string.Equals(x.DeclinaisonProduitId, declinaisonProduitPrestashop.Id, StringComparison.OrdinalIgnoreCase));
					BusinessResult brModification = MettreAJourStockProduitPrestashop(filtre, produitPrestashopASauvegarder, stockProduitPrestashop);
					
					PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(brResultat.Value, brModification);
					brResultat.Merge(brModification);
				}
			}
			else
			{
				// Fills the product's current XML rather than the blank schema, and passes false
				// where creation passes true.
				XmlDocument xmlProduitAMettreAJour = PrestashopRules.AlimenterXmlSauvegardeProduitPrestashop(xmlProduitPrestashopASauvegarder.Value, produitPrestashopASauvegarder, false);
				
				// On a choisi de faire une requête PUT afin de modifier les champs liés au produit (Référence, Ean-Upc, Libellé, Prix, Nomenclature Douanière, Dernière MAJ) mais pas d'agir sur les déclinaisons.
				BusinessResult<PrestashopBase> brModification = requeteurRestHelper.LancerRequetePUT<XmlDocument, PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererProduitPrestashop(filtre.AdresseSiteWeb, produitPrestashopASauvegarder.Id), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), xmlProduitAMettreAJour, out erreurs);
				
				brResultat.Merge(brModification);
				PrestashopRules.AjouterErreursSynchroConnecteurDepuisErreursPrestashop(brResultat.Value, erreurs);
				
				if (!brResultat.IsSuccess || erreurs != null)
				{
					return brResultat;
				}
				
				// The stock entries are read from the PUT response, and only the first one gets
				// the new quantity.
				if (brModification.Value.Produit.Association != null && !brModification.Value.Produit.Association.StocksProduit.IsNullOrEmpty())
				{
					StockProduitPrestashop stockProduitPrestashop = brModification.Value.Produit.Association.StocksProduit.FirstOrDefault();
					
					BusinessResult brModificationStock = MettreAJourStockProduitPrestashop(filtre, produitPrestashopASauvegarder, stockProduitPrestashop);
					PrestashopRules.AjouterErreursSynchroConnecteurDepuisBusinessResult(brResultat.Value, brModificationStock);
					brResultat.Merge(brModificationStock);
				}
			}
			
			return brResultat;
		}
		
		/// <summary>
		/// Returns a new result with no request made when there is no stock entry or no quantity,
		/// so callers can merge it in every case.
		/// </summary>
		private static BusinessResult MettreAJourStockProduitPrestashop(PrestashopFiltre filtre, Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.ProduitPrestashop produitPrestashopASauvegarder, StockProduitPrestashop stockProduitPrestashop)
		{
			BusinessResult brModification = new BusinessResult();
			
			if (stockProduitPrestashop != null && !produitPrestashopASauvegarder.Quantite.IsNullOrEmpty())
			{
				brModification = ModifierStockProduitPrestashop(filtre, stockProduitPrestashop.Id, produitPrestashopASauvegarder.Quantite);
			}
			
			return brModification;
		}
		
		/// <summary>
		/// Read-then-write on one stock resource: GET its current XML, pass the quantity through
		/// GererStockProduitNegatifEnvoiPrestashop, set it in the XML and PUT it back to the same
		/// address.
		/// </summary>
		private static BusinessResult ModifierStockProduitPrestashop(PrestashopFiltre filtre, string stockProduitPrestashopId, string quantite)
		{
			BusinessResult brResultat = new BusinessResult();
			
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			ErreursPrestashop erreurs;
			BusinessResult<XmlDocument> xmlProduitPrestashopASauvegarder = requeteurRestHelper.LancerRequeteGET<XmlDocument, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererStockProduitPrestashop(filtre.AdresseSiteWeb, stockProduitPrestashopId), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			brResultat.Merge(xmlProduitPrestashopASauvegarder);
			brResultat.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			if (brResultat.IsSuccess)
			{
				BusinessResult<string> brStock = PrestashopRules.GererStockProduitNegatifEnvoiPrestashop(quantite);
				// The adjusted quantity replaces the given value before the XML is built, and any
				// message of the adjustment is merged; the PUT follows without a second IsSuccess
				// test.
				quantite = brStock.Value;
				brResultat.Merge(brStock);
				
				XmlDocument xmlProduitAMettreAJour = PrestashopRules.AlimenterXmlSauvegardeStockProduitPrestashop(xmlProduitPrestashopASauvegarder.Value, quantite);
				BusinessResult<PrestashopBase> brModification = requeteurRestHelper.LancerRequetePUT<XmlDocument, PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererStockProduitPrestashop(filtre.AdresseSiteWeb, stockProduitPrestashopId), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), xmlProduitAMettreAJour, out erreurs);
				
				brResultat.Merge(brModification);
				brResultat.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			}
			
			return brResultat;
		}
		
		/// <summary>
		/// Same read-then-write pattern as the stock update, on one combination resource: GET, set
		/// the price, PUT to the same address. The caller has already turned the decimal comma into
		/// a point.
		/// </summary>
		private static BusinessResult ModifierTarifDeclinaisonPrestashop(PrestashopFiltre filtre, string declinaisonPrestashopId, string prix)
		{
			BusinessResult brResultat = new BusinessResult();
			
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			ErreursPrestashop erreurs;
			BusinessResult<XmlDocument> xmlDeclinaisonProduit = requeteurRestHelper.LancerRequeteGET<XmlDocument, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererDeclinaisonProduitPrestashop(filtre.AdresseSiteWeb, declinaisonPrestashopId), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			brResultat.Merge(xmlDeclinaisonProduit);
			brResultat.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			if (brResultat.IsSuccess)
			{
				XmlDocument brDeclinaisonProduit = PrestashopRules.AlimenterXmlSauvegardeTarifDeclinaisonPrestashop(xmlDeclinaisonProduit.Value, prix);
				BusinessResult<PrestashopBase> brModification = requeteurRestHelper.LancerRequetePUT<XmlDocument, PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererDeclinaisonProduitPrestashop(filtre.AdresseSiteWeb, declinaisonPrestashopId), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), brDeclinaisonProduit, out erreurs);
				
				brResultat.Merge(brModification);
				brResultat.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			}
			
			return brResultat;
		}
		
		/// <summary>
		/// Builds the combination list of one shop product (filtre.CodeProduitExterne): one GET for
		/// its combinations, then, for each combination that has options, one GET for those options
		/// to build its label. Combinations without options, or whose option request returns none,
		/// are left out.
		/// </summary>
		public static BusinessResult<IEnumerable<DeclinaisonProduitConnecteur>> ChargerListeDeclinaisonsParProduitConnecteur(PrestashopFiltre filtre)
		{
            Requires.NotNull(filtre, "filtre");
            BusinessResult<IEnumerable<DeclinaisonProduitConnecteur>> brListeDeclinaisonsProduit = new BusinessResult<IEnumerable<DeclinaisonProduitConnecteur>>();
            List <DeclinaisonProduitConnecteur> listeDeclinaisons =new List <DeclinaisonProduitConnecteur>();
			
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			ErreursPrestashop erreurs;
			BusinessResult<PrestashopBase> brListeDeclinaisonProduitPrestashop = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeCombinaisonsProduitPrestashop(filtre.AdresseSiteWeb, filtre.CodeProduitExterne, null), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			brListeDeclinaisonsProduit.Merge(brListeDeclinaisonProduitPrestashop);
			brListeDeclinaisonsProduit.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			// Value is assigned only at the end, so a failure here or inside the loop returns the
			// result without the combinations collected so far.
			if (!brListeDeclinaisonsProduit.IsSuccess || brListeDeclinaisonProduitPrestashop.Value == null)
			{
				return brListeDeclinaisonsProduit;
			}

            foreach (DeclinaisonProduitPrestashop declinaisonPresta in brListeDeclinaisonProduitPrestashop.Value.DeclinaisonsProduit)
            {
                if (declinaisonPresta.Association != null && !declinaisonPresta.Association.OptionsProduit.IsNullOrEmpty())
				{
					List<string> tabIdOptProduit = new List<string>();

					foreach (OptionProduitPrestashop optionProduit in declinaisonPresta.Association.OptionsProduit) 
					{
						tabIdOptProduit.Add (optionProduit.Id);
					}
					
                    // One request per combination, carrying all its option ids at once; e.g. a
                    // combination with options 3 and 7 sends both ids in a single call.
                    BusinessResult<PrestashopBase> brDeclinaisonAvecOption = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeOptionsProduitPrestashop(filtre.AdresseSiteWeb, tabIdOptProduit), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
					brListeDeclinaisonsProduit.Merge(brDeclinaisonAvecOption);
					brListeDeclinaisonsProduit.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));

					if (!brListeDeclinaisonsProduit.IsSuccess || brDeclinaisonAvecOption.Value == null) 
					{
						return brListeDeclinaisonsProduit;
					} 
					
					if (!brDeclinaisonAvecOption.Value.OptionsProduit.IsNullOrEmpty())
					{
                        // PrestashopRules builds the label from the filter and the returned
                        // options; the combination's id becomes the Code and its product id the
                        // CodeProduit.
                        string SdkLib = PrestashopRules.ConstruireLibelleDeclinaisonProduit(filtre, brDeclinaisonAvecOption.Value.OptionsProduit);

                        listeDeclinaisons.Add(new DeclinaisonProduitConnecteur { Code = declinaisonPresta.Id, CodeProduit = declinaisonPresta.ProduitId, ConnecteurId = filtre.ConnecteurId, Libelle = SdkLib});
					}
				}
			}

            brListeDeclinaisonsProduit.Value = listeDeclinaisons;
            return brListeDeclinaisonsProduit;
		}
		
		/// <summary>
		/// Maps each shop language to a LangueExterneConnecteur tagged with the connector id; the
		/// list stays empty on failure or when no language comes back.
		/// </summary>
		public static BusinessResult<IEnumerable<LangueExterneConnecteur>> ChargerListeLanguesPrestashop(PrestashopFiltre filtre)
		{
			Requires.NotNull(filtre, "filtre");
			
			BusinessResult<IEnumerable<LangueExterneConnecteur>> brLangue = new BusinessResult<IEnumerable<LangueExterneConnecteur>>();
			brLangue.Value = new List<LangueExterneConnecteur>();
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			BusinessResult<PrestashopBase> brLanguePrestashop = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeLanguesPrestashop(filtre.AdresseSiteWeb), PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), out erreurs);
			brLangue.Merge(brLanguePrestashop);
			brLangue.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			if (brLangue.IsSuccess && brLanguePrestashop.Value != null && !brLanguePrestashop.Value.Langues.IsNullOrEmpty())
			{
				List<LangueExterneConnecteur> listeLangues = new List<LangueExterneConnecteur>();
				foreach (Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.LanguePrestashop langue in brLanguePrestashop.Value.Langues)
				{
					listeLangues.Add(new LangueExterneConnecteur{Code = langue.Id, Libelle = langue.Nom, ConnecteurId = filtre.ConnecteurId});
				}
				brLangue.Value = listeLangues;
			}
			
			return brLangue;
		}
		
		/// <summary>
		/// Returns the tax data as the request helper produced it; shop errors are merged only when
		/// an error object exists and the result is not null.
		/// </summary>
		public static BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> ChargerDonneesTaxesPrestashop(Connecteur connecteur)
		{
			Requires.NotNull(connecteur, "connecteur");
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brTaxesPrestashop = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeTaxePrestashop(connecteur.AdresseSiteWeb), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
			
			if (erreurs != null && brTaxesPrestashop != null)
			{
				brTaxesPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			}

			return brTaxesPrestashop;
		}
		
		/// <summary>
		/// Loads all new orders, page by page, for the states selected in the connector's reception
		/// settings, gathering orders, order lines and products into one PrestashopBase. Paging
		/// goes on while a page returns exactly 100 orders, counted before orders that are not new
		/// are removed, so that filtering does not end the loop early. If the state list cannot be
		/// loaded, no order is requested.
		/// </summary>
		public static BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> ChargerDonneesDocumentsPrestashop(Connecteur connecteurCourant)
		{
			Requires.NotNull(connecteurCourant, "connecteurCourant");
			
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesGlobales = new BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase>();
			brDonneesGlobales.Value = new Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase();
			
			FiltreReceptionPrestashop filtre = new FiltreReceptionPrestashop { RangPileDebut = 0, NbDonneesMax = _nbPaquetDonneesACharger };
			bool donneesRestantesASynchroniser = true;
			
			// The external states come from the GC side through IConnecteurService, not from the
			// shop; their Code is what the order-list request filters on.
			BusinessResult<List<EtatDocumentExterneConnecteur>> brListeEtatDocument = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeEtatDocumentExterne();
			brDonneesGlobales.Merge(brListeEtatDocument);
			
			List<string> listeCodeEtatDocsExternes = new List<string>();
			if (brListeEtatDocument.IsSuccess && brListeEtatDocument.Value != null)
			{
				foreach(EtatDocumentExterneConnecteur etatDocumentExterne in brListeEtatDocument.Value)
				{
					// Keeps the codes of the external states whose id is in the connector's
					// selected list; e.g. with three external states of which two are selected,
					// two codes go into the request.
					if (connecteurCourant.ParamReceptionDocuments.ListeEtatId.Exists(x => GuidHelper.IsEqual(x, etatDocumentExterne.Id)))
					{
						listeCodeEtatDocsExternes.Add(etatDocumentExterne.Code);
					}
				}
				
				while (donneesRestantesASynchroniser)
				{
					int nbDocumentsCharges;
					// The filter object is reused across iterations; only RangPileDebut changes,
					// taking 0, 100, 200 and so on.
					BusinessResult<PrestashopBase> brListDocumentsPrestashop = ChargerDonneesDocumentsPrestashop(connecteurCourant, filtre, listeCodeEtatDocsExternes, out nbDocumentsCharges);
					brDonneesGlobales.Merge(brListDocumentsPrestashop);
					
					if (!brListDocumentsPrestashop.IsSuccess)
					{
						break;
					}
					
					// Each page's orders, lines and products are appended to the running totals;
					// the page's Commandes list already excludes orders that are not new.
					brDonneesGlobales.Value.Commandes.AddRange(brListDocumentsPrestashop.Value.Commandes);
					brDonneesGlobales.Value.DetailsCommandes.AddRange(brListDocumentsPrestashop.Value.DetailsCommandes);
					brDonneesGlobales.Value.Produits.AddRange(brListDocumentsPrestashop.Value.Produits);
						

					// Example: pages of 100, 100 and 37 orders use offsets 0, 100 and 200, and the
					// 37 ends the loop; a last page of exactly 100 leads to one more request, and
					// an empty page then ends it.
					if (nbDocumentsCharges != _nbPaquetDonneesACharger)
					{
						donneesRestantesASynchroniser = false;
					}
					else 
					{
						filtre.RangPileDebut += _nbPaquetDonneesACharger;
					}
				}
				// Cleared only after the paging loop, so the seen-ids set spans all pages of one
				// load and starts empty on the next one; on the path where the state list failed
				// nothing was added to it.
				_listeDocumentsPrestashop.Clear();
			}
			
			return brDonneesGlobales;
		}
		
		/// <summary>
		/// Builds (order id, client id) pairs for orders whose id is not yet in the static set,
		/// adding each id as it goes; e.g. if page one held order 42 and page two repeats it, page
		/// two yields no pair for 42.
		/// </summary>
		private static List<Tuple<string, string>> DonnerCouplesNrDocCodeTiersExterne(PrestashopBase prestashopBase)
		{
			List<Tuple<string, string>> listeDocIdClientId = new List<Tuple<string, string>>();
			
			foreach (CommandePrestashop commande in prestashopBase.Commandes)
			{
				// Si l'identifiant Prestashop de la commande n'est pas déjà présent dans la liste des identifiants de commandes, on l'ajoute.
				// Cela résoud le problème des doublons dans le hash-set coté XML Prestashop.
				// Cette méthode Add() renvoie true L'élément a été ajouté au HashSet; false s'il était déjà présent.
				if (_listeDocumentsPrestashop.Add(commande.Id))
				{
					listeDocIdClientId.Add(Tuple.Create<string, string>(commande.Id, commande.IdClient));
				}
			}
			
			return listeDocIdClientId;
		}
		
		/// <summary>
		/// Loads one page of orders, asks IConnecteurService which (order id, client id) pairs are
		/// new, drops the other orders, then loads the lines and light products of the kept orders
		/// in batches. nbDocumentsCharges is the page size before the drop, which the caller uses
		/// to decide whether to ask for the next page.
		/// </summary>
		private static BusinessResult<PrestashopBase> ChargerDonneesDocumentsPrestashop(Connecteur connecteur, FiltreReceptionPrestashop filtre, List<string> listeCodeEtatDocsExternes, out int nbDocumentsCharges)
		{
			nbDocumentsCharges = 0;
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			BusinessResult<PrestashopBase> brListeDocumentsPrestashop = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeDocumentsPrestashop(connecteur.AdresseSiteWeb, listeCodeEtatDocsExternes, filtre), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
			
			// On a failed request the page is returned at once; the shop's error object is merged
			// only at the end of the method.
			if (!brListeDocumentsPrestashop.IsSuccess)
			{
				return brListeDocumentsPrestashop;
			}
			
			//On met dans un hashSet tous les ID des commandes présents dans le XML de récupération des commandes PS, pour dire que l'on est au courant
			List<Tuple<string, string>> listeCoupleDocIdClientId = DonnerCouplesNrDocCodeTiersExterne(brListeDocumentsPrestashop.Value);

			// The module flag of the default folder context is passed to the service along with
			// the pairs.
			BusinessResult<List<DocumentConnecteur>> brListeDocumentDejaIntegres = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeNouveauxDocumentsAIntegrer(listeCoupleDocIdClientId, connecteur.Id, InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurImportExport);
			brListeDocumentsPrestashop.Merge(brListeDocumentDejaIntegres);
			
			if (!brListeDocumentsPrestashop.IsSuccess)
			{
				return brListeDocumentsPrestashop;
			}
			
			// Counted before the removal below, so it reflects the raw page size the paging test
			// relies on.
			nbDocumentsCharges = brListeDocumentsPrestashop.Value.Commandes.Count;
			List<string> listeIdsDetailsCommandes = new List<string>();
			List<string> listeIdsProduits = new List<string>();
			List<CommandePrestashop> listeIdsCommandesDejaIntegrees = new List<CommandePrestashop>();
			
			// On parcourt la liste des commandes récupérées de Prestashop
			// Si une commande (même code interne, même code client) ne figure pas parmi les nouveaux documents à intégrer, on la supprime de la liste des commandes à intégrer.
			foreach (CommandePrestashop commande in brListeDocumentsPrestashop.Value.Commandes)
			{
				// An order whose id and client id (both compared ignoring case) match no returned
				// new document is queued for removal; only matching orders contribute line ids and
				// product ids.
				if (brListeDocumentDejaIntegres.Value.FirstOrDefault(x => string.Equals(x.NumeroDocumentExterne, commande.Id, StringComparison.OrdinalIgnoreCase) && string.Equals(x.CodeClient, commande.IdClient, StringComparison.OrdinalIgnoreCase)) == null)
				{
					listeIdsCommandesDejaIntegrees.Add(commande);
				}
				
				// Création de deux listes à partir des informations de la commmande pour charger par la suite tous les détails d'une commande et tous les produits d'une commande
				// On a besoin de plusieurs cribles car on ne peut pas demander plus de 100 IDs par tour, on va donc recup ces IDs en plusieurs fois au scope suivant
				else if (commande.Associations != null && !commande.Associations.Details.IsNullOrEmpty())
				{
					// Product ids are added per line, so a product ordered on several lines
					// appears several times in the batch list.
					listeIdsDetailsCommandes.AddRange(commande.Associations.Details.Select(x => x.Id));
					listeIdsProduits.AddRange(commande.Associations.Details.Select(x => x.ProduitId));
				}
			}
			
			// On supprime de la liste des documents récupérés tous les documents déjà intégrés.
			foreach (CommandePrestashop cmdDejaIntegree in listeIdsCommandesDejaIntegrees)
			{
				// Removed in a separate loop because removing from Commandes inside the foreach
				// over that same list would throw.
				brListeDocumentsPrestashop.Value.Commandes.Remove(cmdDejaIntegree);
			}
			
			// Si la liste des commandes n'est pas nulle ou vide, on recherche tous les détails des commandes et tous les produits des commandes
			if (!brListeDocumentsPrestashop.Value.Commandes.IsNullOrEmpty())
			{
				// Lines are loaded before products, and a failure of either returns before
				// anything is added to the page.
				BusinessResult<List<DetailCommandePrestashop>> brResultatDetails = ChargerListeDetailsCommandePrestashop(listeIdsDetailsCommandes, connecteur);
				brListeDocumentsPrestashop.Merge(brResultatDetails);
				if (!brListeDocumentsPrestashop.IsSuccess)
				{
					return brListeDocumentsPrestashop;
				}
				
				BusinessResult<List<ProduitPrestashop>> brResultatProduits = ChargerListeProduitsCommandePrestashop(listeIdsProduits, connecteur);
				brListeDocumentsPrestashop.Merge(brResultatProduits);
				if (!brListeDocumentsPrestashop.IsSuccess)
				{
					return brListeDocumentsPrestashop;
				}
				
				if (brResultatDetails != null && brResultatDetails.Value != null)
				{
					brListeDocumentsPrestashop.Value.DetailsCommandes.AddRange(brResultatDetails.Value);
				}
				
				if (brResultatProduits != null && brResultatProduits.Value != null)
				{
					brListeDocumentsPrestashop.Value.Produits.AddRange(brResultatProduits.Value);
				}
			}
			
			// Shop errors from the order-list GET are merged last, after lines and products are
			// loaded.
			if (erreurs != null)
			{
				brListeDocumentsPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			}
			
			return brListeDocumentsPrestashop;
		}
				
		/// <summary>
		/// Requests the given order lines in batches of at most 100 ids. Example with 250 ids:
		/// requests go out after the 100th, 200th and 250th id, carrying 100, 100 and 50 ids; an
		/// empty list makes no request. A failure or a batch that returns no line stops the loop,
		/// and the lines already collected are kept.
		/// </summary>
		private static BusinessResult<List<DetailCommandePrestashop>> ChargerListeDetailsCommandePrestashop(List<string> listeIdsDetailsCommandesPrestashop, Connecteur connecteur)
		{
			BusinessResult<List<DetailCommandePrestashop>> brDetailsCommandesPrestashop = new BusinessResult<List<DetailCommandePrestashop>>();
			brDetailsCommandesPrestashop.Value = new List<DetailCommandePrestashop>();
			
			int nbDetailsCommandeCharger = 0;
			int nbDetailsRestantsCharger = listeIdsDetailsCommandesPrestashop.Count;
			List<string> listeIndenticationDetailsPrestashop = new List<string>();
			
			for (int i = 0; i < listeIdsDetailsCommandesPrestashop.Count; i++)
			{
				listeIndenticationDetailsPrestashop.Add(listeIdsDetailsCommandesPrestashop[i]);
				nbDetailsCommandeCharger ++;
				nbDetailsRestantsCharger --;
				// The remaining count reaching 0 sends the last, partial batch.
				if (nbDetailsCommandeCharger == _nbPaquetDonneesACharger || nbDetailsRestantsCharger == 0)
				{
					ErreursPrestashop erreurs;
					WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
					BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDetailsCommande = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeLignesDetailsPrestashopPourTaxe(connecteur.AdresseSiteWeb, listeIndenticationDetailsPrestashop), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
					brDetailsCommandesPrestashop.Merge(brDetailsCommande);
					brDetailsCommandesPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
					
					// An empty answer is handled like the end of data: remaining batches are not
					// requested.
					if (!brDetailsCommandesPrestashop.IsSuccess || brDetailsCommande.Value.DetailsCommandes.IsNullOrEmpty())
					{
						break;
					}
					
					brDetailsCommandesPrestashop.Value.AddRange(brDetailsCommande.Value.DetailsCommandes);
					
					// The id buffer and counter are reset only after a successful batch; the break
					// above leaves them as they were.
					listeIndenticationDetailsPrestashop.Clear();
					nbDetailsCommandeCharger = 0;
				}
			}
			
			return brDetailsCommandesPrestashop;
		}
		
		/// <summary>
		/// Same batching as the order lines, for the light data of the order products: up to 100
		/// ids per GET, and a failure or an empty answer ends it.
		/// </summary>
		private static BusinessResult<List<ProduitPrestashop>> ChargerListeProduitsCommandePrestashop(List<string> listeIdsProduitsCommandesPrestashop, Connecteur connecteur)
		{
			BusinessResult<List<ProduitPrestashop>> brProduitsCommandesPrestashop = new BusinessResult<List<ProduitPrestashop>>();
			brProduitsCommandesPrestashop.Value = new List<ProduitPrestashop>();
			
			int nbProduitsCommandesCharger = 0;
			int nbProduitsRestantsCharger = listeIdsProduitsCommandesPrestashop.Count;
			List<string> listeIndenticationProduitsPrestashop = new List<string>();
			
			for (int i = 0; i < listeIdsProduitsCommandesPrestashop.Count; i++)
			{
				listeIndenticationProduitsPrestashop.Add(listeIdsProduitsCommandesPrestashop[i]);
				nbProduitsCommandesCharger ++;
				nbProduitsRestantsCharger --;
				if (nbProduitsCommandesCharger == _nbPaquetDonneesACharger || nbProduitsRestantsCharger == 0)
				{
					ErreursPrestashop erreurs;
					WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
					BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brProduit = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeProduitAllegePrestashop(connecteur.AdresseSiteWeb, listeIndenticationProduitsPrestashop), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
					brProduitsCommandesPrestashop.Merge(brProduit);
					brProduitsCommandesPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
					
					if (!brProduitsCommandesPrestashop.IsSuccess || brProduit.Value.Produits.IsNullOrEmpty())
					{
						break;
					}
					
					brProduitsCommandesPrestashop.Value.AddRange(brProduit.Value.Produits);
					
					listeIndenticationProduitsPrestashop.Clear();
					nbProduitsCommandesCharger = 0;
				}
			}
			
			return brProduitsCommandesPrestashop;
		}
		
		/// <summary>
		/// Loads the clients of the given ids; when the connector's settings ask for all clients,
		/// it also adds, on the same result, those found by date since the last reception, skipping
		/// clients already present by id.
		/// </summary>
		public static BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> ChargerDonneesClientsPrestashop(Connecteur connecteurCourant, List<string> listeIdsClientsPrestashop)
		{
			Requires.NotNull(connecteurCourant, "connecteurCourant");
			
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashop = ChargerDonneesClientsPrestashopParIds(connecteurCourant, listeIdsClientsPrestashop);
			
			// ReceptionnerTousLesClients turns on the date-based pass, which fills the result
			// built above in place.
			if (connecteurCourant.ParamReceptionTiers.ReceptionnerTousLesClients)
			{
				ChargerDonneesClientsDepuisDerniereSynchronisation(connecteurCourant, brDonneesClientsPrestashop);
			}
			
			return brDonneesClientsPrestashop;
		}
		
		private static BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> ChargerDonneesClientsPrestashopParIds(Connecteur connecteurCourant, List<string> listeIdsClientsPrestashop)
		{
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashop = new BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase>();
			brDonneesClientsPrestashop.Value = new Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase();
			
			if (listeIdsClientsPrestashop.IsNotNullOrEmpty())
			{
				FiltreReceptionPrestashop filtre = new FiltreReceptionPrestashop { RangPileDebut = 0, NbDonneesMax = _nbPaquetDonneesACharger };
				
				// Duplicates are removed before paging, so 230 ids with 30 repeats give two
				// requests of 100 ids.
				foreach (IEnumerable<string> listeClientsPageActuelle in listeIdsClientsPrestashop.Distinct().Paginate(_nbPaquetDonneesACharger))
				{
					// The filter is not advanced here; each page is selected by its id list, and
					// the filter stays at offset 0.
					BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsActuelles = ChargerDonneesClientsParDocumentsPrestashop(connecteurCourant, listeClientsPageActuelle.ToList(), filtre);
					brDonneesClientsPrestashop.Merge(brDonneesClientsActuelles);
					
					if (!brDonneesClientsActuelles.IsSuccess)
					{
						break;
					}
					
					AlimenterDonneesPrestashopBaseAvecDonneesClientsParPaquets(brDonneesClientsPrestashop, brDonneesClientsActuelles);
				}
			}
			
			return brDonneesClientsPrestashop;
		}
		
		/// <summary>
		/// Pages through the date-based client query in steps of 100, merging each page into the
		/// given result. A page of exactly 100 clients moves the offset on; any other count,
		/// including 0, ends the loop, and so does a failure.
		/// </summary>
		private static void ChargerDonneesClientsDepuisDerniereSynchronisation(Connecteur connecteurCourant, BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashopACompleter)
		{
			bool donneesRestantesASynchroniser = true;
			FiltreReceptionPrestashop filtre = new FiltreReceptionPrestashop { RangPileDebut = 0, NbDonneesMax = _nbPaquetDonneesACharger };
			
			while (donneesRestantesASynchroniser)
			{
				BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsActuelsRecuperes = ChargerDonneesClientsParDatesPrestashop(connecteurCourant, filtre);
				brDonneesClientsPrestashopACompleter.Merge(brDonneesClientsActuelsRecuperes);

				if (!brDonneesClientsActuelsRecuperes.IsSuccess)
				{
					break;
				}
				
				AlimenterDonneesPrestashopBaseAvecDonneesClientsParPaquets(brDonneesClientsPrestashopACompleter, brDonneesClientsActuelsRecuperes);
				
				if (brDonneesClientsActuelsRecuperes.Value.Clients.Count != _nbPaquetDonneesACharger)
				{
					donneesRestantesASynchroniser = false;
				}
				else
				{
					filtre.RangPileDebut += _nbPaquetDonneesACharger;
				}
			}
		}
		
		/// <summary>
		/// One GET for the listed client ids; when clients come back, their addresses and countries
		/// are loaded onto the same result.
		/// </summary>
		public static BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> ChargerDonneesClientsParDocumentsPrestashop(Connecteur connecteur, List<string> listeIdsClientPrestashop, FiltreReceptionPrestashop filtre)
		{
			Requires.NotNull(connecteur, "connecteur");
			
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashop = requeteurRestHelper.LancerRequeteGET<PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeClientsPrestashopParIds(connecteur.AdresseSiteWeb, listeIdsClientPrestashop, filtre), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
			// Only the shop errors are merged here; the result itself is the one the request
			// helper returned.
			brDonneesClientsPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			if (brDonneesClientsPrestashop.IsSuccess && !brDonneesClientsPrestashop.Value.Clients.IsNullOrEmpty())
			{
				ChargerDonneesAdressesPaysClientsPrestashop(connecteur, brDonneesClientsPrestashop);
			}
			
			return brDonneesClientsPrestashop;
		}
		
		/// <summary>
		/// With a last reception date, clients are gathered month by month from that date; without
		/// one, a single request with no date is made. In both cases the addresses and countries of
		/// the clients found are loaded next.
		/// </summary>
		public static BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> ChargerDonneesClientsParDatesPrestashop(Connecteur connecteur, FiltreReceptionPrestashop filtre)
		{
			Requires.NotNull(connecteur, "connecteur");
			Requires.NotNull(filtre, "filtre");
			
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashop = null;
			
			DateTime? dateDebut = connecteur.EtatSynchro.DtDerniereReception;
			// DtDerniereReception decides the path; a connector with no reception date takes the
			// single undated request.
			if (dateDebut.HasValue)
			{
				brDonneesClientsPrestashop = ChargerDonneesClientsAvecDateDebutPrestashop(connecteur, filtre, dateDebut.Value);
			}
			else
			{
				ErreursPrestashop erreurs;
				WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
				brDonneesClientsPrestashop = requeteurRestHelper.LancerRequeteGET<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeClientsPrestashopParDate(connecteur.AdresseSiteWeb, null, filtre), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
				brDonneesClientsPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));

				if (brDonneesClientsPrestashop.IsSuccess && brDonneesClientsPrestashop.Value != null && !brDonneesClientsPrestashop.Value.Clients.IsNullOrEmpty())
				{
					// With no date, the received list is passed both as source and as target, with
					// a null date.
					PrestashopRules.TrierTiersConnecteurARecuperer(brDonneesClientsPrestashop.Value.Clients, dateDebut, brDonneesClientsPrestashop.Value.Clients);
				}
			}
			
			if (brDonneesClientsPrestashop != null && brDonneesClientsPrestashop.Value != null && !brDonneesClientsPrestashop.Value.Clients.IsNullOrEmpty())
			{
				ChargerDonneesAdressesPaysClientsPrestashop(connecteur, brDonneesClientsPrestashop);
			}

			return brDonneesClientsPrestashop;
		}
		
		/// <summary>
		/// Sends one request per month, from the month of dateDebut up to the current month, with
		/// the same paging filter each time, and gathers the clients through
		/// TrierTiersConnecteurARecuperer into one result. Example: starting in November of one
		/// year while now is February of the next, four months are queried: 11 and 12 of the first
		/// year, then 01 and 02 of the second.
		/// </summary>
		private static BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> ChargerDonneesClientsAvecDateDebutPrestashop(Connecteur connecteur, FiltreReceptionPrestashop filtre, DateTime dateDebut)
		{
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashop = new BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase>();
			brDonneesClientsPrestashop.Value = new Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase();
			
			ErreursPrestashop erreurs;
			DateTime currentDateTime = DateTime.Now;
			for (int i = dateDebut.Year; i <= currentDateTime.Year; i++)
			{
				int currentMois;
				int Mois;

				if (i == currentDateTime.Year)
				{
					// In the current year the range starts at dateDebut's month only if dateDebut
					// is in this year, otherwise at January, and ends at the current month;
					// earlier years run up to December.
					currentMois = dateDebut.Year == currentDateTime.Year ? dateDebut.Month : 1;
					Mois = currentDateTime.Month;
				}
				else
				{
					currentMois = dateDebut.Year == i ? dateDebut.Month : 1;
					Mois = 12;
				}

				for (int j = currentMois; j <= Mois; j++)
				{
					// Year, a dash and a two-digit month in invariant culture, e.g. month 3 gives
					// a string ending in "-03".
					string dateRecherche = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", i, j.ToString("00", CultureInfo.InvariantCulture));

					WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
					BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brClientsActuelsPrestashop = requeteurRestHelper.LancerRequeteGET<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListeClientsPrestashopParDate(connecteur.AdresseSiteWeb, dateRecherche, filtre), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
					brClientsActuelsPrestashop.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
					// A failed month does not stop the loop; its error is merged and the following
					// months are still requested.
					brDonneesClientsPrestashop.Merge(brClientsActuelsPrestashop);

					if (brClientsActuelsPrestashop.IsSuccess && brClientsActuelsPrestashop.Value != null && !brClientsActuelsPrestashop.Value.Clients.IsNullOrEmpty())
					{
						// Value is recreated if it is null so that the clients can be added to it.
						if (brDonneesClientsPrestashop.Value ==  null)
						{
							brDonneesClientsPrestashop.Value =  new Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase();
						}
						PrestashopRules.TrierTiersConnecteurARecuperer(brDonneesClientsPrestashop.Value.Clients, dateDebut, brClientsActuelsPrestashop.Value.Clients);
					}
				}
			}
			
			return brDonneesClientsPrestashop;
		}
		
		/// <summary>
		/// Two chained GETs: the addresses of every client in the result, then the countries of
		/// every address in the result, which also covers addresses added to the same result by
		/// earlier calls. The countries request is skipped if the address step left the result
		/// failed.
		/// </summary>
		private static void ChargerDonneesAdressesPaysClientsPrestashop(Connecteur connecteur, BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesPrestashopACompleter)
		{
			ErreursPrestashop erreurs;
			WebServiceRESTHelper requeteurRestHelper = new WebServiceRESTHelper(TypeSerialisationEnum.XML);
			BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesAdressesPrestashop = requeteurRestHelper.LancerRequeteGET<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListAdressesPrestashop(connecteur.AdresseSiteWeb, brDonneesPrestashopACompleter.Value.Clients.Select(x => x.Id)), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
			brDonneesPrestashopACompleter.Merge(brDonneesAdressesPrestashop);
			brDonneesPrestashopACompleter.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
			
			if (brDonneesPrestashopACompleter.IsSuccess)
			{
				if (brDonneesAdressesPrestashop.Value != null)
				{
					// Addresses are added before the countries request because that request reads
					// its country ids from this list.
					brDonneesPrestashopACompleter.Value.Adresses.AddRange(brDonneesAdressesPrestashop.Value.Adresses);
				}
				BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesPaysPrestashop = requeteurRestHelper.LancerRequeteGET<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase, ErreursPrestashop>(PrestashopRules.CreerRequeteRecupererListPaysPrestashop(connecteur.AdresseSiteWeb, brDonneesPrestashopACompleter.Value.Adresses.Select(x => x.IdPays)), PrestashopRules.InitialiserHeadersRequetesPrestashop(connecteur.Cle), out erreurs);
				brDonneesPrestashopACompleter.Merge(brDonneesPaysPrestashop);
				brDonneesPrestashopACompleter.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
				
				if (brDonneesPaysPrestashop.Value != null) 
				{
					brDonneesPrestashopACompleter.Value.Pays.AddRange(brDonneesPaysPrestashop.Value.Pays);
				}
			}
		}
		
		/// <summary>
		/// Merges one page into the running result, adding clients, countries and addresses whose
		/// id (compared ignoring case) is not already there. Each Exists scans the running list, so
		/// the cost grows with the product of both list sizes.
		/// </summary>
		private static void AlimenterDonneesPrestashopBaseAvecDonneesClientsParPaquets(BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashop, BusinessResult<Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop.PrestashopBase> brDonneesClientsPrestashopParPaquet)
		{
			foreach (ClientPrestashop clientPrestashopReceptionne in brDonneesClientsPrestashopParPaquet.Value.Clients)
			{
				if (!brDonneesClientsPrestashop.Value.Clients.Exists(x => string.Equals(x.Id, clientPrestashopReceptionne.Id, StringComparison.OrdinalIgnoreCase)))
				{
					brDonneesClientsPrestashop.Value.Clients.Add(clientPrestashopReceptionne);
				}
			}
			
			foreach (PaysPrestashop paysPrestashopReceptionne in brDonneesClientsPrestashopParPaquet.Value.Pays)
			{
				if (!brDonneesClientsPrestashop.Value.Pays.Exists(x => string.Equals(x.Id, paysPrestashopReceptionne.Id, StringComparison.OrdinalIgnoreCase)))
				{
					brDonneesClientsPrestashop.Value.Pays.Add(paysPrestashopReceptionne);
				}
			}
			
			foreach (AdressePrestashop adressePrestashopReceptionne in brDonneesClientsPrestashopParPaquet.Value.Adresses)
			{
				if (!brDonneesClientsPrestashop.Value.Adresses.Exists(x => string.Equals(x.Id, adressePrestashopReceptionne.Id, StringComparison.OrdinalIgnoreCase)))
				{
					brDonneesClientsPrestashop.Value.Adresses.Add(adressePrestashopReceptionne);
				}
			}
		}
		#endregion
	}
}
