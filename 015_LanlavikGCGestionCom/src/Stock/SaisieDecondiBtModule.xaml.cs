/*
 * Drives the entry screen for one DecondiBt stock movement: it loads reference data, hooks the
 * manager's save, delete, navigation and selection events, and opens on a new blank item.
 * Navigation loads a record by id through IDecondiBtService. Save sends the item to the service's
 * add or modify call, depending on its state, then rebuilds the matching EnteteMvtListe row in the
 * navigation list. When stock valuation is enabled, save also updates the cost price. Delete calls
 * the service first and removes the list row only if that call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieDecondiBt;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock {
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules;

    /// <summary>
    /// Entry module for DecondiBt movements; it also implements IStockProduit by exposing the
    /// current item's depot and company ids, with Guid.Empty when nothing is loaded.
    /// </summary>
    public class SaisieDecondiBtModule : SaisieMetierUIItemModule<DecondiBt, DecondiBtView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit {

        #region Fields

        /// <summary>
        /// Created on first use by FournisseurDonnee and then reused by every later
        /// ExoComptaNegociant read.
        /// </summary>
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        #endregion

        /// <summary>
        /// The five CodeFonctionnalite* overrides each return a fixed identifier from
        /// IdentifiantsFonctionnalites.Stocks, one each for consultation, creation, modification,
        /// deletion and edition of this movement type.
        /// </summary>
        public override string CodeFonctionnaliteConsultation {
            get {
                return IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnementConsultation;
            }
        }

        public override string CodeFonctionnaliteCreation {
            get {
                return IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnementCreation;
            }
        }

        public override string CodeFonctionnaliteModification {
            get {
                return IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnementModification;
            }
        }

        public override string CodeFonctionnaliteSuppression {
            get {
                return IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnementSuppression;
            }
        }

        public override string CodeFonctionnaliteedition {
            get {
                return IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnementEdition;
            }
        }

        /// <summary>
        /// Handlers are subscribed and reference data is loaded before Manager.Add runs, so the
        /// first blank item already has its events and lookup lists. A failed lookup of the vat
        /// wording goes to ThrowBusinessResult rather than CheckBusinessResult.
        /// </summary>
        public SaisieDecondiBtModule() {
            this.Manager.SaveExecuted += Manager_SaveExecuted;
            this.Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            this.ChargerDonneesReferencesUtiles();
            this.Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.DecondiBt;
            this.Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDecondiBtForm.Commentaire");
            this.Manager.OnNavigationChanged += this.Manager_OnNavigationChanged;
            this.Manager.OnNeedSelection += this.Manager_OnNeedSelection;
            this.Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);
            BusinessResult businessResult;
            this.TermeCuvee = this.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.NotionCuvee, out businessResult);
            this.ThrowBusinessResult(businessResult);
            // Called last so the screen opens on a new item once TermeCuvee and the list label are
            // set.
            this.Manager.Add();
        }

        /// <summary>
        /// Each UI service queues its reference lists against either the cuverie or the gestionCom
        /// provider, and the two ChargerDonneesRef calls then load them. ParamStockUIService is
        /// registered with AjouterRequeteCache instead of AjouterDonneesRefACharger.
        /// </summary>
        private void ChargerDonneesReferencesUtiles() {
            CuverieDataProvider cuverieDataProvider = this.InstanceFor<CuverieDataProvider>(CuverieDataProvider.DefaultDescription);
            GestionComDataProvider gestionComDataProvider = this.InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
            ProduitDataProvider produitDataProvider = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            ParametreComptaMatDataProvider comptaMatDataProvider = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            StockDataProvider stockDataProvider = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            InventaireDataProvider inventaireDataProvider = this.InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription);
            ParametresDataProvider parametresDataProvider = this.InstanceFor<ParametresDataProvider>(ParametresDataProvider.DefaultDescription);

            // List caches are emptied before new requests are queued.
            cuverieDataProvider.ViderRequetesCacheListe();
            gestionComDataProvider.ViderRequetesCacheListe();

            produitDataProvider.FamArtUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            comptaMatDataProvider.VinAlcUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            comptaMatDataProvider.MillesimeUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            comptaMatDataProvider.EtatFiscalLogeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            comptaMatDataProvider.DetentionDroitUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.NotionCuveeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.EmplacementDepotDefautUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.DepotSocieteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.ParamStockUIService.AjouterRequeteCache(gestionComDataProvider);
            stockDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            comptaMatDataProvider.EntrFiscUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            produitDataProvider.ConditionnementUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            stockDataProvider.CuveeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            produitDataProvider.CompoCodeUIService.AjouterDonneesRefACharger(gestionComDataProvider);
            inventaireDataProvider.ListeContenantsUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            parametresDataProvider.BatimentUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            parametresDataProvider.ModeleBarriqueUIService.AjouterDonneesRefACharger(cuverieDataProvider);
            parametresDataProvider.TypeCuveUIService.AjouterDonneesRefACharger(cuverieDataProvider);

            BusinessResult businessResult;
            // The gestionCom reference load is attempted only if the cuverie load reported
            // success.
            cuverieDataProvider.ChargerDonneesRef(out businessResult);
            if(this.CheckBusinessResult(businessResult)) {
                // il est nécessaire de charger les donnees ref de GC pour au'elles  soient disponibles pour les accès directes au requetesCache GC dansle cadre des regles métiers
                BusinessResult businessResultGC;
                gestionComDataProvider.ChargerDonneesRef(out businessResultGC);
                this.CheckBusinessResult(businessResultGC);
            }

            // Only these three gestionCom flags and one common flag are loaded, with an empty
            // compta-mat list. FiscalisationRight later reads the AlcoolModeDegreType flag.
            List<VisibiliteGestionComEnum> listeVisibiliteGC = new List<VisibiliteGestionComEnum> {{ VisibiliteGestionComEnum.AlcoolModeDegre }, { VisibiliteGestionComEnum.VolumeListeFouretteSurVoletMouvement }, { VisibiliteGestionComEnum.AlcoolModeDegreType }};
            List<VisibiliteCommunEnum> listeVisibiliteCommunEnum = new List<VisibiliteCommunEnum> { { VisibiliteCommunEnum.ChampLibreConcept } };
            VisibiliteGestionComUIService.ChargerListeVisibilite(VisibiliteFamilleEnum.GestionComEtAutresModules, listeVisibiliteGC, new List<VisibiliteComptaMatEnum>(), listeVisibiliteCommunEnum);
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e) {
            this.CommandBindingSaisieMetier(e);
        }

        #region Stocks Metiers

        /// <summary>
        /// Returns 0 when no item is loaded. Otherwise it reads NrPiece.Value, which needs the
        /// piece number to be set.
        /// </summary>
        public override int NrPieceSaisieMetier {
            get {
                if(this.CurrentItem == null) {
                    return 0;
                }
                return this.CurrentItem.NrPiece.Value;
            }
        }

        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier {
            get {
                return StockCst.IEnteteMvtSaisie.DecondiBt;
            }
        }
        #endregion

        #region IStockProduit Members
        public Guid CurrentItemDepotId {
            get {
                if(this.CurrentItem != null) {
                    return this.CurrentItem.DepotId;
                }
                return Guid.Empty;
            }
        }

        public Guid CurrentItemSocieteId {
            get {
                if(this.CurrentItem != null) {
                    return this.CurrentItem.SocieteId;
                }
                return Guid.Empty;
            }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// The result of ChargerParId is passed back through e.Sucess, so a failed load is reported
        /// to the navigation manager.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
            e.Sucess = this.ChargerParId(e.Entity.Id);
        }

        /// <summary>
        /// This only ever sets Selection to true, for the row whose Id matches the current item. It
        /// reads CurrentItem.Id, so an item must be loaded.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e) {
            if(e.Entity.Id.Equals(this.CurrentItem.Id)) {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Nothing happens unless the manager's save succeeded. IsAdded is tested before
        /// IsModified, so a new item goes only to Ajouter. The cost-price update checks e.Success
        /// again because either branch may set it to false. An item that is neither added nor
        /// modified keeps the incoming success and still reaches the cost-price update.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e) {
            if(e.Success) {
                if(this.CurrentItem.IsAdded) {
                    this.Ajouter(e);
                } else if(this.CurrentItem.IsModified) {
                    this.Modifier(e);
                }

                // Cost price is updated from the item's ProduitStockViti id and PrixUnitaire only
                // when ParamStock exists and has ValorisationStock set.
                if(e.Success && this.ParametreStock != null && this.ParametreStock.ValorisationStock) {
                    this.CheckBusinessResult(PrixRevientUIService.MettreAJourPrixRevient(this.CurrentItem.ProduitStockViti.Id, this.CurrentItem.PrixUnitaire.Value));
                }
            }
        }

        /// <summary>
        /// The row is removed from the navigation list only after the service deletion succeeds, so
        /// a failure leaves both the list and the current item in place.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e) {
            if(this.CurrentEntity != null) {
                BusinessResult businessResult;
                ServiceProviderHelper<IDecondiBtService>.Instance.SupprimerParId(this.CurrentItem.Id, out businessResult);
                e.Success = this.CheckBusinessResult(businessResult);
                if(e.Success) {
                    this.Manager.SupprimerElementCourant();
                }
            }
        }

        /// <summary>
        /// The service returns the assigned piece number. It is written to the entity and the view
        /// is told its properties changed before the list row is built, so the new row carries the
        /// number. CheckBusinessResult runs on both paths so messages are shown even on failure.
        /// </summary>
        private void Ajouter(ExecutedEventArgs e) {
            int decondiBtNr;
            BusinessResult businessResult;
            ServiceProviderHelper<IDecondiBtService>.Instance.Ajouter(this.CurrentEntity, this.ExoComptaNegociant, out decondiBtNr, out businessResult);
            if(businessResult.IsSuccess) {
                // Must precede AffecterEntiteNavigation, which copies NrPiece into the list row.
                this.CurrentEntity.NrPiece = decondiBtNr;
                DecondiBtView.DecondiBtViewInstance.RaisePropertiesChanged(this.CurrentItem);
                this.Manager.AjouterElement(this.AffecterEntiteNavigation());
                e.Success = true;
            } else {
                e.Success = false;
            }
            this.CheckBusinessResult(businessResult);
        }

        /// <summary>
        /// The returned MvtComptaMatId is stored before the result is checked, so it is overwritten
        /// even when the call fails. The navigation row is refreshed only on success.
        /// </summary>
        private void Modifier(ExecutedEventArgs e) {
            Guid mvtComptaMatId;
            BusinessResult businessResult;
            ServiceProviderHelper<IDecondiBtService>.Instance.Modifier(this.CurrentEntity, this.ExoComptaNegociant, out mvtComptaMatId, out businessResult);
            this.CurrentEntity.MvtComptaMatId = mvtComptaMatId;
            e.Success = this.CheckBusinessResult(businessResult);
            if(e.Success) {
                this.Manager.ModifierElement(AffecterEntiteNavigation());
            }
        }

        /// <summary>
        /// Builds the navigation row from id, piece number, date and comment. A comment longer than
        /// 50 characters is cut, so an 80-character comment keeps its first 50. A null or empty
        /// comment leaves Libelle unset.
        /// </summary>
        private EnteteMvtListe AffecterEntiteNavigation() {
            EnteteMvtListe item = new EnteteMvtListe();
            item.Id = this.CurrentEntity.Id;
            item.NrPiece = this.CurrentEntity.NrPiece;
            item.Dt = this.CurrentEntity.Dt;
            if(!String.IsNullOrEmpty(this.CurrentEntity.Commentaire)) {
                string commentaireTronque = this.CurrentEntity.Commentaire;
                if(commentaireTronque.Length > 50) {
                    commentaireTronque = commentaireTronque.Substring(0, 50);
                }
                item.Libelle = commentaireTronque;
            }
            return item;
        }

        /// <summary>
        /// Returns false and leaves CurrentEntity unchanged when the service fails or returns null.
        /// With the ERP module active, container ids are turned into content ids before the entity
        /// becomes current.
        /// </summary>
        public bool ChargerParId(Guid decondiBtId) {
            BusinessResult businessResult;
            var monDecondiBt = ServiceProviderHelper<IDecondiBtService>.Instance.ChargerParId(decondiBtId, out businessResult);
            if(this.CheckBusinessResult(businessResult) && monDecondiBt != null) {
                if(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif) {
                    this.TransformerContenantIdEnContenuId(monDecondiBt);
                }
                this.CurrentEntity = monDecondiBt;
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Readonly when the AlcoolModeDegreType concept is visible, otherwise None. It depends
        /// only on the visibility list loaded in ChargerDonneesReferencesUtiles, not on the current
        /// item.
        /// </summary>
        public static Lanlavik.Rights.RightType FiscalisationRight {
            get {
                if(VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.AlcoolModeDegreType)) {
                    return Lanlavik.Rights.RightType.Readonly;
                }
                return Lanlavik.Rights.RightType.None;
            }
        }

        /// <summary>
        /// Readonly when stock valuation is enabled, the same condition that triggers the
        /// cost-price update on save.
        /// </summary>
        public Lanlavik.Rights.RightType PrixUnitaireDroit {
            get {
                ParamStock parametreStock = this.ParametreStock;
                if(parametreStock != null && parametreStock.ValorisationStock) {
                    return Lanlavik.Rights.RightType.Readonly;
                }
                return Lanlavik.Rights.RightType.None;
            }
        }

        /// <summary>
        /// Retourne l'Exercice comptable négociant correspondant à la societe sélectionnée dans le formulaire.  Attention, ne pas utiliser directement cette propriété dans un databinding car elle n'est pas implémentée comme une propriété unique.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant {
            // Each read calls DonnerExoComptaNegociant again with the current company, depot and
            // date, and returns null when the business result check fails. CurrentItem and its Dt
            // must be set.
            get {
                ExoComptaMat exoComptaMat = null;
                var retKexoComptaMat = ExoComptaMatRules.DonnerExoComptaNegociant(this.CurrentItem.SocieteId, this.CurrentItem.DepotId, this.CurrentItem.Dt.Value, this.FournisseurDonnee);
                if(this.CheckBusinessResult(retKexoComptaMat)) {
                    exoComptaMat = retKexoComptaMat.Value;
                }
                return exoComptaMat;
            }
        }

        private ExoComptaMatRulesDataProviderUI FournisseurDonnee {
            get {
                if(this._fournisseurDonnee == null) {
                    this._fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return this._fournisseurDonnee;
            }
        }

        /// <summary>
        /// Set once in the constructor from NotionCuveeUIService, using the dossier's NotionCuvee
        /// setting.
        /// </summary>
        public string TermeCuvee { get; set; }
        /// <summary>
        /// Resolved through InstanceFor on every access; nothing is held in a field.
        /// </summary>
        public NotionCuveeUIService NotionCuveeUIService {
            get {
                return this.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Fetched from StockDataProvider on every access, including once per save and once per
        /// PrixUnitaireDroit read. A failed fetch goes to ThrowBusinessResult. Callers still test
        /// the result for null.
        /// </summary>
        public ParamStock ParametreStock {
            get {
                BusinessResult businessResult;
                ParamStock paramStock = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out businessResult);
                this.ThrowBusinessResult(businessResult);
                return paramStock;
            }
        }

        /// <summary>
        /// Rebuilds ListeContenuId from ListeContenantId. For each container, it looks up the
        /// ContenusDuJour keyed by that container and the movement date, then keeps the id of the
        /// last content in it. If the container list is empty, ListeContenuId is left as it was. A
        /// failed or empty lookup adds nothing, so three containers with one failed lookup give two
        /// content ids.
        /// </summary>
        public void TransformerContenantIdEnContenuId(DecondiBt decondiBt) {
            if(decondiBt != null && decondiBt.ListeContenantId.Count > 0) {
                decondiBt.ListeContenuId.Clear();
                foreach(Guid monContenant in decondiBt.ListeContenantId) {
                    EntityKey contenantEKDec = EntityKey.Create(new ContenusDuJour { ContenantId = monContenant, Date = decondiBt.Dt });
                    ContenusDuJour monContenantActuel;
                    BusinessResult businessResult;
                    monContenantActuel = this.InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription).ContenusDuJourUIService.DonnerElement(contenantEKDec, out businessResult);
                    if(businessResult.IsSuccess && monContenantActuel != null) {
                        // Takes the last entry of ListeContenusDuJour, which must therefore hold
                        // at least one element.
                        decondiBt.ListeContenuId.Add(monContenantActuel.ListeContenusDuJour[monContenantActuel.ListeContenusDuJour.Count - 1].Id);
                    }
                    this.CheckBusinessResult(businessResult);
                }
            }
        }
    }
}
