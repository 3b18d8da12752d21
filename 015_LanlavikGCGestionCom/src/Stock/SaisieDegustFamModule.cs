/*
 * Controls the entry screen for family tasting stock movements: it loads, saves and deletes one
 * tasting (DegustFam) and keeps the manager's navigation list of movement headers in step. The
 * constructor subscribes the manager's save, delete, navigation and selection events, then starts
 * a new item. On a successful manager save, each detail line's duty status and fiscal state may be
 * rewritten from the stock parameters, the line's capsule, its product's VinAlc and its packaging
 * before the service stores the tasting and returns its piece number. Loading by id can first swap
 * container ids for their latest inventory contents when the ERP module is active. The lookup
 * helpers fetch entities through UI services and pass each business result to ThrowBusinessResult.
 */
using System;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UIResources;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieDegustFam;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using ExoComptaMatRulesDataProviderCompta = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRulesDataProviderUI;

namespace Lanlavik.GC.GestionCom.Stock {
	/// <summary>
	/// Controleur de la saisie des dégustations famille.
	/// </summary>
	public class SaisieDegustFamModule : SaisieMetierUIItemModule<DegustFam, DegustFamView, EnteteMvtListe, EnteteMvtListeNavigationModule>, ISaisieDegustFamModule, IStockProduit {

		/// <summary>
		/// Created on the first read of FournisseurDonnee and reused for the rest of the module's
		/// life.
		/// </summary>
		private ExoComptaMatRulesDataProviderCompta _fournisseurDonnee;

		/// <summary>
		/// The five feature codes map the consult, create, modify, delete and print rights onto the
		/// stock tasting movement features.
		/// </summary>
		public override string CodeFonctionnaliteConsultation {
			get {
				return IdentifiantsFonctionnalites.Stocks.MvtStockDegustationConsultation;
			}
		}

		public override string CodeFonctionnaliteCreation {
			get {
				return IdentifiantsFonctionnalites.Stocks.MvtStockDegustationCreation;
			}
		}

		public override string CodeFonctionnaliteModification {
			get {
				return IdentifiantsFonctionnalites.Stocks.MvtStockDegustationModification;
			}
		}

		public override string CodeFonctionnaliteSuppression {
			get {
				return IdentifiantsFonctionnalites.Stocks.MvtStockDegustationSuppression;
			}
		}

		public override string CodeFonctionnaliteedition {
			get {
				return IdentifiantsFonctionnalites.Stocks.MvtStockDegustationEdition;
			}
		}


		/// <summary>
		/// Reads NrPiece.Value directly, so it needs a current item whose piece number is set, as
		/// it is after a successful save or a load.
		/// </summary>
		public override int NrPieceSaisieMetier {
			get { return CurrentItem.NrPiece.Value; }
		}

		public override StockCst.IEnteteMvtSaisie TypeSaisieMetier {
			get { return StockCst.IEnteteMvtSaisie.DegustationFamille; }
		}

		/// <summary>
		/// The window state is keyed by the window id and the current item's company; the company
		/// is null when no item is loaded.
		/// </summary>
		protected override EtatFenetre GetInfosEtatFenetre {
			get {
				return new EtatFenetre {
					FenetreId = CommonCst.Fenetre.GC_SaisiedegustFam,
					SocieteId = CurrentItem == null ? (Guid?)null : CurrentItem.SocieteId
				};
			}
		}
		/// <summary>
		/// Every manager event is subscribed before Add is called, so the new empty tasting it
		/// creates is already under this module's handlers.
		/// </summary>
		public SaisieDegustFamModule()
			: base(true) {

			Manager.SaveExecuted += Manager_SaveExecuted;
			Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
			// Matches TypeSaisieMetier, so the navigation list holds family tasting headers.
			Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.DegustationFamille;

			Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegustFamForm.Commentaire");

			Manager.OnNavigationChanged += Manager_OnNavigationChanged;
			Manager.OnNeedSelection += Manager_OnNeedSelection;

			Manager.NeedCommandBindings += Manager_NeedCommandBindings;

			Manager.Add();
		}

		#region Private methods

		private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e) {
			CommandBindingSaisieMetier(e);
		}

		/// <summary>
		/// Supprime l'element courant
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">Evenement</param>
		private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e) {
			// With no loaded entity nothing happens and e.Success is left unchanged. The service
			// deletes by id first, and the manager removes the item from its list only after that
			// succeeds; on failure e.Success is set to false and the result is raised, so the list
			// keeps the item.
			if (CurrentEntity != null) {
				BusinessResult result;
				ServiceProviderHelper<IDegustFamService>.Instance.SupprimerDegustFamParId(CurrentItem.Id, out result);

				if (!result.IsSuccess) {
					e.Success = false;
					ThrowBusinessResult(result);
					return;
				}

				this.Manager.SupprimerElementCourant();
			}
		}

		/// <summary>
		/// Appele quand le save est execute afin de rafraichir la liste
		/// </summary>
		/// <param name="sender">Objet emmeteur de l'evenement.</param>
		/// <param name="e">Arguments de l'evenement.</param>
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e) {
			if (e.Success) {
				// ParametreStock calls the service on every read, so it is read once here instead
				// of for each line.
				var isStockPhyBTParFisca = ParametreStock.StockPhyBtParFisca;
				var possedeDetentionDroit = CurrentItem.DetentionDroitRightType != RightType.None;

				// Lines are rewritten unless the physical-stock-by-fiscal setting is on and the
				// window also exposes the duty-status right; when both hold, lines are saved as
				// entered.
				if (!isStockPhyBTParFisca || !possedeDetentionDroit) {
					ParametreCst.ModePaieCapsEnum entrepotFiscalModePaieCaps = CurrentItem.EntrepotFiscalUtilise.ModePaieCapsPerso;
					ParametreCst.ModePaieCapsEnum depotBanalModePaieCaps = CurrentItem.ModePaieCapsBanal;

					// Changement des changements d'états
					foreach (DegustFamDetail line in CurrentEntity.Details) {
						// Each line costs several service calls: product, article family and
						// VinAlc here, plus a capsule when one is set.
						var gestionStock = VinAlcParProduitId(line.ProduitDetail.Id);
						var capsule = (Lanlavik.GC.GestionCom.Produits.Capsule)null;

						// The capsule stays null when the line has no capsule id, and a null
						// capsule selects the no-capsule branches below.
						if (!GuidHelper.IsNullOrEmpty(line.CapsuleId)) {
							BusinessResult result;
							capsule = this.produitProvider.CapsuleUIService.DonnerElement(line.CapsuleId.Value, out result);

							base.ThrowBusinessResult(result);
						}

						//US 9386 cas particuliers des produits gérés par statistiques
						if (gestionStock != null && gestionStock.UniquementAcquittes) {
							line.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
							line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
						}
						else {
							//US 8849 est-ce que la fenêtre dispose du droit de modif en detention droit
							if (!possedeDetentionDroit) {
								//US 8849
								if (capsule != null) {
									if ((capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.TypeBouchon && depotBanalModePaieCaps == ParametreCst.ModePaieCapsEnum.Casier)
										|| (capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.TypeFiscale && entrepotFiscalModePaieCaps == ParametreCst.ModePaieCapsEnum.Casier)) {
										//US 8849 : mode de paie des caps n'étant pas "pour les articles" les produits sont nécessairement en acquittés
										line.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
									}
									else
										line.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
								}
								else
									line.ProduitDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
							}

							//US 8155
							if (!isStockPhyBTParFisca) {
								// Fiscal state is derived only when the physical-stock-by-fiscal
								// setting is off. For a duty-paid line without a capsule, Loge
								// packaging gives SousCRD, or Aucun when the VinAlc is concerned
								// by pure alcohol; other packaging gives Aucun.
								if (string.Equals(line.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal)) {
									if (capsule == null) {
										//US 7147 : les produits de condi en caisse ne sont jamais sous crd
										if (Condi(line.ProduitDetail.CondiId).Loge) {
											if (gestionStock != null && VinAlcRules.EstConcerneParAlcoolPur(gestionStock.TypeVinAlcId.Value, gestionStock.QualiteAlcId, gestionStock.DematLibelleFiscal))
												line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
											else
												line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
										}
										else
											line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
									}
									else {
										// On a duty-paid line with a capsule, only a CRD capsule
										// type on Loge packaging changes the state, to SousCRD;
										// every other case keeps the fiscal state as entered.
										if (CapsuleRules.EstCapsuleCRD(capsule.TypeDeCapsule)) {
											if (Condi(line.ProduitDetail.CondiId).Loge) {
												line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
											}
										}
									}
								}
								else if (capsule == null) {
									// A line that is not duty-paid and has no capsule always ends
									// with fiscal state Aucun.
									line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
								}
								else {
									// With a capsule on a non-duty-paid line, stopper and fiscal
									// capsules on Loge packaging give SousCRD, and an out-of-case
									// stopper on Loge gives Neutre. Other capsule types, or
									// packaging that is not Loge, leave the state unchanged.
									if ((capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.TypeBouchon) || (capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.TypeFiscale)) {
										if (Condi(line.ProduitDetail.CondiId).Loge) {
											line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
										}
									}
									else if (capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.TypeBouchonHorsCaisse) // capsule hors caisse et soumis à logé
									{
										if (Condi(line.ProduitDetail.CondiId).Loge) {
											line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Neutre;
										}
									}
								}
							}
						}

						// This check runs after the rules above, so it wins over them, including
						// the SousCRD forced on UniquementAcquittes products. For a product
						// without a CRD capsule, a capsule id or a SousCRD state resets the state
						// to Aucun and clears the capsule id.
						var vinAlc = VinAlcParProduitId(line.ProduitDetail.Id);
						if (vinAlc != null && vinAlc.EstSansCapsuleCRD) {
							if (line.CapsuleId != null || string.Equals(line.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)) // un produit sans capsule crd ne peut etre sous crd
							{
								line.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
								line.CapsuleId = null;
							}
						}

					}
				}

				int nrPiece;
				BusinessResult resultat;

				// The negotiant accounting year is read from the current item's company, depot and
				// date, so the date must be set. The service returns the piece number it assigned.
				ServiceProviderHelper<IDegustFamService>.Instance.SauverDegustFam(CurrentEntity, this.ExoComptaNegociant, out nrPiece, out resultat);

				// En cas de succès, on récupère le résultat 
				if (resultat.IsSuccess) {
					// The added and modified flags are read before the entity is changed, so the
					// choice between adding and updating the list entry reflects the item as it
					// was saved.
					var itemIsAdded = this.CurrentItem.IsAdded;
					var itemIsModified = this.CurrentItem.IsModified;

					CurrentEntity.NrPiece = nrPiece;
					DegustFamView.DegustFamViewInstance.RaisePropertiesChanged(CurrentItem);

					EnteteMvtListe entiteListe = new EnteteMvtListe();
					AffecterEntiteNavigation(entiteListe, CurrentEntity);

					// A saved item that is neither added nor modified leaves the navigation list
					// untouched.
					if (itemIsAdded)
						this.Manager.AjouterElement(entiteListe);
					else if (itemIsModified)
						this.Manager.ModifierElement(entiteListe);
				}
				else {
					// Tells the manager that the save failed.
					e.Success = false;
				}

				// Gestion des alertes
				if (resultat.HasViolations()) {
					ThrowBusinessResult(resultat);
				}
			}
		}

		/// <summary>
		/// Charge la degustation passé en paramètre
		/// </summary>
		/// <param name="idACharger">Identifiant de la degustation à charger.</param>
		/// <returns>Vrai si la degustation à été retrouvé; faux sinon.</returns>
		private bool ChargerDegustFamParId(Guid idACharger) {

			// A service error raises the result and returns false, and a missing record returns
			// false with the screen unchanged. Otherwise, when the ERP module is active, container
			// ids are mapped to contents before display, and EndEdit is called once the entity is
			// set.
			DegustFam degustFamSelectionne = null;
			BusinessResult result;

			degustFamSelectionne = ServiceProviderHelper<IDegustFamService>.Instance.ChargerDegustFamParId(idACharger, out result);

			if (!result.IsSuccess) {
				ThrowBusinessResult(result);
				return false;
			}

			if (degustFamSelectionne != null) {
				if (InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) {
					TransformerContenantIdEnContenuId(degustFamSelectionne);
				}
				ChargerDegustFam(degustFamSelectionne);
				EndEdit();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Charge la degustation à afficher dans la page.
		/// </summary>
		/// <param name="degustFamACharger">Degust fam à charger.</param>
		private void ChargerDegustFam(DegustFam degustFamACharger) {
			// A null tasting starts a new item through Add instead of leaving the screen empty.
			if (degustFamACharger != null) {
				CurrentEntity = degustFamACharger;
			}
			else {
				this.Manager.Add();
			}
		}

		#endregion Private methods

		#region Propriétés

		/// <summary>
		/// The column term is localised from the folder's cuvee notion; each read calls the service
		/// again.
		/// </summary>
		public string TermeCuvee {
			get {
				BusinessResult result;
				var terme = this.stockProvider.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieDegustFamForm", "Colonne", InfosDossierUIContext.DefaultContext.NotionCuvee, out result);
				base.ThrowBusinessResult(result);
				return terme;
			}
		}

		/// <summary>
		/// These two static rights turn the ComptaMat visibility settings for capsules and for duty
		/// payment on family tastings into a RightType.
		/// </summary>
		public static RightType CapsuleRightType {
			get { return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.CapsulesDegustationFamille).Visible); }
		}

		public static RightType PaiementDroitRightType {
			get { return RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.PaiementDroitDegustationFamille).Visible); }
		}

		#endregion Propriétés

		#region Évènements

		#region Navigation

		/// <summary>
		/// Navigation reports failure when the load fails or finds no record.
		/// </summary>
		private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
			e.Sucess = this.ChargerDegustFamParId(e.Entity.Id);
		}

		/// <summary>
		/// Marks the list entry as selected when its id equals the current item's id; otherwise the
		/// flag is left as it was.
		/// </summary>
		private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
			if (e.Entity.Id.Equals(this.CurrentItem.Id))
				e.Selection = true;
		}

		#endregion Navigation

		#endregion Évènements

		#region Method

		/// <summary>
		/// Affecte les informations d'une dégustation à l'entite de navigation
		/// </summary>
		/// <param name="entiteListe">Entité de navigation</param>
		/// <param name="degustFam">Dégustation</param>
		private static void AffecterEntiteNavigation(EnteteMvtListe entiteListe, DegustFam degustFam) {
			// Copies the date, piece number and id, and uses the comment as the label, cut to its
			// first 50 characters. An 80-character comment keeps its first 50 characters, and a
			// null comment stays null.
			entiteListe.Dt = degustFam.Dt;
			entiteListe.NrPiece = degustFam.NrPiece;
			entiteListe.Id = degustFam.Id;

			string libelle = "";

			libelle = degustFam.Commentaire;

			// Récupération des 50 premiers caractères de la descrition pour limiter la longueur de l'affichage.
			if (libelle != null && libelle.Length > 50)
				libelle = libelle.Substring(0, 50);

			entiteListe.Libelle = libelle;
		}

		#endregion Method

		#region data providers

		/// <summary>
		/// The data providers are resolved through InstanceFor on each access and are not cached.
		/// </summary>
		private ProduitDataProvider produitProvider {
			get { return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); }
		}

		private ParametreComptaMatDataProvider parametreProvider {
			get { return InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
		}

		private StockDataProvider stockProvider {
			get { return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
		}

		#endregion data providers

		#region service

		/// <summary>
		/// These lookups return null for a null or empty id without calling the service. Otherwise
		/// they fetch the entity and raise the business result before returning it.
		/// </summary>
		public Produit ProduitParId(Guid ProduitId) {
			if (!GuidHelper.IsNullOrEmpty(ProduitId)) {
				BusinessResult result;
				var produit = produitProvider.ProduitUIService.DonnerElement(ProduitId, out result);
				base.ThrowBusinessResult(result);
				return produit;
			}
			return null;
		}

		public VinAlc VinAlcParId(Guid VinAlcId) {
			if (!GuidHelper.IsNullOrEmpty(VinAlcId)) {
				BusinessResult result;
				var vinalc = parametreProvider.VinAlcUIService.DonnerElement(VinAlcId, out result);
				base.ThrowBusinessResult(result);
				return vinalc;
			}
			return null;
		}

		public FamArt FamArtParId(Guid FamArtId) {
			if (!GuidHelper.IsNullOrEmpty(FamArtId)) {
				BusinessResult result;
				var famart = produitProvider.FamArtUIService.DonnerElement(FamArtId, out result);
				base.ThrowBusinessResult(result);
				return famart;
			}
			return null;
		}

		/// <summary>
		/// Resolves product, then its family through FamPdtId, then the family's VinAlcId and the
		/// VinAlc. A missing product, family id, family or VinAlc id gives null.
		/// </summary>
		public VinAlc VinAlcParProduitId(Guid ProduitId) {
			VinAlc vinalc = null;

			Produit produit = ProduitParId(ProduitId);
			if (produit != null) {
				if (produit.FamPdtId.HasValue) {
					FamArt famart = this.FamArtParId(produit.FamPdtId.Value);
					if (famart != null && !GuidHelper.IsNullOrEmpty(famart.VinAlcId)) {
						return VinAlcParId(famart.VinAlcId);
					}
				}
			}

			return vinalc;
		}

		/// <summary>
		/// Takes a nullable id; a null or empty id gives null.
		/// </summary>
		public Conditionnement Condi(Guid? condiId) {
			if (!GuidHelper.IsNullOrEmpty(condiId)) {
				BusinessResult result;
				var condi = produitProvider.ConditionnementUIService.DonnerElement(condiId.Value, out result);
				base.ThrowBusinessResult(result);
				return condi;
			}
			return null;
		}

		/// <summary>
		/// Each read makes a fresh service call.
		/// </summary>
		public ParamStock ParametreStock {
			get {
				BusinessResult result;
				var paramStock = stockProvider.ParamStockUIService.DonnerElement(out result);
				base.ThrowBusinessResult(result);
				return paramStock;
			}
		}

		/// <summary>
		/// Donne l'exercice negociant de la saisie
		/// </summary>
		public ExoComptaMat ExoComptaNegociant {
			// Returns null when CheckBusinessResult rejects the result. It needs a current item
			// with a date, because Dt.Value is read.
			get {
				ExoComptaMat exoComptaNegociant = null;
				var resultat = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules.DonnerExoComptaNegociant(this.CurrentItem.SocieteId, this.CurrentItem.DepotId, CurrentItem.Dt.Value, this.FournisseurDonnee);
				
				if (this.CheckBusinessResult(resultat)) {
					exoComptaNegociant = resultat.Value;
				}

				return exoComptaNegociant;
			}
		}

		private ExoComptaMatRulesDataProviderCompta FournisseurDonnee {
			get {
				if (_fournisseurDonnee == null) {
					_fournisseurDonnee = new ExoComptaMatRulesDataProviderCompta(this);
				}
				return _fournisseurDonnee;
			}
		}

		/// <summary>
		/// Both ids fall back to Guid.Empty when no item is loaded.
		/// </summary>
		public Guid CurrentItemDepotId {
			get { return (this.CurrentItem != null) ? this.CurrentItem.DepotId : Guid.Empty; }
		}

		public Guid CurrentItemSocieteId {
			get { return (this.CurrentItem != null) ? this.CurrentItem.SocieteId : Guid.Empty; }
		}

		#endregion

		#region Internal

		/// <summary>
		/// Utilise les id des contenants saisis pour récup leur dernier contenu en inventaire
		/// </summary>
		/// <param name="uneDegustation">Dégustation dont les lignes sont à transformer.</param>
		public void TransformerContenantIdEnContenuId(DegustFam uneDegustation) {
			// For each line that has container ids, the content ids are cleared and rebuilt, one
			// per container and in container order. Each content id is the last entry of that
			// container's day contents on the tasting date. A failed or null lookup adds nothing
			// for its container.
			Requires.NotNull(uneDegustation, "uneDegustation");

			//Pour chaque ligne de la Dégust
			foreach (DegustFamDetail ligne in uneDegustation.Details)
			{
				//Si la ligne n'est pas nulle et possède au moins un id de contenant
				if (ligne != null && ligne.ProduitDetail.ListeContenantId.Count > 0) {
					//Toujours default même si Stock est en UTile : toutes les cuves dans le résultat final
					ligne.ProduitDetail.ListeContenuId.Clear();

					//Pour chaque Id de contenant de la ligne
					foreach (Guid contenantId in ligne.ProduitDetail.ListeContenantId)
					{
						// The key is built from a ContenusDuJour holding the container id and the
						// tasting date.
						EntityKey idACharger = EntityKey.Create(
							new ContenusDuJour {
								ContenantId = contenantId,
								Date = uneDegustation.Dt
							});
						BusinessResult resultat;
						ContenusDuJour resultatRecherche = base.InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription).ContenusDuJourUIService.DonnerElement(idACharger, out resultat);

						//Si le serveur a renvoyé un résultat valide
						if (resultat.IsSuccess && resultatRecherche != null) {
							//Toujours get last même si Stock est en UTile : toujours le dernier inventaire
							ligne.ProduitDetail.ListeContenuId.Add(resultatRecherche.ListeContenusDuJour[resultatRecherche.ListeContenusDuJour.Count - 1].Id);
						}

						// Called for every container, whether or not a content id was added.
						base.ThrowBusinessResult(resultat);
					}
				}
			}
		}

		#endregion
	}
}
