/*
 * Drives an entry screen for a single cuvée stock movement (MvtCuvee), paired with a navigation
 * list of movement headers (EnteteMvtListe). The constructor hooks the manager's save, delete,
 * navigation, selection and command-binding events, preloads reference data into the data
 * providers, sets the millesime visibility and ends by opening a new blank movement. Choosing a
 * header in the list loads the full movement by Id through IMvtCuveeService and reinitialises its
 * view. A save goes to add or modify depending on the item's state, pushes a header built from the
 * entity into the list and, when stock valuation is on, updates the obtained product's cost price.
 * ParamStock is fetched on first use and kept for the module's lifetime.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using global::Lanlavik.Data;
    using global::Lanlavik.GC.Common;
    using global::Lanlavik.GC.Common.Droits;
    using global::Lanlavik.GC.ComptaMat;
    using global::Lanlavik.GC.ComptaMat.Parametre;
    using global::Lanlavik.GC.Cuverie;
    using global::Lanlavik.GC.GestionCom.Produits;
    using global::Lanlavik.GC.GestionCom.Stock.SaisieMvtCuvee;
    using global::Lanlavik.Rights;
    using global::Lanlavik.ServiceModel;
    using global::Lanlavik.Windows;
    using global::Lanlavik.Windows.Data;
    using global::Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>  
    /// Class SaisieMvtCuveeModule.  
    /// </summary> 
    public class SaisieMvtCuveeModule : SaisieMetierUIItemModule<MvtCuvee, MvtCuveeView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit
    {
        /// <summary>  
        /// The is expanded property  
        /// </summary>  
        public static readonly ViewValueProperty<ItemOfEntity<MvtCuvee>, UIModuleBase<ItemOfEntity<MvtCuvee>, UINavigationListeManager<EnteteMvtListe, EntityViewBase<EnteteMvtListe>, EnteteMvtListeNavigationModule>>, bool> IsExpandedProperty = new ViewValueProperty<ItemOfEntity<MvtCuvee>, UIModuleBase<ItemOfEntity<MvtCuvee>, UINavigationListeManager<EnteteMvtListe, EntityViewBase<EnteteMvtListe>, EnteteMvtListeNavigationModule>>, bool>("IsExpanded", false, ViewPropertyOptions.None);

        /// <summary>
        /// Backing field for VisibiliteMillesime; the constructor sets it once from the compta-mat
        /// visibility of the Millesime concept.
        /// </summary>
        private Visibility _visibiliteMillesime;

        /// <summary>  
        /// Gets the code fonctionnalite consultation.  
        /// </summary>  
        /// <value>The code fonctionnalite consultation.</value>  
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                // Fixed consultation rights code for cuvée movements; the creation, modification,
                // deletion and edition properties below follow the same pattern with their own
                // identifiers.
                return IdentifiantsFonctionnalites.Stocks.MvtStockMouvementCuveeConsultation;
            }
        }

        /// <summary>  
        /// Gets the code fonctionnalite creation.  
        /// </summary>  
        /// <value>The code fonctionnalite creation.</value>  
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockMouvementCuveeCreation;
            }
        }

        /// <summary>  
        /// Gets the code fonctionnalite modification.  
        /// </summary>  
        /// <value>The code fonctionnalite modification.</value>  
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockMouvementCuveeModification;
            }
        }

        /// <summary>  
        /// Gets the code fonctionnalite suppression.  
        /// </summary>  
        /// <value>The code fonctionnalite suppression.</value>  
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockMouvementCuveeSuppression;
            }
        }

        /// <summary>  
        /// Gets the code fonctionnalite edition  
        /// </summary>  
        /// <value>The code fonctionnalite edition</value>  
        public override string CodeFonctionnaliteedition
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockMouvementCuveeEdition;
            }
        }

        /// <summary>  
        /// Gets the nr piece.  
        /// </summary>  
        /// <value>The nr piece.</value>  
        public override int NrPieceSaisieMetier
        {
            // Reads CurrentItem and NrPiece.Value with no guard, so it needs a current item whose
            // piece number is set; for a new movement that number only arrives from the service in
            // AjouterMvtCuvee.
            get { return CurrentItem.NrPiece.Value; }
        }

        /// <summary>  
        /// Gets the type saisie metier.  
        /// </summary>  
        /// <value>The type saisie metier.</value>  
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            // Always MvtCuvee; the constructor gives the navigation list the same type so both
            // sides agree on which movements they handle.
            get { return StockCst.IEnteteMvtSaisie.MvtCuvee; }
        }

        #region IsExpanded ViewValueProperty  

        /// <summary>  
        /// Gets or sets a value indicating whether this instance is expanded.  
        /// Unbound property.  
        /// </summary>  
        public bool IsExpanded
        {
            get
            {
                // Stored through the static view property, which defaults to false; a change is
                // forwarded to Manager.IsExpanded by IsExpandedProperty_Changed.
                return GetValue<bool>(IsExpandedProperty);
            }
            set
            {
                SetValue<bool>(IsExpandedProperty, value);
            }
        }

        #endregion

        #region VisibiliteMillesime  
        /// <summary>  
        /// Gets or sets the visibilite millesime.  
        /// </summary>  
        /// <value>The visibilite millesime.</value>  
        public Visibility VisibiliteMillesime
        {
            get
            {
                return this._visibiliteMillesime;
            }

            set
            {
                this._visibiliteMillesime = value;
                // The notification is needed because this value is a plain field, not a view
                // property, so bound elements would not otherwise refresh.
                this.RaisePropertyChanged("VisibiliteMillesime");
            }
        }
        #endregion

        #region Droits

        /// <summary>
        /// Gets the prix unitaire droit.
        /// </summary>
        public RightType PrixUnitaireDroit
        {
            get
            {
                // Reading ParamStock here may trigger its lazy load. The unit price is editable
                // only when stock parameters exist and valuation is enabled; a missing ParamStock
                // or ValorisationStock false gives NotAvailable.
                if (this.ParamStock != null && this.ParamStock.ValorisationStock)
                {
                    return RightType.Modifiable;
                }

                return RightType.NotAvailable;
            }
        }

        /// <summary>
        /// Service UI Entity NotionCuvee
        /// </summary>
        public NotionCuveeUIService NotionCuveeUIService
        {
            // Resolved through InstanceFor on each access, not stored in a field.
            get { return this.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription); }
        }

        /// <summary>
        /// Gets the NotionCuveeTitreForm.
        /// </summary>
        public string NotionCuveeTitreForm
        {
            get
            {
                BusinessResult result;

                // Looks up the "FormTitle" entry of the form's resources, adapted to the dossier's
                // current NotionCuvee. The result is checked, but the string is returned either
                // way, so a failed lookup still returns whatever the service gave.
                string titreForm = this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieMvtCuveeForm", "FormTitle", InfosDossierUIContext.DefaultContext.NotionCuvee, out result);

                this.CheckBusinessResult(result);

                return titreForm;
            }
        }

        /// <summary>
        /// Gets the NotionCuveeLstNavigation.
        /// </summary>
        public string NotionCuveeLstNavigation
        {
            get
            {
                BusinessResult result;

                // Same lookup pattern as the title, for the "ListeMvt" entry used to label the
                // navigation list.
                string lstNavigation = this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieMvtCuveeForm", "ListeMvt", InfosDossierUIContext.DefaultContext.NotionCuvee, out result);

                this.CheckBusinessResult(result);

                return lstNavigation;
            }
        }

        /// <summary>
        /// Gets the NotionCuveeVinAlcUtilise.
        /// </summary>
        public string NotionCuveeVinAlcUtilise
        {
            get
            {
                BusinessResult result;

                // Same lookup pattern, for the "VinAlcUtilise" entry describing the wine or
                // alcohol consumed.
                string vinAlcUtilise = this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieMvtCuveeForm", "VinAlcUtilise", InfosDossierUIContext.DefaultContext.NotionCuvee, out result);

                this.CheckBusinessResult(result);

                return vinAlcUtilise;
            }
        }

        /// <summary>
        /// Gets the NotionCuveeVinAlcObtenu.
        /// </summary>
        public string NotionCuveeVinAlcObtenu
        {
            get
            {
                BusinessResult result;

                // Same lookup pattern, for the "VinAlcObtenu" entry describing the wine or alcohol
                // produced.
                string vinAlcObtenu = this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieMvtCuveeForm", "VinAlcObtenu", InfosDossierUIContext.DefaultContext.NotionCuvee, out result);

                this.CheckBusinessResult(result);

                return vinAlcObtenu;
            }
        }

        #endregion

        #region ParamStock  

        /// <summary>
        /// Cache for the stock parameters; null means not loaded yet.
        /// </summary>
        private ParamStock _paramStock;

        /// <summary>  
        /// Gets the param stock.  
        /// </summary>  
        /// <value>The param stock.</value>  
        public ParamStock ParamStock
        {
            get
            {
                // Only a null cache triggers the service call, so if the service itself returns
                // null, every later read calls it again.
                if (this._paramStock == null)
                {
                    BusinessResult result;
                    // Uses the same ParamStockUIService whose request is registered with
                    // AjouterRequeteCache during reference loading.
                    this._paramStock = this.StockDataProvider.ParamStockUIService.DonnerElement(out result);

                    this.CheckBusinessResult(result);
                }

                return this._paramStock;
            }
        }
        #endregion

        #region DepotId Source/Cible

        /// <summary>
        /// Depot de la ligne courante.
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                // Guid.Empty stands for "no current item", letting bindings read a neutral value
                // before anything is loaded.
                if (this.CurrentItem != null)
                {
                    return CurrentItem.DepotId;
                }

                return Guid.Empty;
            }
        }

        #endregion

        #region SocieteId Source

        /// <summary>
        /// DepotSociete de la ligne courante.
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get
            {
                // Same rule as CurrentItemDepotId: Guid.Empty when there is no current item.
                if (this.CurrentItem != null)
                {
                    return CurrentItem.SocieteId;
                }

                return Guid.Empty;
            }
        }
        #endregion

        /// <summary>  
        /// Initializes a new instance of the <see cref="SaisieMvtCuveeModule" /> class.  
        /// </summary>  
        public SaisieMvtCuveeModule()
        {
            // Handlers are attached before any data work and before Manager.Add at the end, so the
            // initial add already runs with every handler in place.
            this.Manager.SaveExecuted += Manager_SaveExecuted;
            this.Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;

            // The navigation list is restricted to cuvée movements and labelled from the
            // application resources.
            this.Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.MvtCuvee;
            this.Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtCuveeForm.Commentaire");

            this.Manager.OnNavigationChanged += NavigationListeManager_OnNavigationChanged;
            this.Manager.OnNeedSelection += NavigationListeManager_OnNeedSelection;

            // IsExpandedProperty is static, so each module instance adds its handler to the same
            // shared Changed event.
            IsExpandedProperty.Changed += IsExpandedProperty_Changed;
            Manager.NeedCommandBindings += this.Manager_NeedCommandBindings;

            this.ChargerDonneesReferencesUtiles();

            // BoolToVisibility turns the concept's visibility flag into a Visibility value for the
            // millesime fields.
            this.VisibiliteMillesime = this.BoolToVisibility(VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.Millesime));

            // Starts the screen on a new movement, after reference data and visibility are ready.
            Manager.Add();
        }

        /// <summary>
        /// Charger les données de références utiles
        /// </summary>
        private void ChargerDonneesReferencesUtiles()
        {
            // Each provider is resolved through InstanceFor with its default description.
            GestionComDataProvider gestionComDataProvider = this.InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
            CuverieDataProvider cuverieDataProvider = this.InstanceFor<CuverieDataProvider>(CuverieDataProvider.DefaultDescription);
            ProduitDataProvider produitDataProvider = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            ParametreComptaMatDataProvider comptaMatDataProvider = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            StockDataProvider stockDataProvider = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);

            // Clears the cached list requests first, so the registrations below start from an
            // empty set.
            gestionComDataProvider.ViderRequetesCacheListe();

            // Each UI service registers its reference data with the gestion-commerciale provider;
            // the exceptions are ParamStock, registered with AjouterRequeteCache, and Millesime,
            // registered with the cuverie provider.
            stockDataProvider.NotionCuveeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotSocieteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            comptaMatDataProvider.EntrFiscUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            produitDataProvider.ConditionnementUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            produitDataProvider.CompoCodeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.ParamStockUIService.AjouterRequeteCache(gestionComDataProvider);
            comptaMatDataProvider.MillesimeUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            produitDataProvider.FamArtUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            comptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            comptaMatDataProvider.EtatFiscalLogeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.EmplacementDepotDefautUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.CuveeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            BusinessResult result;
            // The cuverie provider loads first; the gestion-commerciale provider loads only if
            // that succeeded, so a cuverie failure leaves every other registered reference
            // unloaded.
            cuverieDataProvider.ChargerDonneesRef(out result);

            if (this.CheckBusinessResult(result))
            {
                BusinessResult resultat;
                gestionComDataProvider.ChargerDonneesRef(out resultat);
                this.CheckBusinessResult(resultat);
            }
            // Default visibility flags for the three families, passed together for the
            // reference-data family.
            List<VisibiliteGestionComEnum> visibiliteGestionComDefaut = new List<VisibiliteGestionComEnum> { VisibiliteGestionComEnum.TouteManipulationAutoriseeDefaut
                                , VisibiliteGestionComEnum.Stock_MvtAuto_GestionActiveDefaut
                                , VisibiliteGestionComEnum.Stock_MultiCondi_GestionActiveDefaut
                                , VisibiliteGestionComEnum.Stock_NumeroLot_GestionActiveDefaut};
            List<VisibiliteCommunEnum> visibiliteCommunDefaut = new List<VisibiliteCommunEnum> { VisibiliteCommunEnum.GestionArticlePourfournisseurDefaut };
            List<VisibiliteComptaMatEnum> visibiliteComptaMatDefaut = new List<VisibiliteComptaMatEnum> { VisibiliteComptaMatEnum.Millesime };
            VisibiliteGestionComUIService.ChargerListeVisibilite(VisibiliteFamilleEnum.DonneesReference, visibiliteGestionComDefaut, visibiliteComptaMatDefaut, visibiliteCommunDefaut);
        }

        /// <summary>  
        /// Cancels the edit internal.  
        /// </summary>  
        protected override void CancelEditInternal()
        {
            // The base cancellation runs first; then the item's view state is rebuilt with the
            // same initialiser used after a load. Nothing happens when there is no item.
            base.CancelEditInternal();

            if (this.CurrentItem != null)
            {
                this.CurrentItem.InitialiserViewMvtCuveeAuChargement();
            }
        }

        /// <summary>
        /// Manager_NeedCommandBindings.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Instance contenant les données de l'événement.</param>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Delegates to the shared command bindings of the business-entry base class.
            this.CommandBindingSaisieMetier(e);
        }

        /// <summary>  
        /// NavigationListeManager_s the on navigation changed.  
        /// </summary>  
        /// <param name="sender">The sender.</param>  
        /// <param name="e">The <see cref="NavigationListeEventArgs{EnteteMvtListe, EntityViewBase{EnteteMvtListe}}" /> instance containing the event data.</param>  
        private void NavigationListeManager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Loads the movement behind the chosen header; e.Sucess carries false when the service
            // reported a failure.
            e.Sucess = this.ChargerMvtCuveeParID(e.Entity.Id);
        }

        /// <summary>  
        /// NavigationListeManager_s the on need selection.  
        /// </summary>  
        /// <param name="sender">The sender.</param>  
        /// <param name="e">The <see cref="NavigationListeSelectionEventArgs{EnteteMvtListe, EntityViewBase{EnteteMvtListe}}" /> instance containing the event data.</param>  
        private void NavigationListeManager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks only the header whose Id matches the current item. CurrentItem must be
            // non-null here, and non-matching headers are left as they are.
            if (e.Entity.Id.Equals(this.CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>  
        /// IsExpandedProperty_s the changed.  
        /// </summary>  
        /// <param name="sender">The sender.</param>  
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{ItemOfEntity{MvtCuvee}, UIModuleBase{ItemOfEntity{MvtCuvee}, UINavigationListeManager{EnteteMvtListe, EntityViewBase{EnteteMvtListe}, EnteteMvtListeNavigationModule}}, Boolean}" /> instance containing the event data.</param>  
        private void IsExpandedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<MvtCuvee>, UIModuleBase<ItemOfEntity<MvtCuvee>, UINavigationListeManager<EnteteMvtListe, EntityViewBase<EnteteMvtListe>, EnteteMvtListeNavigationModule>>, bool> e)
        {
            // The event args are cast to the input-descriptor subtype to read CurrentValue; args
            // of any other runtime type would throw InvalidCastException.
            this.Manager.IsExpanded = ((InputPropertyDescriptorEventArgs<ItemOfEntity<MvtCuvee>, UIModuleBase<ItemOfEntity<MvtCuvee>, UINavigationListeManager<EnteteMvtListe, EntityViewBase<EnteteMvtListe>, EnteteMvtListeNavigationModule>>, bool>)e).CurrentValue;
        }

        /// <summary>  
        /// Chargers the mvt cuvee parID.  
        /// </summary>  
        /// <param name="mvtCuveeId">The mvt cuvee id.</param>  
        /// <returns>True si le chargement s'est exécuté avec succès, sinon False.</returns>  
        public bool ChargerMvtCuveeParID(Guid mvtCuveeId)
        {
            BusinessResult businessResult;
            // The service returns the entity together with a BusinessResult through an out
            // parameter.
            MvtCuvee mvtCuvee = ServiceProviderHelper<IMvtCuveeService>.Instance.ChargerMvtCuveeParID(mvtCuveeId, out businessResult);

            // On failure the result is reported and CurrentEntity is not replaced, so the movement
            // shown before stays on screen.
            if (!businessResult.IsSuccess)
            {
                this.CheckBusinessResult(businessResult);
                return false;
            }

            // CurrentEntity is replaced before the item fields are set. The product Ids are read
            // through ProduitUtilise and ProduitObtenu, so both must be present on a loaded
            // movement.
            this.CurrentEntity = mvtCuvee;

            this.CurrentItem.CommentaireAComparer = this.CurrentEntity.Commentaire;
            this.CurrentItem.IdProduitUtilise = this.CurrentEntity.ProduitUtilise.Id;
            this.CurrentItem.IdProduitObtenu = this.CurrentEntity.ProduitObtenu.Id;
            this.CurrentItem.InitialiserViewMvtCuveeAuChargement();
            // CheckBusinessResult also runs on the success path, after the view is initialised.
            this.CheckBusinessResult(businessResult);
            return true;
        }

        /// <summary>  
        /// Manager_s the save executed.  
        /// </summary>  
        /// <param name="sender">The sender.</param>  
        /// <param name="e">The <see cref="ExecutedEventArgs" /> instance containing the event data.</param>  
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Nothing runs unless the manager's own save step succeeded.
            if (e.Success)
            {
                // IsAdded is tested before IsModified. If neither is set, no service call is made,
                // e.Success stays true, and the cost-price update below can still run.
                if (CurrentItem.IsAdded)
                {
                    this.AjouterMvtCuvee(e);
                }
                else if (CurrentItem.IsModified)
                {
                    this.ModifierMvtCuvee(e);
                }

                // The cost price is updated after the add or update, only if that step left
                // e.Success true. The obtained product and the unit price must be set, because
                // PrixUnitaire.Value is read directly.
                if (e.Success && this.ParamStock != null && this.ParamStock.ValorisationStock)
                {
                    // The cost-price result is checked, but a failure here does not set e.Success
                    // to false.
                    BusinessResult businessResult = PrixRevientUIService.MettreAJourPrixRevient(CurrentItem.ProduitObtenu.Id, CurrentItem.PrixUnitaire.Value);

                    this.CheckBusinessResult(businessResult);
                }
            }
        }

        /// <summary>
        /// Manager_DeleteCurrentItem.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Instance contenant les données de l'événement.</param>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // With no loaded entity, nothing happens and e.Success is left untouched.
            if (this.CurrentEntity != null)
            {
                BusinessResult businessResultadd;
                // The guard tests CurrentEntity, but the deletion uses the current item's Id.
                ServiceProviderHelper<IMvtCuveeService>.Instance.SupprimerParId(this.CurrentItem.Id, out businessResultadd);

                // On failure the save flag is cleared and the header stays in the navigation list.
                if (!this.CheckBusinessResult(businessResultadd))
                {
                    e.Success = false;
                    return;
                }

                // The header is removed from the list only after the service deletion succeeded.
                this.Manager.SupprimerElementCourant();
            }
        }

        /// <summary>  
        /// Ajouter Mouvement Cuvée.  
        /// </summary>  
        /// <param name="e">The <see cref="ExecutedEventArgs" /> instance containing the event data.</param>  
        private void AjouterMvtCuvee(ExecutedEventArgs e)
        {
            BusinessResult businessResultadd;
            int nrPiece;
            // The service assigns the piece number and returns it through nrPiece.
            ServiceProviderHelper<IMvtCuveeService>.Instance.AjouterMvtCuvee(this.CurrentEntity, out nrPiece, out businessResultadd);

            if (!this.CheckBusinessResult(businessResultadd))
            {
                e.Success = false;
                return;
            }

            // The number is copied onto the entity before the view raises its property changes, so
            // the form shows the new number and the header built next carries it.
            this.CurrentEntity.NrPiece = nrPiece;
            MvtCuveeView.MvtCuveeViewInstance.RaisePropertiesChanged(this.CurrentItem);
            // The navigation list gains a header built from the saved entity.
            this.Manager.AjouterElement(this.AffecterEntiteNavigation());

            e.Success = true;
        }

        /// <summary>  
        /// Affecters the entite navigation.  
        /// </summary>  
        /// <returns>The new <see cref="EnteteMvtListe" />.</returns>  
        private EnteteMvtListe AffecterEntiteNavigation()
        {
            // Header fields are copied from the current entity: Id, piece number, date and the
            // comment as label.
            EnteteMvtListe enteteMvt = new EnteteMvtListe
            {
                Id = this.CurrentEntity.Id,
                NrPiece = this.CurrentEntity.NrPiece,
                Dt = this.CurrentEntity.Dt,
                Libelle = this.CurrentEntity.Commentaire
            };

            // Long labels are cut to 50 characters: a 72-character comment keeps its first 50, a
            // 50-character one is unchanged, and null or empty stays as it is.
            if (!string.IsNullOrEmpty(enteteMvt.Libelle) && enteteMvt.Libelle.Length > 50)
            {
                enteteMvt.Libelle = enteteMvt.Libelle.Substring(0, 50);
            }

            return enteteMvt;
        }

        /// <summary>  
        /// Modifier Mouvement Cuvée.  
        /// </summary>  
        /// <param name="e">The <see cref="ExecutedEventArgs" /> instance containing the event data.</param>  
        private void ModifierMvtCuvee(ExecutedEventArgs e)
        {
            BusinessResult businessResultModify;
            // Saves the changes through the service; no new piece number is involved.
            ServiceProviderHelper<IMvtCuveeService>.Instance.ModifierMvtCuvee(this.CurrentEntity, out businessResultModify);

            if (!this.CheckBusinessResult(businessResultModify))
            {
                e.Success = false;
                return;
            }

            // Replaces the matching header with a freshly built one, so label and date follow the
            // edit.
            this.Manager.ModifierElement(this.AffecterEntiteNavigation());

            e.Success = true;
        }

        /// <summary>  
        /// Gets the stock data provider.  
        /// </summary>  
        /// <value>The stock data provider.</value>  
        public StockDataProvider StockDataProvider
        {
            // Resolved through InstanceFor on each access; ParamStock uses it for its lazy load.
            get { return this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
        }
    }
}
