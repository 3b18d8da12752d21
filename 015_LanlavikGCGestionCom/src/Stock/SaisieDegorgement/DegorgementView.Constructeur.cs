/*
 * Wires the degorgement entry view to change, validation and lookup events on itself and on its
 * child views (stock product, destination, BVD lies and liqueur detail lines), then reacts to
 * them. A date change refreshes the BVD lies reference rate and percentage. Changes to a liqueur
 * detail line's volume or PMPA recompute the cost price and keep VolumeLiqueurMCR equal to the
 * running sum of detail volumes. A lot change reloads the available bottle count and rebuilds the
 * volume label. A proposed bottle count above the available count is turned into a business error.
 */
#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.LanlavikException;
    using Lanlavik.ComponentModel;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Lookups;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.GC.GestionCom.BalancePPFC;
    using Lanlavik.GC.GestionCom.Parametres;
    using Lanlavik.GC.GestionCom.Parametres.Lookup;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Tiers.Lookup;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Stock.Lookup;
    using Lanlavik.GC.Common.UI;
    using Lanlavik.GC.Common.SaisiesMetier;
    using Lanlavik.Resources;

    public partial class DegorgementView : EntityViewBase<Degorgement>, IDegorgementView
    {
        /// <summary>
        /// Only subscribes handlers; it sets no values. Several property descriptors are reached
        /// through another view type rather than through this instance, so their handlers receive
        /// events from any matching view and must filter on the sending view themselves.
        /// </summary>
        public DegorgementView()
        {
            // Lifecycle hooks of this view: initialisation, default values and validation of the
            // whole Degorgement.
            DegorgementViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<Degorgement, DegorgementView>>(DegorgementViewInstance_Initialized);
            DegorgementViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<Degorgement, DegorgementView>>(DegorgementViewInstance_SetDefaultValues);
            DegorgementViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<Degorgement, DegorgementView>>(DegorgementViewInstance_Validating);
            NbBouteillesProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<Degorgement, DegorgementView, int?>>(NbBouteillesProperty_Changing);
            NbBouteillesProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, int?>>(NbBouteillesProperty_Changed);
            // Product key and lot of the child StockProduitView are observed through the
            // StockProduitView type, so these handlers see the stock product view in e.EntityView
            // rather than this view.
            Lanlavik.GC.GestionCom.Produits.StockProduitView.ProduitKeyProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, StockProduitView, Data.EntityKey>>(ProduitKeyProperty_Changing);
            Lanlavik.GC.GestionCom.Produits.StockProduitView.ProduitKeyProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, StockProduitView, Data.EntityKey>>(ProduitKeyProperty_Changed);
            DtProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, System.DateTime?>>(DtProperty_Changed);
            DepotIdProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, System.Guid>>(DepotIdProperty_Changed);
            TypeAdditionProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, Lanlavik.GC.Common.SaisiesMetier.TypeAdditionEnum>>(TypeAdditionProperty_Changed);
            DoseProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, decimal?>>(DoseProperty_Changed);
            VolumeADegorgeProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, decimal?>>(VolumeADegorgeProperty_Changed);
            VolumeLiqueurMCRProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, decimal?>>(VolumeLiqueurMCRProperty_Changed);
            PMPAProduitUtiliseProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, double?>>(PMPAProduitUtiliseProperty_Changed);
            ExpanderBVDEstOuvertProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, bool>>(ExpanderBVDEstOuvertProperty_Changed);
            ExpanderRetourDoseuseEstOuvertProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, bool>>(ExpanderRetourDoseuseEstOuvertProperty_Changed);
            ListeDegorgementLiqueurMCRDetailProperty.AddItem += new System.EventHandler<AddItemEventArgs<DegorgementLiqueurMCRDetailView>>(ListeDegorgementLiqueurMCRDetailProperty_AddItem);
            // A bottle-count change proposed on a destination line is routed to its own changing
            // handler, separate from the main NbBouteilles check.
            DegorgementDestinationView.NbBouteillesProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<DegorgementDestination, DegorgementDestinationView, int?>>(NbBouteillesDegorgeesProperty_Changing);
            NbBouteillesPertesProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, int>>(NbBouteillesPertesProperty_Changed);
            DegorgementBVDLiesView.VolumeProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, decimal?>>(VolumeProperty_Changed);
            DegorgementBVDLiesView.PourcentageVolumeManipuleProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, decimal>>(PourcentageVolumeManipuleProperty_Changed);
            DegorgementLiqueurMCRDetailView.PMPADetailProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, double?>>(PMPADetailProperty_Changed);
            DegorgementLiqueurMCRDetailView.VolumeProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, decimal?>>(VolumeDetailProperty_Changed);
            Lanlavik.GC.GestionCom.Produits.StockProduitView.LotIdProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, StockProduitView, System.Guid?>>(LotIdProperty_Changed);
            Lanlavik.GC.GestionCom.Produits.StockProduitView.StockProduitViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, StockProduitView>>(StockProduitViewInstance_Validating);
            // Three lookup initialisers are hooked. The lot lookup and the lot-by-draw-date lookup
            // are both keyed on the stock product's LotIdProperty, and the conditioning lookup is
            // keyed on CondiIdProperty.
            Lanlavik.GC.GestionCom.Produits.Lookup.LotInteropLookupModule.LookupEvents[Lanlavik.GC.GestionCom.Produits.StockProduitView.LotIdProperty].Initialize += new System.EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.LotListeFilter>>(DegorgementView_Initialize_LookupLot);
            Lanlavik.GC.GestionCom.Produits.Lookup.ConditionnementLookupModule.LookupEvents[Lanlavik.GC.GestionCom.Produits.StockProduitView.CondiIdProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ConditionnementLookupFilter>>(DegorgementView_Initialize);
            Lanlavik.GC.GestionCom.Produits.Lookup.LotDateTirageLookupModule.LookupEvents[Lanlavik.GC.GestionCom.Produits.StockProduitView.LotIdProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.LotListeFilter>>(DegorgementView_InitializeLookupDateTirage);
            Lanlavik.GC.GestionCom.Produits.StockProduitView.IdProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, StockProduitView, System.Guid>>(StockProduitView_IdProperty_Changed);
            EstTravailSurNonCommercialisableProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, System.Boolean>>(EstTravailSurNonCommercialisableProperty_Changed);
        }

        /// <summary>
        /// Loads the BVD lies reference rates, picks the rate that applies to the new date, then
        /// recomputes the handled-volume percentage from the BVD lies volume, VolumeLiqueurMCR and
        /// that rate. If the load fails its check or the date was cleared, the previous rate and
        /// percentage stay as they were.
        /// </summary>
        private void DtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, DateTime?> e)
        {
            // The referential is loaded before the date is tested, so a cleared date still
            // triggers the load.
            BusinessResult<IEnumerable<DegorgementTauxBVDLiesReferentiel>> listeReferentiel = this.DonnerTauxReferentielBVDLies();
            if (CheckBusinessResult(listeReferentiel) && e.CurrentValue.HasValue)
            {
                e.EntityView.DegorgementBVDLies.TauxReferentielBVDLies = DegorgementRules.DonnerTauxReferentielBVDLies(listeReferentiel.Value.ToList(), e.CurrentValue.Value);
                e.EntityView.DegorgementBVDLies.PourcentageVolumeManipule = DegorgementRules.MettreAJourPourcentageBVDLies(e.EntityView.DegorgementBVDLies.Volume, VolumeLiqueurMCR, e.EntityView.DegorgementBVDLies.TauxReferentielBVDLies);
            }
        }

        /// <summary>
        /// Recomputes the cost price, then applies the volume delta to VolumeLiqueurMCR instead of
        /// re-summing all lines. For example, a line going from 5 to 8 with a total of 20 gives 20
        /// - 5 + 8 = 23. A null old or new value counts as 0.
        /// </summary>
        private void VolumeDetailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, decimal?> e)
        {
            CalculerPrixDeRevient();

            // Either flag suppresses the delta for this one notification, because the total was
            // already set elsewhere or the detail list was rebuilt. Both flags are cleared at the
            // end of every call, so they only ever skip the next change.
            if (!_estVolumeLiqueurMCRDejaActualise && !_estListeDetailReinitialise)
            {
                // Opens an edit before writing the total if none is in progress.
                if (!IsEditing) BeginEdit();
                VolumeLiqueurMCR = VolumeLiqueurMCR - (e.OldValue ?? 0m);
                VolumeLiqueurMCR = VolumeLiqueurMCR + (e.CurrentValue ?? 0m);
            }
            _estVolumeLiqueurMCRDejaActualise = false;
            _estListeDetailReinitialise = false;
        }


        /// <summary>
        /// A unit price change on a detail line changes the cost price, so it is recomputed.
        /// </summary>
        private void PMPADetailProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementLiqueurMCRDetail, DegorgementLiqueurMCRDetailView, double?> e)
        {
            CalculerPrixDeRevient();
        }

        /// <summary>
        /// The used product's PMPA feeds the cost price in the same way, so it triggers the same
        /// recomputation.
        /// </summary>
        private void PMPAProduitUtiliseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, double?> e)
        {
            CalculerPrixDeRevient();
        }

        /// <summary>
        /// Adds degorgement-specific checks to the stock product validation, using the entity being
        /// updated, the product in use and the stock settings. The resulting errors are merged into
        /// the validation's own result.
        /// </summary>
        private void StockProduitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, StockProduitView> e)
        {
            e.BusinessResult.Merge(
                Lanlavik.GC.GestionCom.Produits.StockProduitRules.ControlerStockProduitLorsDegorgement(e.EntityView.UpdatingEntity,e.EntityView.ProduitUtilise,e.EntityView.ParametreStock)
                );
        }

        /// <summary>
        /// Runs when any stock product view's lot changes. It reloads available stock for this
        /// view's product, depot, company and the new lot, rebuilds the volume-to-degorge label,
        /// and then applies the lot.
        /// </summary>
        private void LotIdProperty_Changed(object sender, 
            UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit
            , StockProduitView
            , Guid?
            > e)
        {
            // Both the volume to degorge and the available volume are divided by this value before
            // being passed to the label.
            int TAUX_CIPAGE = 100;
            // Ignores lot changes coming from stock product views that do not belong to this view,
            // since the handler is shared through the StockProduitView type.
            if (ReferenceEquals(e.EntityView.ParentView, this))
            {

                // Nb Bouteilles disponibles
                if (this.Produit != null && !this.Produit.Id.IsNullOrEmpty())
                {
                    if (!IsEditing) BeginEdit();
                    // The Stock instance is only a query key: company, depot, product, lot and
                    // stock unit.
                    Lanlavik.GC.GestionCom.Stock.Stock stock = new Lanlavik.GC.GestionCom.Stock.Stock();
                    stock.SocieteId = this.SocieteId;
                    stock.DepotId = DepotId;
                    stock.ProduitId = this.Produit.Id;
                    stock.LotId = e.EntityView.LotId;

                    stock.UniteStockId = this.Produit.UniteStockId;

                    // QtPhysique is cast to int, which drops any fraction (12.7 gives 12). A
                    // successful result with a null value leaves the previous count in place. With
                    // no product, the count is reset to 0.
                    BusinessResult<Lanlavik.GC.GestionCom.Stock.Stock> qteStockResult = ServiceProviderHelper<IStockService>.Instance.ChargerQuantiteStock(stock);

                    if (e.EntityView.CheckBusinessResult(qteStockResult))
                    {
                        if (qteStockResult.Value != null)
                            this.NbBouteillesDisponible = (int)qteStockResult.Value.QtPhysique;
                    }
                }
                else
                    this.NbBouteillesDisponible = 0;

                // The conditioning is looked up only when the product has a conditioning id. Its
                // Volume is what turns a bottle count into an available volume.
                Lanlavik.GC.GestionCom.Produits.Conditionnement conditionnementResult = null;


                if (this.Produit != null && !this.Produit.Id.IsNullOrEmpty() && !this.Produit.CondiId.IsNullOrEmpty())
                {
                    BusinessResult condiResult;
                        conditionnementResult = ((IObjectProvider)base.Module).InstanceFor<Lanlavik.GC.GestionCom.Produits.ConditionnementUIService>(Lanlavik.GC.GestionCom.Produits.ConditionnementUIService.DefaultDescription)
                        .DonnerElement(this.Produit.CondiId, out condiResult);

                    // A failed lookup is reported through the view, and the conditioning stays
                    // null.
                    base.CheckBusinessResult(condiResult);
                }

                // Example: VolumeADegorge 250 gives 2.5. With 600 bottles available and a
                // conditioning volume of 75, the available figure is 600 × 75 / 100 = 450. A
                // negative bottle count shows 0. Without a conditioning, the third argument is a
                // plain 0.
                if (conditionnementResult != null)
                    this.LibelleVolumeADegorge = ApplicationResources.Instance.GetString(
                        "GestionCom.Stock.SaisieDegorgementForm.LibelleVolumeADegorger", 
                        (VolumeADegorge/TAUX_CIPAGE), 
                        UniteContenuHL,
                        NbBouteillesDisponible >= 0 ? (NbBouteillesDisponible * conditionnementResult.Volume) / TAUX_CIPAGE : 0m
                        );
                else
                    this.LibelleVolumeADegorge = ApplicationResources.Instance.GetString(
                        "GestionCom.Stock.SaisieDegorgementForm.LibelleVolumeADegorger", 
                        (VolumeADegorge / TAUX_CIPAGE), 
                        UniteContenuHL,
                        0
                        );

                // The lot is applied to this degorgement only when the child view actually holds a
                // lot id. Clearing the lot only refreshes the count and the label.
                if (!e.EntityView.LotId.IsNullOrEmpty())
                    this.DefinirLot(e.EntityView.LotId);
            }

        }

        /// <summary>
        /// Rejects a bottle count larger than the available count, attaching the error to
        /// NbBouteillesDisponible. Zero is always accepted, and a null proposal also passes because
        /// the lifted comparison is false. For example, with 100 available, 120 is rejected; with 0
        /// available, any positive count is rejected.
        /// </summary>
        private void NbBouteillesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Degorgement, DegorgementView, int?> e)
        {
            if (e.ProposedValue > e.EntityView.NbBouteillesDisponible && e.ProposedValue != 0)
            {
                e.BusinessResult.AddError(() => e.EntityView.NbBouteillesDisponible, BusinessErrorKindsGestionCom.Degorgement.NbBouteillesDepasse, BusinessErrorResGestionCom.Degorgement.NbBouteillesDepasse);
            }
        }
    }
}
#pragma warning restore 1591
