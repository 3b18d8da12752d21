/*
 * Drives entry of a blend (coupage) stock movement: the constructor wires the manager's save,
 * delete, navigation, selection and command events and static change events on detail lines, then
 * opens a new item. Choosing a list entry loads the blend through ICoupageService, fills the
 * product cache and makes it the current entity, after which the distribution chart is rebuilt
 * from its lines. A successful save calls the service with the negociant accounting exercise and
 * may update the cost price of the product obtained. It then copies the server-set values back
 * into the edited item and the navigation list. The closing members look up products, VinAlc,
 * vintages, grape varieties, packaging and containers by id through UI services.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieCoupage;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules; // Lanlavik.GC.Common holds another
    /// <summary>
    /// Module la saisie du coupage
    /// </summary>
    public class SaisieCoupageModule : SaisieMetierUIItemModule<CoupageUI, Lanlavik.GC.GestionCom.Stock.SaisieCoupage.CoupageUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit, ICoupageControl
    {
        #region Champs

        /// <summary>
        /// Created on first read of FournisseurDonnee and reused for the module's lifetime; it is
        /// passed to ExoComptaMatRules each time ExoComptaNegociant is read.
        /// </summary>
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieCoupageModule()
            : base(true)
        {
            // The manager only signals these actions; the handlers below make the service calls
            // and report the outcome through the event arguments.
            this.Manager.SaveExecuted += new EventHandler<Lanlavik.Windows.Data.ExecutedEventArgs>(this.Manager_SaveExecuted);
            this.Manager.DeleteCurrentItem += new EventHandler<Lanlavik.Windows.Data.ExecutedEventArgs>(this.Manager_DeleteCurrentItem);

            // Ties the navigation list to blend-type movement headers, the same type that
            // TypeSaisieMetier returns.
            this.Manager.ListeNavigation.TypeSaisieEnteteMvt = Lanlavik.GC.GestionCom.Stock.StockCst.IEnteteMvtSaisie.Coupage;
            this.Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCoupageForm.Commentaire");

            this.Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, Lanlavik.Windows.Data.EntityViewBase<EnteteMvtListe>>(this.Manager_OnNavigationChanged);
            this.Manager.OnNeedSelection += Manager_OnNeedSelection;

            this.Manager.NeedCommandBindings += Manager_NeedCommandBindings;

            BusinessResult rBusiness;
            // Resolved once at construction from the current dossier context; a failed result is
            // reported by CheckBusinessResult, but whatever value came back is still assigned.
            this.TermeCuvee = InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out rBusiness);
            this.CheckBusinessResult(rBusiness);

            //Graphique
            GraphiquesRepartitionsModule = new GraphiquesRepartitionsGCModule(this);

            // These are static property events, raised for the detail lines of every blend; the
            // handlers refresh this module's chart only for the lines of this module.
            CoupageDetailView.VolumeProperty.Changed += VolumeUtiliseProperty_Changed;
            CoupageDetailView.GraphiqueamPdtIdProperty.Changed += FamPdtUtiliseIdProperty_Changed;
            CoupageDetailView.GraphiqueMillesimeIdProperty.Changed += MillesimeUtiliseIdProperty_Changed;

            // Static event; clears the chart when a new blend is being added in this module.
            CoupageUIView.CoupageUIViewInstance.Initialized += CoupageUIViewInstance_Initialized;

            // Runs last, so that every handler and the chart module reached through them already
            // exist when the first blend is created.
            this.Manager.Add();
        }

        void CoupageUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CoupageUI, CoupageUIView> e)
        {
            // The event is static and shared by all open blend modules, so views that belong to
            // another module are ignored.
            if (e.EntityView.Module != this)
                return;
            // Only a blend being added gets an empty chart; loaded blends are charted by
            // ChargerCoupageParId.
            if (e.EntityView.IsAdding)
            {
                GraphiquesRepartitionsModule.ChargerGraphe(null);
            }
        }

        void Manager_NeedCommandBindings(object sender, Lanlavik.Windows.Data.GetCommandBindingsEventArgs e)
        {
            this.CommandBindingSaisieMetier(e);
        }
        #endregion

        #region Etat Fenetre
        /// <summary>
        /// Permet de conserver l'état d'une fenêtre
        /// </summary>
        protected override Lanlavik.GC.Common.EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // SocieteId stays null when no item is current, so the saved window state is not
                // bound to a company.
                return new Lanlavik.GC.Common.EtatFenetre()
                {
                    FenetreId = CommonCst.Fenetre.SaisieCoupage,
                    SocieteId = this.CurrentItem == null ? (Guid?)null : this.CurrentItem.Coupage.SocieteId
                };
            }
        }

        /// <summary>
        /// Every read calls the stock provider again; the save handler's condition reads it twice,
        /// so the service is called twice there.
        /// </summary>
        private ParamStock ParamStock
        {
            get
            {
                BusinessResult rBusiness;
                ParamStock paramStock = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out rBusiness);
                this.CheckBusinessResult(rBusiness);

                return paramStock;
            }
        }
        #endregion

        #region ProduitDataProvider
        /// <summary>
        /// Obtient le ProduitDataProvider
        /// </summary>
        public ProduitDataProvider ProduitDataProvider
        {
            get
            {
                return this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            }
        }
        #endregion

        #region GraphiqueCepage
        void FamPdtUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CoupageDetail, CoupageDetailView, Guid?> e)
        {
            if (e.EntityView.Module != this)
                return;
            this.ActualiserGraphique();
        }

        void MillesimeUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CoupageDetail, CoupageDetailView, Guid?> e)
        {
            if (e.EntityView.Module != this)
                return;
            this.ActualiserGraphique();
        }

        void VolumeUtiliseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CoupageDetail, CoupageDetailView, double> e)
        {
            if (e.EntityView.Module != this)
                return;
            this.ActualiserGraphique();
        }

        private void ActualiserGraphique()
        {
            // The chart is redrawn from the whole Lignes collection, not just the changed line,
            // and only once the current line has a product; before that, edits leave the chart
            // unchanged.
            if (this.CurrentItem != null && this.CurrentItem.Coupage.Lignes.CurrentItem != null && this.CurrentItem.Coupage.Lignes.CurrentItem.Produit != null)
            {
                GraphiquesRepartitionsModule.ChargerGraphe(this.CurrentItem.Coupage.Lignes);
            }
        }
        #endregion

        #region Evenements

        void Manager_DeleteCurrentItem(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            if (this.CurrentItem != null)
            {
                // The blend is deleted on the server first; the local row and the chart are
                // cleared only when the service reports success, otherwise the item stays
                // displayed.
                if (this.CheckBusinessResult(ServiceProviderHelper<ICoupageService>.Instance.SupprimerCoupageParId(this.CurrentItem.Coupage.Id)))
                {
                    //On supprime la ligne en cours
                    this.Manager.SupprimerElementCourant();
                    GraphiquesRepartitionsModule.ChargerGraphe(null);
                }
            }
        }

        private void Manager_SaveExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            // When the base save has already failed, the service is not called and e.Success stays
            // false.
            if (!e.Success)
                return;

            BusinessResult rBusiness = new BusinessResult();

            // ExoComptaNegociant is computed at this point and can be null if its rules failed;
            // that failure has already been reported by CheckBusinessResult.
            BusinessResult<Coupage> rSauver = ServiceProviderHelper<ICoupageService>.Instance.Sauver(this.CurrentEntity.Coupage, this.ExoComptaNegociant);
            rBusiness.Merge(rSauver);

            //On met à jour les informations suite des erreurs sur certains notions pour permettre de l'utilisateur de sélectionner les notions incriminées
            if (!rBusiness.IsSuccess && !this.CurrentItem.Coupage.Violations.IsNullOrEmpty())
            {
                //On supprime les succès - le message de succès ne doit pas être affiché une deuxième fois
                for (int i = this.CurrentItem.Coupage.Violations.Count; i > 0; i--)
                {
                    // The loop runs from the end so RemoveAt never shifts an index not yet
                    // visited; with three violations it checks index 2, then 1, then 0, and
                    // removing index 2 leaves 0 and 1 in place.
                    if (this.CurrentItem.Coupage.Violations[i - 1].Level == BusinessViolationLevel.Succes)
                        this.CurrentItem.Coupage.Violations.RemoveAt(i - 1);
                }
            }

            //Mettre à jour le prix de revient du produit obtenu
            if (rBusiness.IsSuccess && this.ParamStock != null && this.ParamStock.ValorisationStock)
            {

                // PUObtenu is sent as text formatted with the current UI culture, so 2.5 becomes
                // "2,5" under a French culture and "2.5" under an English one.
                List<ArticlePrixRevient> prixRevientList = new List<ArticlePrixRevient>();
                prixRevientList.Add(new ArticlePrixRevient()
                    {
                        PrixRevient = Convert.ToString(this.CurrentItem.Coupage.PUObtenu, CultureInfo.CurrentUICulture),
                        ProduitId = this.CurrentItem.Coupage.ProduitDetail.Id
                    });
                rBusiness.Merge(PrixRevientUIService.MettreAJourPrixRevient(prixRevientList));
            }

            // IsAdded and IsModified are read before any value is copied back, so the list gets
            // either a new row or an updated one.
            if (rBusiness.IsSuccess)
            {
                if (this.CurrentItem.IsAdded)
                {
                    // The list entry is built from the value the service returned, so it shows the
                    // stored id and piece number.
                    this.Manager.AjouterElement(DonnerEntiteNavigation(rSauver.Value));
                }
                else if (this.CurrentItem.IsModified)
                {
                    this.Manager.ModifierElement(DonnerEntiteNavigation(rSauver.Value));
                }
                //On met à jour l'identifiant en cas d'ajout
                this.CurrentItem.Coupage.SetValueWithoutEdit(CoupageView.NrPieceProperty, (int?)rSauver.Value.NrPiece);
                // Copies the server-assigned movement ids, sync flag and system date from the
                // Sauver result into the edited blend.
                this.CurrentItem.Coupage.SetValueWithoutEdit(CoupageView.MvtComptaMatIdProperty, rSauver.Value.MvtComptaMatId);
                this.CurrentItem.Coupage.SetValueWithoutEdit(CoupageView.MvtStockIdProperty, rSauver.Value.MvtStockId);
                this.CurrentItem.Coupage.SetValueWithoutEdit(CoupageView.EstSynchoniseIsacuveProperty, (bool?)rSauver.Value.EstSynchoniseIsacuve);
                this.CurrentItem.Coupage.SetValueWithoutEdit(CoupageView.DtSystemeProperty, (DateTime?)rSauver.Value.DtSysteme);
            }
            // The combined result of saving and updating the cost price replaces the base success
            // flag, so a cost-price failure also marks the save as failed.
            e.Success = this.CheckBusinessResult(rBusiness);

        }

        private static EnteteMvtListe DonnerEntiteNavigation(Coupage coupage)
        {
            // The list label comes from the blend's Commentaire.
            return new EnteteMvtListe() { Dt = coupage.Dt, Id = coupage.Id, Libelle = coupage.Commentaire, NrPiece = coupage.NrPiece };
        }

        void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, Lanlavik.Windows.Data.EntityViewBase<EnteteMvtListe>> e)
        {
            // Selects the list row whose id matches the current blend; CurrentItem must not be
            // null here.
            e.Selection = e.Entity.Id.IsEqual(this.CurrentItem.Coupage.Id);
        }

        void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, Lanlavik.Windows.Data.EntityViewBase<EnteteMvtListe>> e)
        {
            // Navigation succeeds only if the blend was actually loaded and made current.
            e.Sucess = this.ChargerCoupageParId(e.Entity.Id);
        }

        /// <summary>
        /// Returns false without changing the current entity when the id is empty, the service
        /// returns no blend, or loading or caching fails.
        /// </summary>
        private bool ChargerCoupageParId(Guid coupageId)
        {
            BusinessResult rBusiness = new BusinessResult<CoupageUI>();
            CoupageUI vin = null;
            // An empty id skips the service; the result stays a success, but vin stays null, so
            // the method returns false.
            if (!coupageId.IsNullOrEmpty())
            {
                BusinessResult<Coupage> rChargerCoupage = ServiceProviderHelper<ICoupageService>.Instance.ChargerCoupageParId(coupageId);
                rBusiness.Merge(rChargerCoupage);

                if (rChargerCoupage.Value != null)
                {
                    if (rBusiness.IsSuccess)
                    {
                        //On renseigne le cache du produit pour avoir accès dans la vue aux propriétés calculées et non mise en cache sur les produits chargés. (ex : Libellé Millésime du produit)
                        ProduitRequetesCache pdtRequetesCache = new ProduitRequetesCache();

                        //Ajouter les produits utilisés dans le coupage pour avoir accès au libellé Millesime
                        CoupageRules.AjouterRequeteCache(rChargerCoupage.Value, pdtRequetesCache);

                        //Mis en cache des colonnes d'affichage id
                        BusinessResult rProdRequetesCache;
                        // Loads the cached products in one batch so that computed labels such as
                        // the vintage label are available in the view.
                        ProduitDataProvider.ChargerCache(pdtRequetesCache, out rProdRequetesCache);

                        rBusiness.Merge(rProdRequetesCache);
                    }

                    if (rBusiness.IsSuccess)
                    {
                        vin = new CoupageUI();
                        vin.Coupage = rChargerCoupage.Value;

                        // CurrentEntity must be set before the chart is loaded, because the next
                        // line reads the lines through CurrentItem.
                        this.CurrentEntity = vin;

                        GraphiquesRepartitionsModule.ChargerGraphe(this.CurrentItem.Coupage.Lignes);
                    }
                }
            }

            // Errors are reported even when vin was built; both a successful result and a loaded
            // blend are needed for true.
            return this.CheckBusinessResult(rBusiness) && vin != null;
        }
        #endregion

        #region Proprietes

        public GraphiquesRepartitionsGCModule GraphiquesRepartitionsModule { set; get; }

        public string TermeCuvee { set; get; }

        public Lanlavik.GC.Common.ExoComptaMat ExoComptaNegociant
        {
            get
            {
                Lanlavik.GC.Common.ExoComptaMat exoComptaNegociant = null;

                // Dt.Value throws when the blend has no date, so the date must be set before this
                // property is read.
                var rExo = ExoComptaMatRules.DonnerExoComptaNegociant(
                      this.CurrentItem.Coupage.SocieteId
                    , this.CurrentItem.Coupage.DepotObtenuId
                    , this.CurrentItem.Coupage.Dt.Value
                    , this.FournisseurDonnee);

                // On failure the error is shown by CheckBusinessResult and null is returned to the
                // caller.
                if (this.CheckBusinessResult(rExo))
                {
                    exoComptaNegociant = rExo.Value;
                }

                return exoComptaNegociant;
            }
        }

        /// <summary>
        /// Getter au fournisseur de données
        /// </summary>
        private Lanlavik.GC.GestionCom.Compta.ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Built on first use with this module as argument, then kept in
                // _fournisseurDonnee.
                if (this._fournisseurDonnee == null)
                    this._fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);

                return this._fournisseurDonnee;
            }
        }
        #endregion

        #region implementation ISaisieMetierModuleBase

        public override string CodeFonctionnaliteedition
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockCoupageEdition;
            }
        }

        public override int NrPieceSaisieMetier
        {
            get
            {
                // Returns 0 when there is no blend; otherwise NrPiece must hold a value, because
                // .Value is read.
                if (this.CurrentItem.Coupage == null)
                    return 0;

                return this.CurrentItem.Coupage.NrPiece.Value;
            }
        }

        public override Lanlavik.GC.GestionCom.Stock.StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return Lanlavik.GC.GestionCom.Stock.StockCst.IEnteteMvtSaisie.Coupage;
            }
        }

        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockCoupageCreation;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockCoupageModification;
            }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockCoupageSuppression;
            }
        }

        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockCoupageConsultation;
            }
        }
        #endregion

        #region implementation ISaisieMetierProvider

        /// <summary>
        /// Depot de l'entête
        /// </summary>
        public Guid CurrentItemDepotId
        {
            // The depot of the blend's obtained product is used as the header depot.
            get { return this.CurrentItem.Coupage.DepotObtenuId; }
        }

        /// <summary>
        /// Societe de l'entête
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get { return this.CurrentItem.Coupage.SocieteId; }
        }

        public BusinessResult<Produit> DonnerProduitDepuisId(Guid produitId)
        {
            return this.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
        }

        public BusinessResult<VinAlc> DonnerVinAlcDepuisProduitId(Guid produitId)
        {
            var rBusiness = new BusinessResult<VinAlc>();
            // An empty id returns an empty successful result whose Value is null.
            if (!produitId.IsNullOrEmpty())
            {
                BusinessResult<Produit> rBusinessProduit = this.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
                rBusiness.Merge(rBusinessProduit);
                // Resolves product, then FamPdtId to its FamArt, then VinAlcId to VinAlc; each
                // step runs only if the previous ones succeeded, so any failure or missing link
                // leaves Value null.
                if (rBusiness.IsSuccess && rBusinessProduit.Value != null && !rBusinessProduit.Value.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult rBusinessFamArt;
                    FamArt famArt = this.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(rBusinessProduit.Value.FamPdtId.Value, out rBusinessFamArt);
                    rBusiness.Merge(rBusinessFamArt);

                    if (rBusiness.IsSuccess && famArt != null)
                    {
                        BusinessResult<VinAlc> rVinAlc = this.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(famArt.VinAlcId);
                        rBusiness.Merge(rVinAlc);

                        rBusiness.Value = rVinAlc.Value;
                    }
                }
            }

            return rBusiness;
        }

        public BusinessResult<Millesime> DonnerMillesimeDepuisId(Guid millesimeId)
        {
            return this.InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription).DonnerElement(millesimeId);
        }

        public BusinessResult<Lanlavik.GC.ComptaMat.Parametre.Cepage> DonnerCepageDepuisId(int cepageId)
        {
            BusinessResult rCepageParam;
            // The out result is set by the call inside the initializer, so it is available when it
            // is merged on the next line.
            BusinessResult<Lanlavik.GC.ComptaMat.Parametre.Cepage> bResuilt = new BusinessResult<Lanlavik.GC.ComptaMat.Parametre.Cepage>()
            {
                Value = this.InstanceFor<CepageUIService>(CepageUIService.DefaultDescription).DonnerElement(cepageId, out rCepageParam)
            };

            bResuilt.Merge(rCepageParam);
            return bResuilt;
        }

        public BusinessResult<Conditionnement> DonnerCondiDepuisId(Guid condiId)
        {
            return this.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription).DonnerElement(condiId);
        }

        public BusinessResult<Emballage> DonnerEmbalDepuisId(Guid embalId)
        {
            return this.InstanceFor<EmballageUIService>(EmballageUIService.DefaultDescription).DonnerElement(embalId);
        }
        #endregion

    }
}
