/*
 * Edit-time view for one destination line under a DegorgementView. Each field is a static property
 * descriptor read and written through GetValue/SetValue, and the constructor wires change handlers
 * and lookup initializers onto those descriptors. Lookups for lot, depot, location, destination
 * product and nomenclature are filtered from this line's product and depot and from the parent's
 * company, depot and product. Product, bottle-count, client and nomenclature changes are pushed to
 * the module's NomencConsoView when there is one, and Validating ends in
 * DegorgementRules.ControlerDestination. The code expects ParentView to be a DegorgementView and
 * Module to implement INomencConsoView.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.Data.Collections;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.GC.GestionCom.Stock.Lookup;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Rights;

    public class DegorgementDestinationView : EntityViewBase<DegorgementDestination> {
        /// <summary>
        /// Held on the view only, not on the DegorgementDestination entity; IdProperty_Changed
        /// recomputes it whenever the destination product id changes.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementDestinationView, RightType> NomenclatureRightTypeProperty = new ViewValueProperty<DegorgementDestinationView, RightType>("NomenclatureRightType");

        /// <summary>
        /// Instance-level descriptor whose SetDefaultValues and Validating events the constructor
        /// subscribes to.
        /// </summary>
        public static readonly EntityInstanceProperty<DegorgementDestination, DegorgementDestinationView> DegorgementDestinationViewInstance = new EntityInstanceProperty<DegorgementDestination, DegorgementDestinationView>();

        /// <summary>
        /// Key of the parent entry; the client and nomenclature notifications and the
        /// NomencConsoView line lookup pass this value.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid> DegorgementIdProperty = new EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid>("DegorgementId");

        /// <summary>
        /// Nullable count; the static constructor gives it a lower bound of 0, and new lines and
        /// cleared products set it to 0.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementDestination, DegorgementDestinationView, int?> NbBouteillesProperty = new EntityValueProperty<DegorgementDestination, DegorgementDestinationView, int?>("NbBouteilles");

        public static readonly EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid> DepotIdProperty = new EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid>("DepotId");

        /// <summary>
        /// Nullable so that DepotIdProperty_Changed can clear it when the depot changes.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid?> EmplacementIdProperty = new EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid?>("EmplacementId");

        /// <summary>
        /// The destination product is a nested StockProduitView, so handlers on StockProduitView
        /// descriptors see this line's product changes.
        /// </summary>
        public static readonly EntityReferenceProperty<DegorgementDestination, DegorgementDestinationView, StockProduit, StockProduitView> ProduitProperty = new EntityReferenceProperty<DegorgementDestination, DegorgementDestinationView, StockProduit, StockProduitView>("Produit");

        public static readonly EntityListProperty<DegorgementDestination, DegorgementDestinationView, DegorgementFourniture, DegorgementFournitureView> ListeDegorgementFournitureProperty = new EntityListProperty<DegorgementDestination, DegorgementDestinationView, DegorgementFourniture, DegorgementFournitureView>("ListeDegorgementFourniture");

        public static readonly EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid?> NomenclatureIdProperty = new EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid?>("NomenclatureId");

        public static readonly EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid?> ClientIdProperty = new EntityValueProperty<DegorgementDestination, DegorgementDestinationView, Guid?>("ClientId");

        /// <summary>
        /// Shown with four decimals, as set in the static constructor.
        /// </summary>
        public static readonly EntityValueProperty<DegorgementDestination, DegorgementDestinationView, decimal?> PrixRevientArticleFabriqueProperty = new EntityValueProperty<DegorgementDestination, DegorgementDestinationView, decimal?>("PrixRevientArticleFabrique");

        /// <summary>
        /// Runs once for the type, before first use, so the bound and the format apply to every
        /// instance.
        /// </summary>
        static DegorgementDestinationView() {
            NbBouteillesProperty.MinValue = 0;
            PrixRevientArticleFabriqueProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
        }

        /// <summary>
        /// The descriptors are static, so each new view adds its own handlers to shared events; the
        /// StockProduitView handlers also fire for product views outside a destination line, which
        /// is why ProduitKeyProperty_Changing tests the parent view type.
        /// </summary>
        public DegorgementDestinationView() {
            DegorgementDestinationViewInstance.SetDefaultValues += DegorgementDestinationViewInstance_SetDefaultValues;
            DegorgementDestinationViewInstance.Validating += DegorgementDestinationViewInstance_Validating;
            StockProduitView.ProduitKeyProperty.Changing += ProduitKeyProperty_Changing;
            StockProduitView.ProduitKeyProperty.Changed += ProduitKeyProperty_Changed;
            StockProduitView.IdProperty.Changed += IdProperty_Changed;
            NbBouteillesProperty.Changed += NbBouteillesProperty_Changed;
            DepotIdProperty.Changed += DepotIdProperty_Changed;
            NomenclatureIdProperty.Changed += NomenclatureIdProperty_Changed;
            ClientIdProperty.Changed += ClientIdProperty_Changed;

            // Lookup events are keyed by the descriptor of the field that opens the lookup.
            LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += DegorgementDestinationView_Initialize_LookupLot;
            DepotLookupModule.LookupEvents[DepotIdProperty].Initialize += this.DegorgementDestinationView_Initialize;
            EmplacementLookupModule.LookupEvents[EmplacementIdProperty].Initialize += this.DegorgementDestinationView_Initialize_LookupEmplacement;
            // Explicit delegate construction, same effect as the method-group form used on the
            // other lines.
            ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ProduitListeFilter>>(SaisieDegorgModule_Initialize_ProduitDestination);
            NomencInteropLookupModule.LookupEvents[NomenclatureIdProperty].Initialize += this.DegorgementDestinationView_Initialize_LookupNomenc;
        }

        /// <summary>
        /// Restricts the nomenclature lookup to the Degorgement output type and to this line's
        /// current product id.
        /// </summary>
        private void DegorgementDestinationView_Initialize_LookupNomenc(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.Lookup.NomenclatureListeLookupFilter> e) {
           e.Params.TypeSortie = ProduitCst.NomencSortie.Degorgement;
           e.Params.ProduitId = Produit.Id;
        }

        /// <summary>
        /// Limits locations to this line's depot; DepotIdProperty_Changed clears EmplacementId so a
        /// location from the previous depot does not stay selected.
        /// </summary>
        private void DegorgementDestinationView_Initialize_LookupEmplacement(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e) {
            e.Params.DepotId = this.DepotId;
        }

        /// <summary>
        /// Builds the depot list from the parent's company and depot: it finds that DepotSociete,
        /// then keeps every depot sharing its EntrFiscId. Example: parent depot D1 with EntrFiscId
        /// E, and depots D1, D2 under E and D3 under F, gives D1 and D2.
        /// </summary>
        private void DegorgementDestinationView_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e) {
            // Cleared first so ids from an earlier opening do not pile up; if either service call
            // fails or nothing is found, the list stays empty.
            e.Params.LstDepotsIdAAfficher.Clear();
            BusinessResult boDepotSoc;

            DepotSociete depotSociete = this.Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerElementParEntityKey(((DegorgementView)this.ParentView).SocieteId, ((DegorgementView)this.ParentView).DepotId, out boDepotSoc);
            if (this.CheckBusinessResult(boDepotSoc) && depotSociete != null) {
                BusinessResult<IEnumerable<DepotSociete>> boDepotsSoc = this.Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerListe();
                if (this.CheckBusinessResult(boDepotsSoc)) {
                    foreach (DepotSociete dep in boDepotsSoc.Value) {
                        // Compares with IsEqual on EntrFiscId, so depots of every company sharing
                        // that value are included.
                        if (dep.EntrFiscId.IsEqual(depotSociete.EntrFiscId)) {
                            e.Params.LstDepotsIdAAfficher.Add(dep.DepotId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rejects a destination product equal to the parent's origin product. It checks only
        /// product views nested in a destination line, only when AutoStockVinCondiCuvee is off, and
        /// only when the proposed key has a non-empty Id and the parent's product key is set.
        /// </summary>
        private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, EntityKey> e) {
            //Si l'origine est identique à la destination il y a erreur.
            if ((e.EntityView.ParentView is DegorgementDestinationView) && !this.ParamStock.AutoStockVinCondiCuvee && (e.ProposedValue != null) && !(((Guid)e.ProposedValue["Id"]).IsNullOrEmpty()) && (((DegorgementView)this.ParentView).Produit.ProduitKey != null)) {
                if (((Guid)e.ProposedValue["Id"]).Equals(((DegorgementView)this.ParentView).Produit.Id)) {
                    // The violation is raised at Forced level on the ProduitKey property of the
                    // product view being edited.
                    e.BusinessResult.EntitiesRef[e.EntityView].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsGestionCom.Degorgement.PrdtOrigineEgalPrdtDestination, BusinessViolationLevel.Forced, BusinessErrorResGestionCom.Degorgement.PrdtOrigineEgalPrdtDestination);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Both rights depend on the destination product; the false argument computes the
        /// nomenclature right, the true argument the client right.
        /// </summary>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, Guid> e) {
            NomenclatureRightType = this.DeterminerRightTypeNomenclatureOuClientArticleAssocie(false);
            ClientRightType = this.DeterminerRightTypeNomenclatureOuClientArticleAssocie(true);
        }

        /// <summary>
        /// Sends the bottle count as a double under AfficherNbClavage, keyed by the parent's Id; a
        /// null count sends nothing. Example: 12 bottles are sent as 12.0.
        /// </summary>
        private void NbBouteillesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementDestination, DegorgementDestinationView, int?> e) {
            if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null) {
                if (e.EntityView.NbBouteilles.HasValue) {
                    (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee((e.EntityView.ParentView as DegorgementView).Id, Lanlavik.GC.GestionCom.Stock.NomencConsoEnum.DonneeModifiee.AfficherNbClavage, null, null, null, null, null, null, null, null, null, (double)Convert.ToDouble(e.EntityView.NbBouteilles, CultureInfo.CurrentCulture));
                }
            }
        }

        /// <summary>
        /// Any depot change drops the chosen location, since locations are filtered by depot.
        /// </summary>
        private void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementDestination, DegorgementDestinationView, Guid> e) {
            e.EntityView.EmplacementId = null;
        }

        /// <summary>
        /// Forwards the client only while this view is editing, keyed by DegorgementId; the
        /// notification is skipped when the module has no NomencConsoView.
        /// </summary>
        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementDestination, DegorgementDestinationView, Guid?> e) {
            if (e.EntityView.IsEditing) {
                NomencConsoView nomencConsoView = (e.EntityView.Module as INomencConsoView).NomencConsoView;
                if (!ReferenceEquals(nomencConsoView, null)) {
                    nomencConsoView.NotifierDonneeModifiee(e.EntityView.DegorgementId, Lanlavik.GC.GestionCom.Stock.NomencConsoEnum.DonneeModifiee.AfficherClient, null, null, null, null, null, null, null, null, e.EntityView.ClientId);
                }
            }
        }

        /// <summary>
        /// Same pattern as the client handler, sending NomenclatureId under AfficherNomenclature.
        /// </summary>
        private void NomenclatureIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementDestination, DegorgementDestinationView, Guid?> e) {
            if (e.EntityView.IsEditing) {
                NomencConsoView nomencConsoView = (e.EntityView.Module as INomencConsoView).NomencConsoView;
                if (!ReferenceEquals(nomencConsoView, null)) {
                    nomencConsoView.NotifierDonneeModifiee(e.EntityView.DegorgementId, Lanlavik.GC.GestionCom.Stock.NomencConsoEnum.DonneeModifiee.AfficherNomenclature, null, null, null, null, null, e.EntityView.NomenclatureId);
                }
            }
        }
        /// <summary>
        /// Every new line gets an empty StockProduit, so Produit is set from the start, and a count
        /// of 0, which meets the descriptor's minimum.
        /// </summary>
        private void DegorgementDestinationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DegorgementDestination, DegorgementDestinationView> e) {
            e.NewEntity.Produit = new StockProduit();
            e.NewEntity.NbBouteilles = 0;
        }

        /// <summary>
        /// Runs only when the parent has an origin product. If that product has a family, products
        /// are restricted to the VinAlc-compatible ones; with AutoStockVinCondiCuvee on, packaging
        /// is unconstrained and conditioned products are added to the list.
        /// </summary>
        private void SaisieDegorgModule_Initialize_ProduitDestination(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e) {
            if (((DegorgementView)this.ParentView).Produit != null) {
                BusinessResult boPrd;
                Produit prd = this.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(((DegorgementView)this.ParentView).Produit.Id, out boPrd);
                // The product's null and family checks below decide whether to go on, not this
                // check's result.
                this.CheckBusinessResult(boPrd);
                if (prd != null && !prd.FamPdtId.IsNullOrEmpty()) {
                    // VinAlcUtilise walks parent product, then FamArt, then VinAlc, loading each
                    // through its own service call.
                    var vinAlc = this.VinAlcUtilise;
                    if (vinAlc != null) {
                        e.Params.VinAlcIdCompatible = vinAlc.Id;
                    }
                }
                if (this.ParamStock.AutoStockVinCondiCuvee) {
                    e.Params.ConditionnementId = null;
                    // The |= keeps any product-type flags already set and adds Conditionnement.
                    e.Params.TypeProduitListe |= ProduitListeCst.TypeProduitListeEnum.Conditionnement;
                }
            }
        }

        /// <summary>
        /// Loads the origin lot from the parent's product and the lot from this line's product,
        /// then runs the destination rules with both. A failed lot load leaves that lot null, but
        /// its errors are still merged into the validation result.
        /// </summary>
        private void DegorgementDestinationViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<DegorgementDestination, DegorgementDestinationView> e) {
            Degorgement degorgement = (Degorgement)((DegorgementView)e.EntityView.ParentView).UpdatingEntity;
            Lot lotUtilise = null;
            Lot lotCoupe = null;
            if (!degorgement.Produit.LotId.IsNullOrEmpty()) {
                BusinessResult<Lot> boLot = this.Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement((Guid)degorgement.Produit.LotId);
                e.BusinessResult.Merge(boLot);
                if (boLot.IsSuccess) {
                    lotUtilise = boLot.Value;
                }
            }
            if (!e.EntityView.UpdatingEntity.Produit.LotId.IsNullOrEmpty()) {
                BusinessResult<Lot> boLot = this.Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement((Guid)e.EntityView.UpdatingEntity.Produit.LotId);
                e.BusinessResult.Merge(boLot);
                if (boLot.IsSuccess) {
                    lotCoupe = boLot.Value;
                }
            }
            var degorView = (DegorgementView)e.EntityView.ParentView;
            // The rules also receive the parent's TypeAddition and the product resolved by
            // ProduitUtilise.
            e.BusinessResult.Merge(DegorgementRules.ControlerDestination(degorgement, (DegorgementDestination)e.EntityView.UpdatingEntity, degorView.TypeAddition, this.ProduitUtilise, lotUtilise, lotCoupe, degorView.DonnerFamArtDestination, degorView.DonnerConditionnemenDestination));
        }

        /// <summary>
        /// Keeps Produit.Id in step with the key: a set key gives its "Id" entry; a cleared key is
        /// replaced by the key of a new empty ProduitListe, and the Id becomes Guid.Empty.
        /// </summary>
        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, EntityKey> e) {
            if (e.CurrentValue != null) {
                this.Produit.BeginEdit();
                this.Produit.Id = (Guid)e.CurrentValue["Id"];
            }
            else {
                this.Produit.BeginEdit();
                ProduitListe prd = new ProduitListe();
                this.Produit.ProduitKey = EntityKey.Create(prd);
                this.Produit.Id = Guid.Empty;
            }
            // ProduitUtilise returns null for an empty id, so clearing the product resets the
            // count to 0; its load throws if the service reports a failure.
            if (this.ProduitUtilise == null) {
                this.NbBouteilles = 0;
            }

            // Notifies AfficherArticle only when the NomencConsoView already has a line for this
            // entry and that line shows a different product, which avoids resending an unchanged
            // product.
            if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null) {
                NomencConsoLigneView ligneNomen = ((INomencConsoView)e.EntityView.Module).NomencConsoView.UneLigne(this.DegorgementId);
                if (e.EntityView.Produit != null && ligneNomen != null) {
                    if (!e.EntityView.Produit.Id.IsEqual(ligneNomen.ProduitId)) {
                        ((INomencConsoView)e.EntityView.Module).NomencConsoView.NotifierDonneeModifiee(this.DegorgementId, Lanlavik.GC.GestionCom.Stock.NomencConsoEnum.DonneeModifiee.AfficherArticle, null, null, null, e.EntityView.Produit.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Narrows lots to the destination product's id, packaging, fiscal state, duty holding,
        /// vintage and cuvee when a product is set; company and depot are always applied.
        /// </summary>
        private void DegorgementDestinationView_Initialize_LookupLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e) {
            if (this.Produit != null) {
                e.Params.ProduitId = Produit.Id;
                e.Params.CondiId = Produit.CondiId;
                e.Params.EtatFiscalId = Produit.EtatFiscalId;
                e.Params.DetentionDroitId = Produit.DetentionDroitId;
                e.Params.MillesimeId = Produit.MillesimeId;
                e.Params.CuveeId = Produit.CuveeId;
            }
            // The parent's company and this line's depot filter the lots.
            e.Params.SocieteId = ((DegorgementView)this.ParentView).SocieteId;
            e.Params.DepotId = (Guid)this.DepotId;
            // Marks the initialization as handled by this view after the filter is filled.
            e.Handled = true;
        }

        /// <summary>
        /// Loads the product on every read, with no caching; unlike the other helpers here, a
        /// failed load is thrown through ThrowBusinessResult instead of returning null.
        /// </summary>
        [DependOn("Produit.Id")]
        public Produit ProduitUtilise {
            get {
                if (!Produit.Id.IsNullOrEmpty()) {
                    BusinessResult bo;
                    Produit Prod = this.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(Produit.Id, out bo);
                    ThrowBusinessResult(bo);
                    return Prod;
                }
                return null;
            }
        }

        /// <summary>
        /// View-side access right for the nomenclature field, computed by
        /// DeterminerRightTypeNomenclatureOuClientArticleAssocie(false).
        /// </summary>
        public RightType NomenclatureRightType {
            get {
                return this.GetValue<RightType>(NomenclatureRightTypeProperty);
            }
            set {
                this.SetValue<RightType>(NomenclatureRightTypeProperty, value);
            }
        }

        /// <summary>
        /// View-only right for the client field, computed with estClient set to true.
        /// </summary>
        public static readonly ViewValueProperty<DegorgementDestinationView, RightType> ClientRightTypeProperty = new ViewValueProperty<DegorgementDestinationView, RightType>("ClientRightType");

        public RightType ClientRightType {
            get {
                return this.GetValue<RightType>(ClientRightTypeProperty);
            }
            set {
                this.SetValue<RightType>(ClientRightTypeProperty, value);
            }
        }

        /// <summary>
        /// Resolves the family of the parent's origin product; returns null when the parent has no
        /// product, the product has no family id, or the load fails its check.
        /// </summary>
        private FamArt FamArtUtilise() {
            IDegorgementView parentView = this.ParentView as IDegorgementView;
            if (parentView.Produit != null && parentView.Produit.Produit != null) {
                if (!parentView.Produit.Produit.FamPdtId.IsNullOrEmpty()) {
                    BusinessResult bo;
                    var FamArt = this.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement((Guid)parentView.Produit.Produit.FamPdtId, out bo);
                    if (this.CheckBusinessResult(bo)) {
                        return FamArt;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Null unless the origin family exists, has a VinAlcId and that load passes its check; the
        /// product lookup then leaves VinAlcIdCompatible unset.
        /// </summary>
        private Lanlavik.GC.ComptaMat.Parametre.VinAlc VinAlcUtilise {
            get {
                FamArt famArt = this.FamArtUtilise();
                if (famArt != null && !famArt.VinAlcId.IsNullOrEmpty()) {
                    BusinessResult boVinAlc;
                    var VinAlc = this.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement((Guid)famArt.VinAlcId, out boVinAlc);
                    if (this.CheckBusinessResult(boVinAlc)) {
                        return VinAlc;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Read from the service on each access, so the product-key check and the product lookup
        /// each trigger a new load.
        /// </summary>
        private ParamStock ParamStock {
            get {
                var boParamStock = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement();
                this.CheckBusinessResult(boParamStock);
                return boParamStock.Value;
            }
        }

        /// <summary>
        /// Permet de définir le type de droit que l'on doit appliquer sur la nomenclature
        /// </summary>
        /// <param name="estClient">Indique si le calcul du type de droit est appliqué pour le client associé</param>
        /// <returns> Le type de droit </returns>
        private RightType DeterminerRightTypeNomenclatureOuClientArticleAssocie(bool estClient) {
            // Masque is kept when the concept is not visible or the association check fails.
            RightType typeDroit = RightType.Masque;
            // The nomenclature concept is the default; estClient swaps in the client concept.
            VisibiliteGestionComEnum conceptVisibilite = VisibiliteGestionComEnum.NomenclatureEntreeDacc;
            if (estClient) {
                conceptVisibilite = VisibiliteGestionComEnum.ClientDetenteurDroitDacc;
            }
            if (VisibiliteGestionComUIService.EstVisibleConcept(conceptVisibilite)) {
                // With no product chosen the field becomes LectureSeule instead of hidden.
                if (!Produit.Id.IsNullOrEmpty()) {
                    bool estNomenclatureAssocieArticle;
                    bool estClientAssocieArticle;
                    BusinessResult boExistenceMultiArtAssEn;
                    // One call returns both association flags for the product and the Degorgement
                    // output type; only the flag matching estClient is used.
                    ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(Produit.Id, ProduitCst.NomencSortie.Degorgement.GetDataValue(), out estNomenclatureAssocieArticle, out estClientAssocieArticle, out boExistenceMultiArtAssEn);
                    if (!this.CheckBusinessResult(boExistenceMultiArtAssEn)) {
                        return typeDroit;
                    }
                    if (estClient) {
                        // The read-only argument is the negated flag. Example: estClient true and
                        // no associated client gives ReadOnlyToRightType(true).
                        typeDroit = RightTypeHelper.ReadOnlyToRightType(!estClientAssocieArticle);
                    }
                    else {
                        typeDroit = RightTypeHelper.ReadOnlyToRightType(!estNomenclatureAssocieArticle);
                    }
                }
                else {
                    typeDroit = RightType.LectureSeule;
                }
            }
            return typeDroit;
        }

        public Guid DegorgementId {
            get {
                return this.GetValue<Guid>(DegorgementIdProperty);
            }
            set {
                this.SetValue<Guid>(DegorgementIdProperty, value);
            }
        }

        public int? NbBouteilles {
            get {
                return this.GetValue<int?>(NbBouteillesProperty);
            }
            set {
                this.SetValue<int?>(NbBouteillesProperty, value);
            }
        }

        /// <summary>
        /// Not nullable; the lot lookup reads it directly, and each change clears EmplacementId.
        /// </summary>
        public Guid DepotId {
            get {
                return this.GetValue<Guid>(DepotIdProperty);
            }
            set {
                this.SetValue<Guid>(DepotIdProperty, value);
            }
        }

        public Guid? EmplacementId {
            get {
                return this.GetValue<Guid?>(EmplacementIdProperty);
            }
            set {
                this.SetValue<Guid?>(EmplacementIdProperty, value);
            }
        }

        /// <summary>
        /// No setter; the product view comes from the entity, which SetDefaultValues fills for new
        /// lines.
        /// </summary>
        public StockProduitView Produit {
            get {
                return this.GetValue<StockProduitView>(ProduitProperty);
            }
        }

        /// <summary>
        /// Read-only list of the supply lines attached to this destination.
        /// </summary>
        public ListView<DegorgementFournitureView> ListeDegorgementFourniture {
            get {
                return this.GetValue<ListView<DegorgementFournitureView>>(ListeDegorgementFournitureProperty);
            }
        }

        public Guid? NomenclatureId {
            get {
                return this.GetValue<Guid?>(NomenclatureIdProperty);
            }
            set {
                this.SetValue<Guid?>(NomenclatureIdProperty, value);
            }
        }

        public Guid? ClientId {
            get {
                return this.GetValue<Guid?>(ClientIdProperty);
            }
            set {
                this.SetValue<Guid?>(ClientIdProperty, value);
            }
        }

        /// <summary>
        /// Nullable cost value, formatted with four decimals by the static constructor.
        /// </summary>
        public decimal? PrixRevientArticleFabrique {
            get {
                return this.GetValue<decimal?>(PrixRevientArticleFabriqueProperty);
            }
            set {
                this.SetValue<decimal?>(PrixRevientArticleFabriqueProperty, value);
            }
        }
    }
}
