/*
 * Supplies the connector reception summary module with lookups for clients, representatives,
 * third-party families, commercial profiles, VAT rates and product prices, each returned as a
 * BusinessResult. Most lookups go through a UI service obtained with InstanceFor and its default
 * description, while prices go through an interop proxy singleton. LireTauxTva and
 * DonnerModeCommunicationConnecteur read the shared _connecteurCourant field, so that field must
 * be set before either is called. The file also declares the static view properties and the
 * command that bind the module to its view: connector type, four entity lists, valid and invalid
 * file counts, error report visibility and the command that shows the error report.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs {
	public partial class SaisieRecapitulatifReceptionConnecteurModule : UICustomModule<RecapitulatifReceptionConnecteurUI>,
		IDocumentKarnottDataProvider, ITiersConnecteurDataProvider {

		#region Méthodes

		public BusinessResult<ClientListe> DonnerClient(Guid id) {
			// The service result is returned as is; nothing is checked or merged here.
			BusinessResult<ClientListe> result = InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).DonnerElement(id);
			return result;
		}

		/// <summary>
		/// Only sales VAT rates are read, for the company the current connector assigns received
		/// documents to, at the given date. On any failure, or when that company has no fiscal
		/// year, Value stays unset and the merged result carries the cause.
		/// </summary>
		public BusinessResult<IEnumerable<ValeurTauxTVA>> LireTauxTva(string codeTva, DateTime date) {

			// Starts with no Value, and each later step merges its result into it. IsSuccess
			// therefore reflects every lookup done so far, and the next step runs only while it
			// stays true.
			BusinessResult<IEnumerable<ValeurTauxTVA>> result = new BusinessResult<IEnumerable<ValeurTauxTVA>>();

			// _connecteurCourant and its reception parameters are read without a null check, so
			// the current connector must already be set.
			BusinessResult<EntrepriseFacturante> entrepriseResult = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(_connecteurCourant.ParamReceptionDocuments.EntrepriseAffecteeId);
			result.Merge(entrepriseResult);

			if (result.IsSuccess) {
				// Takes the fiscal year covering the given date, or else the last open one; the
				// code after this relies on a successful entreprise result having a Value with a
				// Dossier.
				BusinessResult<ExoComptaSocie> exerciceResult = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceADateOuDernierExerciceOuvert(
					entrepriseResult.Value.Dossier.Code, date);
				// Merging here means a failed fiscal year lookup stops the chain before any rates
				// are read.
				result.Merge(exerciceResult);

				// The null test is separate from IsSuccess because a lookup can succeed and still
				// find no fiscal year; the rate reading is then skipped.
				if (result.IsSuccess && exerciceResult.Value != null) {
					// The same date is used both to choose the fiscal year above and as the
					// reference date for the rates.
					CriteresListeTva criteres = new CriteresListeTva() {
						Societe = entrepriseResult.Value,
						Exercice = exerciceResult.Value,
						TypeTva = TypeTVA.Vente,
						DateReference = date,
						TVAEtalon = true
					};

					BusinessResult<IEnumerable<ValeurTauxTVA>> _liste = InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireTauxTva(codeTva, criteres);
					result.Merge(_liste);

					// Value is copied only when all three lookups succeeded, so a caller that
					// finds a Value knows the company, the fiscal year and the rate reading each
					// succeeded.
					if (result.IsSuccess) {
						result.Value = _liste.Value;
					}
				}
			}
			return result;
		}

		public BusinessResult<List<ProduitTarif>> DonnerTarifProduit(Guid produitId, string categorieTarifaireId) {
			BusinessResult<List<ProduitTarif>> result = new BusinessResult<List<ProduitTarif>>();
			BusinessResult operationResult;

			// The proxy reports its status through an out parameter instead of a BusinessResult
			// return, so that status is merged into result by hand.
			List<ProduitTarif> listeProduitTarifs = ArticleInteropServiceProxy.Instance.ChargerListeProduitTarif(produitId, categorieTarifaireId, out operationResult);
			result.Merge(operationResult);

			// On failure Value stays unset even if the proxy returned a list.
			if (operationResult.IsSuccess) {
				result.Value = listeProduitTarifs;
			}

			return result;
		}

		public ModeCommunicationConnecteurEnum DonnerModeCommunicationConnecteur() {
			// Reading ModeCommunication from a null _connecteurCourant would throw a
			// NullReferenceException, so this also needs the current connector to be set first.
			return _connecteurCourant.ModeCommunication;
		}

		public BusinessResult<Representant> DonnerRepresentant(Guid id) {
			BusinessResult<Representant> result = InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription).DonnerElement(id);
			return result;
		}

		public BusinessResult<FamilleTiers> DonnerFamille(Guid id) {
			BusinessResult<FamilleTiers> result = InstanceFor<FamTiersUIService>(FamTiersUIService.DefaultDescription).DonnerElement(id);
			return result;
		}

		public BusinessResult<IEnumerable<ProfilCommercial>> DonnerListeProfilCommercial() {
			// The full list from the service is returned with no filtering.
			return InstanceFor<ProfilCommercialUIService>(ProfilCommercialUIService.DefaultDescription).DonnerListe();
		}
		#endregion

		// ReSharper disable RedundantNameQualifier

		#region "Cache Business Provider (generated)"		// DO NOT MODIFY OR REMOVE THIS REGION NAME

		#region "Properties (generated)"		// DO NOT MODIFY OR REMOVE THIS REGION NAME

		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, TypeConnecteurEnum> TypeConnecteurProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, TypeConnecteurEnum>("TypeConnecteur");

		/// <summary>
		/// This instance property is declared without a name string, unlike the other properties
		/// here.
		/// </summary>
		public static readonly EntityInstanceProperty<RecapitulatifReceptionConnecteurUI, SaisieRecapitulatifReceptionConnecteurModule> RecapitulatifReceptionConnecteurUIViewInstance = new EntityInstanceProperty<RecapitulatifReceptionConnecteurUI, SaisieRecapitulatifReceptionConnecteurModule>();

		/// <summary>
		/// Each list property pairs an entity type with its view type, and the string passed to it
		/// is the property name.
		/// </summary>
		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, TiersConnecteur, TiersConnecteurView> ListeTiersConnecteurProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, TiersConnecteur, TiersConnecteurView>("ListeTiersConnecteur");

		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, DocumentConnecteur, DocumentConnecteurView> ListeDocumentConnecteurProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, DocumentConnecteur, DocumentConnecteurView>("ListeDocumentConnecteur");

		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, DocumentConnecteurKarnott, DocumentConnecteurKarnottView> ListeDocumentConnecteurKarnottProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, DocumentConnecteurKarnott, DocumentConnecteurKarnottView>("ListeDocumentConnecteurKarnott");

		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, ReceptionArticleConnecteur, ReceptionArticleConnecteurView> ListeReceptionArticleConnecteurProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.EntityListProperty<SaisieRecapitulatifReceptionConnecteurModule, ReceptionArticleConnecteur, ReceptionArticleConnecteurView>("ListeReceptionArticleConnecteur");

		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, int> NbFichiersValidesProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, int>("NbFichiersValides");

		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, int> NbFichiersNonValidesProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, int>("NbFichiersNonValides");

		/// <summary>
		/// This is the only property here given a default, so the error report stays collapsed
		/// until something sets it.
		/// </summary>
		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, System.Windows.Visibility> VisibiliteRapportErreursFichiersProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.ViewValueProperty<SaisieRecapitulatifReceptionConnecteurModule, System.Windows.Visibility>("VisibiliteRapportErreursFichiers", System.Windows.Visibility.Collapsed);

		#endregion	// "Properties (generated)"		// DO NOT MODIFY OR REMOVE THIS REGION NAME


		#region "Commands to implement (generated)"		// DO NOT MODIFY OR REMOVE THIS REGION NAME

		/// <summary>
		/// The handler passed here runs when the command is invoked, and no can-execute handler is
		/// given.
		/// </summary>
		public static readonly ViewBase<RecapitulatifReceptionConnecteurUI>.ViewCommandProperty<SaisieRecapitulatifReceptionConnecteurModule> AfficherRapportErreurCommandProperty = new ViewBase<RecapitulatifReceptionConnecteurUI>.ViewCommandProperty<SaisieRecapitulatifReceptionConnecteurModule>("AfficherRapportErreurCommand", AfficherRapportErreurCommandProperty_Execute);

		#endregion	// "Commands to implement (generated)"		// DO NOT MODIFY OR REMOVE THIS REGION NAME

		#endregion	// "Cache Business Provider (generated)"		// DO NOT MODIFY OR REMOVE THIS REGION NAME

		// ReSharper restore RedundantNameQualifier
	}
}
