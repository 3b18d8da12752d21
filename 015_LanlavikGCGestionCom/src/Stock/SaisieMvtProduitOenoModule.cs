using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using Telerik.Windows.Controls;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Extensions;
using Lanlavik.GC.Common.Lookups;
using Lanlavik.GC.Common.Selection;
using Lanlavik.GC.Common.TypesConstants;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.DimensionsAnalytiques;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieMvtProduitOeno;
using Lanlavik.GC.UIContrats;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Forms;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common.UIHelper;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Outil de gestion de la saisie des mouvements de stock concernant l'utilisation de produit oenologique au niveau du stock.
	/// </summary>
	public class SaisieMvtProduitOenoModule : SaisieMetierUIItemModule<MvtProduitOenoUI, MvtProduitOenoUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit
	{
        public RightType ColonneMillesimeAccessibilite { get; set; }
        public RightType ColonneCuveeAccessibilite { get; set; }
        public RightType ColonneLotAccessibilite { get; set; }

        /// <summary>
        /// Re-evaluated when the detail count changes: once the movement has at least one detail
        /// line, company, depot and location are hidden so they cannot change under existing lines;
        /// with zero details they stay editable.
        /// </summary>
        [DependOn("CurrentItem.MvtProduitOeno.Details.Count")]
        public RightType SocieDepotEmplAccessibilite
        {

            get
            {
                // Assumes CurrentItem and its MvtProduitOeno are set; a null here throws rather
                // than falling back.
                if (CurrentItem.MvtProduitOeno.Details.Count > 0)
                {
                    return RightType.InputHidden;
                }
                else
                {
                    return RightType.Edition;
                }
            }
        }

        /// <summary>
        /// accesseur du libellé de la cuvee
        /// </summary>
        /// <value>
        /// The column header cuvee.
        /// </value>
        public string LibelleColonneCuvee { get; set; } 

        /// <summary>
		/// Description de la fenêtre, utilisée pour la gestion de l'état de celle-ci.
		/// </summary>
		protected override EtatFenetre GetInfosEtatFenetre
		{
			get
			{
				return new EtatFenetre
				{
					FenetreId = CommonCst.Fenetre.SaisieMvtProduitOeno,
					SocieteId = CurrentItem != null && CurrentItem.MvtProduitOeno != null ? CurrentItem.MvtProduitOeno.SocieteId : (Guid?)null
				};
			}
		}

		/// <summary>
		/// Code de fonctionnalité de l'IHM en mode consultation.
		/// </summary>
		public override string CodeFonctionnaliteConsultation
		{
			get
			{
				// Non-viticulture software uses the general cellar-work consultation code; only
				// the viticulture software uses the stock-specific one.
				if (!IUContext.EstLogicielViticole)
					return IdentifiantsFonctionnalites.GeneralCV.TravailEnCaveOperationConsultation;
				return IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOenoConsultation;
			}
		}

		/// <summary>
		/// Code de fonctionnalité de l'IHM en mode création.
		/// </summary>
		public override string CodeFonctionnaliteCreation
		{
			get
			{
				return IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOenoCreation;
			}
		}

		/// <summary>
		/// Code de fonctionnalité de l'IHM en mode Edition.
		/// </summary>
		public override string CodeFonctionnaliteedition
		{
			get
			{
				return IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOenoEdition;
			}
		}

		/// <summary>
		/// Code de fonctionnalité de l'IHM en mode Modification.
		/// </summary>
		public override string CodeFonctionnaliteModification
		{
			get
			{
				return IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOenoModification;
			}
		}

		/// <summary>
		/// Code de fonctionnalité de l'IHM en mode suppression.
		/// </summary>
		public override string CodeFonctionnaliteSuppression
		{
			get
			{
				return IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOenoSuppression;
			}
		}

		/// <summary>
		/// Numéro de pièce courante dans la saisie métier
		/// </summary>
		public override int NrPieceSaisieMetier
		{
			get
			{
				// With no loaded movement the piece number is reported as 0.
				if (CurrentItem.MvtProduitOeno == null)
				{
					return 0;
				}
				// Value throws if NrPiece is null, so a movement that has an object but no piece
				// number yet fails here.
				return CurrentItem.MvtProduitOeno.NrPiece.Value;

			}
		}

		/// <summary>
		/// Type de saisie utilisé dans la saisie métier
		/// </summary>
		public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
		{
			get
			{
				return StockCst.IEnteteMvtSaisie.SaisieMvtProduitOeno;
			}
		}


		public static RightType DroitSaisieRightType
		{
			// The ERP-module flag is turned into a right type, which governs whether entry is
			// allowed.
			get { return IDContext.PossedeModuleERPActif.ReadOnlyToRightType(); }
		}

        public Visibility NavigateurVisibility
        {
            get
            {
                // The navigator is shown only when no ERP module is active.
                return BoolToVisibility(!IDContext.PossedeModuleERPActif);
            }
        }

		/// <summary>
		/// Constructeur par défaut du module
		/// </summary>
		public SaisieMvtProduitOenoModule()
			: base(true)
		{
			// Handlers are attached before Manager.Add() at the end of the constructor, so the
			// initial new item already goes through them.
			Manager.SaveExecuted += Manager_SaveExecuted;
			Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;

			// Any comment edit marks the comment as dirty, so that save also sends the comment
			// separately from the movement.
			MvtProduitOenoUIView.CommentaireProperty.Changed += CommentaireProperty_Changed;

			Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.SaisieMvtProduitOeno;
			Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtProduitOenoForm.Commentaire");

			Manager.OnNavigationChanged += Manager_OnNavigationChanged;
			Manager.OnNeedSelection += Manager_OnNeedSelection;
			Manager.NeedCommandBindings += Manager_NeedCommandBindings;

            BusinessResult businessResult;
            // The cuvee column header depends on the current cuvee notion; a failed lookup is
            // reported through CheckBusinessResult rather than thrown.
            LibelleColonneCuvee = InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", IDContext.NotionCuvee, out businessResult);
            CheckBusinessResult(businessResult);
			// Starts the screen on a new, empty movement.
			Manager.Add();
		}

		#region Messages métiers

		/// <summary>
		/// Méthode appelée lors de la modification du commentaire
		/// </summary>
		/// <param name="sender">L'objet émettant l'appel de la méthode</param>
		/// <param name="e">Les informations de l'événement</param>
		void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MvtProduitOenoUI, MvtProduitOenoUIView, string> e)
		{
			CommentaireModifie = true;
		}

		/// <summary>
		/// Oriente si le commentaire a déjà été modifié pour permettre une sauvegarde.
		/// </summary>
		public bool CommentaireModifie { get; set; }

		#endregion

		#region Méthodes

		/// <summary>
		/// Initialiser le contexte pour les commentaires
		/// </summary>
		/// <returns>le contexte de commentaire</returns>
		public static CommentaireContexteUI InitialiserCommentaireContexte()
		{
			// These names locate the comment storage: key column, comment column, table and
			// schema. They must match the server side or comments go to the wrong place.
			return new CommentaireContexteUI()
			{
				NomChampCle = "MvtProduitOenoId",
				NomChampCommentaire = "Commentaire",
				NomTable = "MvtProduitOenoCommentaire",
				SchemaBDD = "GCGestCom"
			};
		}

		/// <summary>
		/// Sauvegarder le commentaire
		/// </summary>
		/// <param name="commentaire">le commentaire</param>
		/// <param name="mvtId">l'id du commentaire</param>
		/// <returns>résultat de la sauvegarde du commentaire</returns>
		internal BusinessResult SauverCommentaire(string commentaire, Guid mvtId)
		{
			BusinessResult br = new BusinessResult();
			using (MemoryStream stream = new MemoryStream())
			{
				var commentaires = new Commentaires();

				CommentaireContexteUI contexte = InitialiserCommentaireContexte();
				// Only the comment column is sent, keyed by its column name.
				commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, commentaire);

				var commentaireParameter = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);

				// The comment travels as a serialized stream separate from the movement save.
				ResponseBase response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(commentaireParameter);
				br.Merge(response.Br);
				CheckBusinessResult(br);
			}
			return br;
		}

		/// <summary>
		/// Supprimer le commentaire
		/// </summary>
		/// <param name="mvtId">l'id du commentaire à supprimer</param>
		/// <returns>résultat de la suppression du commentaire</returns>
		internal BusinessResult SupprimerCommentaire(Guid mvtId)
		{
			BusinessResult br = new BusinessResult();
			using (MemoryStream stream = new MemoryStream())
			{
				var commentaires = new Commentaires();

				CommentaireContexteUI contexte = InitialiserCommentaireContexte();
				// Delete sends an empty comment set; the row is identified only by the key
				// dictionary.
				var commentaireParameter = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);

				ResponseBase response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.SupprimerCommentaire(commentaireParameter);
				br.Merge(response.Br);
				CheckBusinessResult(br);
			}
			return br;
		}

		/// <summary>
		/// Créer le strem de commentaire
		/// </summary>
		/// <param name="commentaires">les commentaires</param>
		/// <param name="stream">le stream</param>
		/// <param name="contexte">le contexte de commentaire</param>
		/// <param name="mvtId">l'id du mouvement</param>
		/// <returns>résultat de la création du stream des commentaires</returns>
		private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, CommentaireContexteUI contexte, Guid mvtId)
		{
			// The stream must be rewound after writing or the service would read from the end and
			// get nothing.
			var serializer = new DataContractSerializer(typeof(Commentaires));
			serializer.WriteObject(stream, commentaires);
			stream.Position = 0;
			var commentaireParameter = new CommentaireStreamParameters()
			{
				IdentifiantsDescriptions = new Dictionary<string, object>
										{{contexte.NomChampCle, mvtId}},
				NomTable = contexte.NomTable,
				SchemaBdd = contexte.SchemaBDD,
				InStream = stream
			};
			return commentaireParameter;
		}

		/// <summary>
		/// Charger les commentaires
		/// </summary>
		/// <returns>le résultat du chargement des commentaires</returns>
		private BusinessResult ChargerCommentaire()
		{
			BusinessResult br = new BusinessResult();

			// Needs CurrentItem.MvtProduitOeno to be set already, as ChargerMvtProduitOenoParId
			// does just before calling this.
			var commentaireResponse = ChargerCommentaire(CurrentItem.MvtProduitOeno.Id);
			br.Merge(commentaireResponse);

			if (!CheckBusinessResult(commentaireResponse)) 
				return br;

			// Set without edit so loading a comment does not mark the item as modified.
			CurrentItem.SetValueWithoutEdit(MvtProduitOenoUIView.CommentaireProperty, commentaireResponse.Value);

			return br;
		}

		/// <summary>
		/// Charger un commentaire
		/// </summary>
		/// <param name="mvtId">l'id du commentaire à charger</param>
		/// <returns>le résultat de chargement du commentaire</returns>
		internal BusinessResult<string> ChargerCommentaire(Guid mvtId)
		{
			BusinessResult<string> br = new BusinessResult<string>();
			using (MemoryStream stream = new MemoryStream())
			{
				var commentaires = new Commentaires();
				CommentaireContexteUI contexte = InitialiserCommentaireContexte();

				// An empty value for the comment column is sent to tell the service which column
				// to return.
				commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, "");
				CommentaireStreamParameters commentaireParameter = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);

				using (var response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(commentaireParameter))
				{
					var commentairesResponse = CommentairesStreamingHelper.LireReponse(response.Stream);
					br.Merge(response.Br);

					// The comment is taken only if the call succeeded and a non-empty value came
					// back; otherwise Value keeps its default.
					if (CheckBusinessResult(br) && commentairesResponse.ValeursCommentaires.Count > 0 &&
						!commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire].IsNullOrEmpty())
						br.Value = commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire];
				}
			}
			return br;
		}

		#endregion

		#region Initialisation

		/// <summary>
		/// Initialisation du module
		/// </summary>
		public override void OnInitialized()
		{
			base.OnInitialized();
			// Reference data is loaded after base initialization, each time the module is
			// initialized.
			ChargerDonneesReferencesUtiles();
		}

		/// <summary>
		/// Charger les données utiles
		/// </summary>
		private void ChargerDonneesReferencesUtiles()
		{
			// Récupération des instances des dataProvider utiles
			CuverieDataProvider cuverieProvider = InstanceFor<CuverieDataProvider>(CuverieDataProvider.DefaultDescription);
			GestionComDataProvider gestionComProvider = InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
			ProduitDataProvider produitProvider = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
			ParametreComptaMatDataProvider parametreComptaMatDataProvider = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
			ParametresDataProvider parametresProvider = InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription);
			StockDataProvider stockProvider = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
			InventaireDataProvider provider = InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription);
			// Vide le cache
			cuverieProvider.ViderRequetesCacheListe();
			gestionComProvider.ViderRequetesCacheListe();
			// Déclaration des dataProvider utiles pour la saisie charpentés dans différents outils utilisant le référencielui de cuverie.
			produitProvider.FamArtUIService.AjouterDonneesRefACharger(gestionComProvider);
			// Each service is registered with the provider that will load it; the registrations
			// must come before ChargerDonneesRef or those lists are not loaded.
			parametreComptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(gestionComProvider);
			stockProvider.UniteStockUIService.AjouterDonneesRefACharger(gestionComProvider);
			parametresProvider.ProduitOenologiqueUIService.AjouterDonneesRefACharger(cuverieProvider);
			parametresProvider.UniteUtilPdtOenoUIService.AjouterDonneesRefACharger(cuverieProvider);
			parametreComptaMatDataProvider.MillesimeUIService.AjouterDonneesRefACharger(cuverieProvider);
			provider.ListeContenantsUIService.AjouterDonneesRefACharger(cuverieProvider);
			// Charge les données de références
			BusinessResult cuverieProviderResponse;
			cuverieProvider.ChargerDonneesRef(out cuverieProviderResponse);
			// GestionCom data is loaded only if the cuverie load succeeded.
			if (CheckBusinessResult(cuverieProviderResponse))
			{
				BusinessResult gestionComProviderResponse;
				gestionComProvider.ChargerDonneesRef(out gestionComProviderResponse);
				CheckBusinessResult(gestionComProviderResponse);
			}
		}


		#endregion

		#region Enregistement et synchronisation

		/// <summary>
		/// Méthode appelée lors d'un enregistrement
		/// </summary>
		/// <param name="sender">L'objet émettant l'appel de la méthode</param>
		/// <param name="e">Les informations associées à l'événement</param>
		void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// Runs only after the base save succeeded; the movement itself is then persisted
			// through the service.
			if (e.Success)
			{
				e.Success = false;
				var mvtProduitResponse = ServiceProviderHelper<IMvtProduitOenoService>.Instance.SauverMvtProduitOeno(CurrentItem.UpdatingEntity.MvtProduitOeno);

                if (CheckBusinessResult(mvtProduitResponse) && mvtProduitResponse.Value != null)
				{
					// The comment is copied onto the returned movement so the navigation label can
					// be built from it.
					mvtProduitResponse.Value.Commentaire = CurrentItem.Commentaire;
					// New items are added to the navigation list and modified ones updated; the
					// item state must be read before anything resets it.
					if (CurrentItem.IsAdded)
						Manager.AjouterElement(DonnerEntiteNavigation(mvtProduitResponse.Value));
                    else if (CurrentItem.IsModified)
                        Manager.ModifierElement(DonnerEntiteNavigation(mvtProduitResponse.Value));
                    // MAJ des infos sauvergardées
                    CurrentItem.MvtProduitOeno.SetValueWithoutEdit(MvtProduitOenoView.NrPieceProperty, (int?)mvtProduitResponse.Value.NrPiece);
                    // Server-assigned values (piece number, linked stock and accounting movements,
                    // system date) are written back without edit so the item stays unmodified.
                    CurrentItem.MvtProduitOeno.SetValueWithoutEdit(MvtProduitOenoView.MvtComptaMatIdProperty, mvtProduitResponse.Value.MvtComptaMatId);
                    CurrentItem.MvtProduitOeno.SetValueWithoutEdit(MvtProduitOenoView.MvtStockIdProperty, mvtProduitResponse.Value.MvtStockId);
                    CurrentItem.MvtProduitOeno.SetValueWithoutEdit(MvtProduitOenoView.DtSystemeProperty, (DateTime?)mvtProduitResponse.Value.DtSysteme);
				}
				else
					return;

				// The comment is saved only when edited, and only after the movement exists, since
				// its key is the saved movement id.
				if (CommentaireModifie)
				{
					var commentaireResponse = SauverCommentaire(CurrentItem.Commentaire, mvtProduitResponse.Value.Id);

					if (!CheckBusinessResult(commentaireResponse))
						return;
					CommentaireModifie = false;
				}

				// Success is restated only when both the movement and any edited comment were
				// saved; early returns leave it false.
				e.Success = true;
			}
		}

		/// <summary>
		/// Méthode appelée lors de la suppression de l'élément courant.
		/// </summary>
		/// <param name="sender">L'objet émettant l'appel de la méthode</param>
		/// <param name="e">Les informations de l'événement</param>
		void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
		{
            // Comment first, then movement: if the comment delete fails, the movement is kept.
            if (CurrentItem == null) return;
			if (!CheckBusinessResult(SupprimerCommentaire(CurrentItem.MvtProduitOeno.Id)))
                return;
			if (CheckBusinessResult(ServiceProviderHelper<IMvtProduitOenoService>.Instance.SupprimerMvtProduitOenoParId(CurrentItem.MvtProduitOeno.Id)))
			{ 
				Manager.SupprimerElementCourant();
			}
		}

		/// <summary>
		/// Méthode appelée lors de l'envoi de la demande de commandes utiles pour le module.
		/// </summary>
		/// <param name="sender">L'objet émettant l'appel de la méthode</param>
		/// <param name="e">Les informations associées à l'événement</param>
		void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
		{
			CommandBindingSaisieMetier(e);
		}
		#endregion

		#region Manager
		/// <summary>
		/// Méthode appelée lors de la demande de sélection d'un item pour la navigation.
		/// </summary>
		/// <param name="sender">L'objet émettant l'appel de la méthode.</param>
		/// <param name="e">Les informations de l'événement.</param>
		void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
		{
			// Selects the list row whose id matches the movement currently shown.
			e.Selection = e.Entity.Id.IsEqual(CurrentItem.MvtProduitOeno.Id);
		}

		/// <summary>
		/// Méthode appelée lors du changement de navigation dans la liste des mvt.
		/// </summary>
		/// <param name="sender">L'objet émetteur de la méthode</param>
		/// <param name="e">Les informations associées à l'événement</param>
		private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
		{
			// Navigation is reported as successful only when both the movement and its comment
			// loaded.
			if (!ChargerMvtProduitOenoParId(e.Entity.Id))
				return;
			e.Sucess = true;
		}

		/// <summary>
		/// Créer les éléments de navigation à partir d'un MvtProduitOeno.
		/// </summary>
		/// <param name="mvtProduitOeno">Le MvtProduitOeno pour donner les éléments de navigation.</param>
		private static EnteteMvtListe DonnerEntiteNavigation(MvtProduitOeno mvtProduitOeno)
		{
			// Navigation label is the comment cut to at most 50 characters; a null or empty
			// comment stays as is. For example, a 120-character comment shows its first 50.
			var mvtNavigation = new EnteteMvtListe { Dt = mvtProduitOeno.Dt, Id = mvtProduitOeno.Id, NrPiece = mvtProduitOeno.NrPiece };
            string libelle = string.Empty;
            libelle = mvtProduitOeno.Commentaire; 
			if ((!string.IsNullOrEmpty(libelle)) && libelle.Length > 50)
			{
                libelle = libelle.Substring(0, 50);
			}
            mvtNavigation.Libelle = libelle;
            
			return mvtNavigation;
		}
		#endregion

		/// <summary>
		/// Méthode permettant de charger la description en fonction d'un identifiant.
		/// </summary>
		/// <param name="mvtProduitOenoId">L'identifiant du mouvement.</param>
		/// <returns>Sucès du chargement.</returns>
		public bool ChargerMvtProduitOenoParId(Guid mvtProduitOenoId)
		{
			bool sucess = false;
			var getMvtResponse = ServiceProviderHelper<IMvtProduitOenoService>.Instance.ChargerMvtProduitOenoParId(mvtProduitOenoId);

			if (CheckBusinessResult(getMvtResponse) && getMvtResponse.Value != null)
			{
				// The loaded movement replaces the current entity before its comment is fetched.
				CurrentEntity = new MvtProduitOenoUI { MvtProduitOeno = getMvtResponse.Value };
				var commentaireResponse = ChargerCommentaire();
				sucess = CheckBusinessResult(commentaireResponse);
			}

			return sucess;
		}

        /// <summary>
        /// Guid.Empty when there is no current item; assumes MvtProduitOeno is set otherwise.
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                if (CurrentItem != null)
                {
                    return CurrentItem.MvtProduitOeno.DepotId;
                }

                return Guid.Empty;
            }
        }

        public Guid CurrentItemSocieteId
        {
            get
            {
                if (CurrentItem != null)
                {
                    return CurrentItem.MvtProduitOeno.SocieteId;
                }

                return Guid.Empty;
            }
        }

	}
}
