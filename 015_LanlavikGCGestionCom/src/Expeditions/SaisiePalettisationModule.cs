using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.SaisiePalettisation;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Entry module for one palletization: fills a new entry in creation or modification mode,
	/// navigates read-only over existing pallets in Visualisation mode, and validates before
	/// saving.
	/// </summary>
	public class SaisiePalettisationModule : UIItemModuleGC<SaisiePalettisationUI,SaisiePalettisationUIView,PalettisationUI,PalettisationNavigationModule>
	{
		#region Champs

		EtatFenetre infosEtatFenetre;

		private static SaisiePalettisationModule moduleAbonne;

		#endregion Champs

		#region Overriden properties & methods

		public override string CodeFonctionnaliteConsultation
		{
			get { return string.Empty; }
		}

		public override string CodeFonctionnaliteCreation
		{
			get {  return string.Empty; }
		}

		public override string CodeFonctionnaliteModification
		{
			get {  return string.Empty; }
		}

		public override string CodeFonctionnaliteSuppression
		{
			get { return string.Empty; }
		}

		#endregion Overriden properties & methods

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisiePalettisationModule()
        {
            // Window format state is loaded and saved under this form's window id, set just below.
            this.Manager.LoadFormatState += new EventHandler<FormatStateEventArgs>(Manager_LoadFormatState);
            this.Manager.SaveFormatState += new EventHandler<FormatStateEventArgs>(Manager_SaveFormatState);

            this.infosEtatFenetre = new EtatFenetre {
                FenetreId = CommonCst.Fenetre.GestionCom_Ventes_SaisiePalettisationForm
            };

            // These handlers are attached to a shared SaisiePalettisationUIViewInstance, so each
            // new module replaces the previous module's subscription on that instance.
            if (moduleAbonne != null)
                moduleAbonne.DesabonnerVue();
            moduleAbonne = this;
            this.Manager.OnNavigationChanged += new NavigationListeHandler<PalettisationUI, EntityViewBase<PalettisationUI>>(Manager_OnNavigationChanged);
            SaisiePalettisationUIView.SaisiePalettisationUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView>>(SaisiePalettisationUIViewInstance_SetDefaultValues);
            SaisiePalettisationUIView.SaisiePalettisationUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView>>(SaisiePalettisationUIViewInstance_Initialized);
            SaisiePalettisationUIView.SaisiePalettisationUIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView>>(SaisiePalettisationUIViewInstance_Validating);
        }

        private void DesabonnerVue()
        {
            SaisiePalettisationUIView.SaisiePalettisationUIViewInstance.SetDefaultValues -= new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView>>(SaisiePalettisationUIViewInstance_SetDefaultValues);
            SaisiePalettisationUIView.SaisiePalettisationUIViewInstance.Initialized -= new EventHandler<EntityInstancePropertyInitializedEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView>>(SaisiePalettisationUIViewInstance_Initialized);
            SaisiePalettisationUIView.SaisiePalettisationUIViewInstance.Validating -= new EventHandler<EntityInstancePropertyValidatingEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView>>(SaisiePalettisationUIViewInstance_Validating);
        }

        #region Gestion des événements

        /// <summary>
        /// Evènement lors du déclenchement d'une navigation. Met à jour la structure nécessaire à la fiche pour l'affichage des données dans les composants
        /// et les données dans les structures correspondantes.
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'appel de ce traitement</param>
        /// <param name="e">Paramètres propres au traitement</param>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<PalettisationUI, EntityViewBase<PalettisationUI>> e)
        {
            SaisiePalettisationUI saisiePalettisationUI = new SaisiePalettisationUI();

            saisiePalettisationUI.ModeSaisiePalet = this.ParamRetour.ModeSaisiePalet;
            // The navigated pallet is deep-copied so that edits in the form do not touch the entry
            // held in the navigation list.
            saisiePalettisationUI.PalettisationUI = CloneableManager.DeepCopy(e.Entity);

            this.CurrentEntity = saisiePalettisationUI;
        }

        #region Formats d'état

        /// <summary>
        /// Méthode de gestion de l'évènement LoadFormatState lié à l'interception du chargement des formats d'état.
        /// </summary>
        /// <param name="sender">Expéditeur du dit évènement.</param>
        /// <param name="e">Paramètre de l'évènement.</param>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            //Pour que l'extension/entité de liaison fonctionne (pour le chargement), il faut que le manager
            //possède une référence du FormatStateManager de la fenêtre où se trouve le GridViewEx. Nous allons
            //lier les deux manager via l'interface MIBEVIOModule (car le módule a une référence du manageur de format
            //d'état). Lien de responsabilité entre les deux manageurs !
            if (this._formatStateManager == null)
            {
                // The first window that raises the event provides the format state manager; after
                // that the stored reference is kept.
                UIFormBase form = sender as UIFormBase;
                if (form != null)
                    this._formatStateManager = form.FormatStateManager;
            }

            if (this.infosEtatFenetre != null)
            {
                BusinessResult ret = null;
                MainFormatState mainFormatState = EtatFenetreSaisieMetierManager.Charger(this, infosEtatFenetre.FenetreId, null, out ret);

                //Supporte et remonte le résultat d'opération vers l'appelant si par chance il y en avait un     
                base.ThrowBusinessResult(ret);

                if (mainFormatState != null)
                    e.MainFormatState = mainFormatState;
            }
        }

        /// <summary>
        /// Méthode de gestion de l'évènement SaveFormatState lié à l'interception de la sauvegarde des formats d'état.
        /// </summary>
        /// <param name="sender">Expéditeur du dit évènement.</param>
        /// <param name="e">Paramètre de l'évènement.</param>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            if (this.infosEtatFenetre != null)
            {
                BusinessResult ret = null;
                EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, infosEtatFenetre.FenetreId, null, out ret);

                //Supporte et remonte le résultat d'opération vers l'appelant si par chance il y en avait un    
                base.ThrowBusinessResult(ret);
            }
        }

        #endregion Formats d'état

        /// <summary>
        /// Evènement déclenché lors de la validation des entités.
        /// </summary>
        /// <param name="sender">Source de l'événement</param>
        /// <param name="e">Contient les données sur l'événement de validation</param>
        void SaisiePalettisationUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView> e)
        {
            // Starts at 0, so a detail list without a total counts as no packages and fails the
            // check below.
            decimal? totalConfigCols = 0;

            if (e.EntityView.PalettisationUI.Details.HasDataTotal)
                totalConfigCols = e.EntityView.PalettisationUI.Details.DataTotal.GetTotal("NbColis").Value; 

            var paletUI = e.EntityView.PalettisationUI.Entity;

            //La référence de la palette est à renseigner
            if (GuidHelper.IsNullOrEmpty(e.EntityView.PalettisationUI.PaletteId))
            {
                e.BusinessResult.AddError(()=>paletUI.PaletteId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Palettisation.PaletteObligatoire);
                return;
            }
            
            //Si aucun colis n'est palettisée, on informe à l'utilisateur qu'ils doivent
            //prendre au moins un colis palettisé
            if (totalConfigCols == 0)
            {
                e.BusinessResult.AddError(() => paletUI.Details, BusinessErrorKindsGestionCom.Palettisation.AucunColisPalettise, BusinessErrorResGestionCom.Palettisation.AucunColisPalettise).SetUIViolationRender();
                return;
            }

            // On doit saisir au moins une palette
            if (e.EntityView.PalettisationUI.NbPalettes == 0)
            {
                e.BusinessResult.AddError(() => paletUI.NbPalettes, BusinessErrorKindsGestionCom.Palettisation.ColisRestantsInsuffisants, BusinessErrorResGestionCom.Palettisation.ColisRestantsInsuffisants);
                return;
            }
            
            // A capacity of 0 or less is taken as unknown and skips the check; for example 40
            // packages on a pallet rated for 36 gives a warning but does not block the save.
            if (e.EntityView.PalettisationUI.CapaciteTheorique.Value > 0)
            {
                //On test si le nombre colis à palettisé ne dépasse pas la valeur maximale pouvant palettisée sur la palette.
                if (totalConfigCols > (decimal)e.EntityView.PalettisationUI.CapaciteTheorique.Value)
                {
                    e.BusinessResult.AddWarning(() => paletUI, BusinessErrorKindsGestionCom.Palettisation.NbColisParPalDepasse, BusinessErrorResGestionCom.Palettisation.NbColisParPalDepasse, totalConfigCols, e.EntityView.PalettisationUI.CapaciteTheorique.Value).SetUIViolationRender();
                }
            }
        }

        void SaisiePalettisationUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView> e)
        {
            // Without a parameter the new entity keeps the view's own defaults.
            if (this.ParamRetour != null)
            {
                e.IsRecordable = true;
                e.NewEntity.ModeSaisiePalet = this.ParamRetour.ModeSaisiePalet;
                e.NewEntity.PalettisationUI = new PalettisationUI();
                // The caller's palletization is copied so that a cancelled dialog leaves it
                // unchanged.
                CloneableManager.DeepCopy(this.ParamRetour.PalettisationUI, e.NewEntity.PalettisationUI);


				if (this.ParamRetour.ModeSaisiePalet == ExpeditionCst.ModeSaisiePaletEnum.Creation)
                {
                    // A new Id is needed because the detail lines added below are linked to it
                    // through PalettisationId.
                    e.NewEntity.PalettisationUI.Id = Guid.NewGuid();
                    e.NewEntity.PalettisationUI.NbPalettes = 1;

                    //Si l'identifiant de la palette est renseignée alors
                    //on affecte toutes les propriétés de la palette sélectionnée lors de l'appel de la fenêtre.
                    //Exemple -> cela vient du bouton 'Utiliser cette palette' dans le bloc 'Expédier un colis'
                    if (!GuidHelper.IsNullOrEmpty(this.ParamRetour.PaletteId))
                    {
                        e.NewEntity.PalettisationUI.PaletteId = this.ParamRetour.PaletteId;
                        e.NewEntity.PalettisationUI.CapaciteTheorique = this.ParamRetour.CapaciteTheorique;
                        e.NewEntity.PalettisationUI.Tare = this.ParamRetour.Tare;
                    }
                    //Cas spécifique -> il n'y a qu'une seul référence de palette dans l'application
                    //donc l'utilisateur n'a pas à la choisir pour continuer à utiliser la fenêtre.
                    //C'est donc pour lui faciliter la tache que l'application affecte cette référence. L'utilisateur
                    //pourra la modifier si besoin est.
                    else
                    {
                        BusinessResult ret;

                        List<Palette> paletteList = ProduitDataProvider.PaletteUIService.DonnerListe(out ret).ToList();

                        this.ThrowBusinessResult(ret);

                        // The pallet type is filled in only when exactly one exists; with none or
                        // several the user has to choose it, otherwise validation stops on the
                        // pallet reference.
                        if (paletteList != null && paletteList.Count == 1)
                        {
                            Palette palette = paletteList.First();

                            e.NewEntity.PalettisationUI.PaletteId = palette.Id;
                            e.NewEntity.PalettisationUI.CapaciteTheorique = palette.QtColis;
                            e.NewEntity.PalettisationUI.Tare = palette.Tare;
                        }
                    }
                }

                // In Visualisation mode no lines are added; only the pallet's own details are
                // shown.
                if (this.ParamRetour.ModeSaisiePalet != ExpeditionCst.ModeSaisiePaletEnum.Visualisation)
                {
                    List<ColisageUI> colisSelect = new List<ColisageUI>(); 

                    //On récupere les colis non palettiser qui ne sont pas déjà dans la grille des colis palettiser
                    //et lorsque le mode saisi palet == visu alors tout les colis sont dans la grille pour afficher toutes les infos de l'expedition
                    //cad ceux palettiser et ceux non palettiser.
                    foreach (ColisageUI item in this.ParamRetour.ListeColisNonPal)
                    {
                        // Packages already in the details are skipped, so opening the dialog again
                        // never lists the same package twice.
                        if (!e.NewEntity.PalettisationUI.Details.Exists(p => GuidHelper.IsEqual(p.ColisageId, item.ColisageId)))
                        {
                            colisSelect.Add(item);
                        }
                    }

                    List<PalettisationDetailUI> palettisationDetails = PalettisationTransformation.ColisageUIVersPalettisationDetailUI(colisSelect);

                    //On ré-affecte l'id par défaut (il faut qu'il corresponde avec l'id de la ligne principale palettisation UI
                    foreach (PalettisationDetailUI item in palettisationDetails)
                    {
                        // Every added line has to carry the Id of the palletization it belongs to.
                        item.PalettisationId = e.NewEntity.PalettisationUI.Id;

                        e.NewEntity.PalettisationUI.Details.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Colore les lignes du détail de palettisation en cohérence avec les couleurs de saisie d'expédition.
        /// </summary>
        void SaisiePalettisationUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SaisiePalettisationUI, SaisiePalettisationUIView> e)
        {
            this.MajCouleursLignesPaletDetail();
        }

        #endregion Gestion des événements

        #region Appels méthodes du Module

        /// <summary>
		/// Ouvre la saisie de la palettisation
		/// </summary>
		/// <param name="paramPalet">Palette en cours de saisie.</param>
		public void AppelDepuisSaisieExpedition(ParamPalet paramPalet)
		{
            // Visualisation mode takes its own list, which is filled before navigation moves to
            // the first item.
            if (paramPalet.ModeSaisiePalet == ExpeditionCst.ModeSaisiePaletEnum.Visualisation)
            {
                // Initialisation des données de navigation (copie non liée à Lanlavik.GC.Common.UINavigationListeManager.ListeNavigation)
                this.Manager.ListeNavigation.ListePaletUI = new List<PalettisationUI>();
                this.Manager.ListeNavigation.ListePaletUI.AddRange(paramPalet.ListePaletUINavigation);
            }

            // ParamRetour has to be set before Add or MoveCurrentToFirst, because the
            // default-value and navigation handlers read it.
            this.ParamRetour = paramPalet;

            if (paramPalet.ModeSaisiePalet == ExpeditionCst.ModeSaisiePaletEnum.Visualisation)
            {
                this.Manager.MoveCurrentToFirst();
            }
            else
            {
                this.Manager.Add(); 
            }
		}		
		#endregion Appels méthodes du Module
		
		#region Propriétés
        public ParamPalet ParamRetour { get; set; }

		[DependOn("CurrentItem.ModeSaisiePalet")]
		public string TitreFenetre
		{
            get
            {
                if (this.CurrentItem != null)
                {
                    if (this.CurrentItem.ModeSaisiePalet == ExpeditionCst.ModeSaisiePaletEnum.Creation)
                        return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePalettisationForm.CreationPaletteTitre");
                    else if (this.CurrentItem.ModeSaisiePalet == ExpeditionCst.ModeSaisiePaletEnum.Modification)
                        return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePalettisationForm.ModificationPaletteTitre");
                    else
                        return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePalettisationForm.VisualisationPaletDetailTitre");
                }

                return string.Empty;
            }
		}

		[DependOn("CurrentItem.PalettisationUI.NbPaletteMax")]
		public string LibNbPalMax
		{
			get
			{
                // This reads CurrentItem without a null check, so it expects an item to be loaded.
                return ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisiePalettisationForm.LibNbPalMax", this.CurrentItem.PalettisationUI.NbPaletteMax);
			}
		}

   #endregion Propriétés

  #region Méthodes publiques

        /// <summary>
		/// Colore les lignes du détail de palettisation en alternant les couleurs à chaque changement de colis
		/// </summary>
		public void MajCouleursLignesPaletDetail()
		{
			// Starting from an empty Guid makes the first row count as a change, so the first
			// package takes colour 1.
			Guid colisageIdEnCours = Guid.Empty;
			bool changementCouleur = false;
			Brush couleurAlternanceColis1 = (Brush)new BrushConverter().ConvertFrom(ExpeditionCst.CouleurLigneDataGrid.CouleurAlternanceColis1);
			Brush couleurAlternanceColis2 = (Brush)new BrushConverter().ConvertFrom(ExpeditionCst.CouleurLigneDataGrid.CouleurAlternanceColis2);



			for (int i = 0; i < this.CurrentItem.PalettisationUI.Details.Count; i++)
			{
				PalettisationDetailUIView palettisationDetailUIView = this.CurrentItem.PalettisationUI.Details.GetItemView(i);

				// The colour changes only when ColisageId differs from the row before, so rows of
				// one package share a colour only when they sit next to each other in the current
				// sort.
				if (!GuidHelper.IsEqual(palettisationDetailUIView.ColisageId, colisageIdEnCours))
				{
					changementCouleur = !changementCouleur;
					colisageIdEnCours = palettisationDetailUIView.ColisageId;
				}

				if (changementCouleur)
					palettisationDetailUIView.CouleurFondLigne = couleurAlternanceColis1;
				else
					palettisationDetailUIView.CouleurFondLigne = couleurAlternanceColis2;
			}
		}
		#endregion Méthodes publiques

		#region Propriété

		public ProduitDataProvider ProduitDataProvider { get { return InstanceFor<ProduitDataProvider>(); } }

		#endregion Propriété
	}
}
