/*
 * Backs the inventory line grid: it holds the inventory the lines belong to and a list of
 * InventaireDetail views. The constructor hooks the line lifecycle and the lookup initialisation
 * events, so new lines are seeded from the inventory, product and depot lookups are filtered by
 * it, and validation adds a duplicate check. Initialiser must run first, because several handlers
 * read _inventaire. Initialiser sets InventaireId last, and that triggers a refresh of the column
 * visibilities marked DependOn("InventaireId"), which read _inventaire. The public Donner* methods
 * load related records, returning an empty BusinessResult when the id is null or default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Internal;
using Lanlavik.Windows.Host;
using Lanlavik.Windows;
using Lanlavik.Windows.PresentationFoundation;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;

using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Data.PetaPoco;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.Common.Internal;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat;
using System.Windows;
using Lanlavik.GC.GestionCom.Stock.InventaireTableau;
using Lanlavik.Windows.Controls;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class SaisieInventaireTableauDetailModule : UIListModule<InventaireDetail, InventaireDetailView>, IInventaireRulesDataProvider
    {
        #region Variables membres

        /// <summary>
        /// Only Initialiser sets this field. DetentionDroitVisibility, DonnerTypeInventaire and the
        /// validating handler test it for null, and fall back to Collapsed, Physique or no
        /// duplicate check respectively.
        /// </summary>
        private Inventaire _inventaire;

        #endregion

        #region Constructeur
        public SaisieInventaireTableauDetailModule()
            : base(UIModuleBaseOptions.ValidationScopeStable)
        {
            // SetDefaultValues seeds each new line from the inventory, Initialized marks how a
            // line is entered, and Validating adds the duplicate check.
            InventaireDetailView.InventaireDetailViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<InventaireDetail, InventaireDetailView>>(InventaireDetailViewInstance_SetDefaultValues);
            InventaireDetailView.InventaireDetailViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<InventaireDetail, InventaireDetailView>>(InventaireDetailViewInstance_Initialized);
            InventaireDetailView.InventaireDetailViewInstance.Validating += InventaireDetailViewInstance_Validating;
            // The lookup events are keyed by view property, so these filters apply to the lookups
            // on the product and depot columns.
            ProduitListeLookupModule.LookupEvents[InventaireDetailView.ProduitKeyProperty].Initialize += LookupProduit_Initialize;
            DepotLookupModule.LookupEvents[InventaireDetailView.DepotIdProperty].Initialize += LookupProduitDepot_Initialize;
        }

        #endregion

        #region EstEnModification

        /// <summary>
        /// Indique si des lignes existantes sont en modification.
        /// </summary>
        public bool EstEnModification { get; set; }

        #endregion

        #region Initialiser
        /// <summary>
        /// Initialiser
        /// </summary>
        /// <param name="inventaire"></param>
        /// <param name="listeInventaireDetail"></param>
        public void Initialiser(Inventaire inventaire, List<InventaireDetail> listeInventaireDetail)
        {
            // A null inventory is rejected before any module state changes.
            Requires.NotNull(inventaire, "inventaire");

            // Both values are reset on every call, so initialising with an empty list returns the
            // module to add mode with the navigator shown.
            this.EstEnModification = false;
            this.NavigateurVisibility = Visibility.Visible;

            if (listeInventaireDetail.IsNotNullOrEmpty())
            {
                // A non-empty list means existing lines are being modified, which also turns off
                // the duplicate check in the validating handler.
                this.EstEnModification = true;

                this.BeginEdit();
                // The navigator is hidden only while existing lines are being modified.
                this.NavigateurVisibility = Visibility.Collapsed;
                this.EndEdit();

                this.CurrentEntities.LoadFrom(listeInventaireDetail);

                // Each loaded line is put into edit state and flagged EstEnEdition, so the
                // validating handler keeps its violations. It is then validated immediately with
                // the current culture.
                foreach (var detailView in this.CurrentItems)
                {
                    detailView.BeginEdit();
                    detailView.EstEnEdition = true;
                    detailView.Validate(CultureInfo.CurrentCulture);
                }
            }

            // The inventory is assigned only after the lines are loaded and validated, so handlers
            // that run during that work see the previous inventory (null on the first call).
            this._inventaire = inventaire;
            // InventaireId must change after _inventaire is set, so that the
            // DependOn("InventaireId") visibilities are recomputed against the new inventory.
            this.InventaireId = inventaire.Id;
        }
        #endregion

        #region NavigateurVisibility
        /// <summary>
        /// Visibilité du navigateur.
        /// </summary>
        public Visibility NavigateurVisibility
        {
            get { return GetValue<Visibility>(NavigateurVisibilityProperty); }
            set { SetValue<Visibility>(NavigateurVisibilityProperty, value); }
        }

        /// <summary>
        /// Descriptor de la propriété NavigateurVisibility
        /// </summary>
        public static readonly ViewValueProperty<SaisieInventaireTableauDetailModule, Visibility> NavigateurVisibilityProperty = new ViewValueProperty<SaisieInventaireTableauDetailModule, Visibility>("NavigateurVisibility");


        #endregion

        #region InventaireId

        /// <summary>
        /// This property carries no dependency notifications of its own; other properties use it as
        /// their refresh trigger.
        /// </summary>
        public static readonly ViewValueProperty<SaisieInventaireTableauDetailModule, Guid> InventaireIdProperty =
                new ViewValueProperty<SaisieInventaireTableauDetailModule, Guid>("InventaireId");
        /// <summary>
        /// InventaireId
        /// </summary>
        public Guid InventaireId
        {
            get { return GetValue<Guid>(InventaireIdProperty); }
            set { SetValue<Guid>(InventaireIdProperty, value); }
        }

        #endregion

        #region DepotVisibility

        /// <summary>
        /// DepotVisibility
        /// </summary>
        [DependOn("InventaireId")]
        public Visibility DepotVisibility { get { return InventaireUIRules.DonnerVisibiliteDepotInventaireDetail(_inventaire); } }

        #endregion

        #region MillesimeVisibility

        /// <summary>
        /// MillesimeVisibility
        /// </summary>
        [DependOn("InventaireId")]
        public Visibility MillesimeVisibility { get { return InventaireUIRules.DonnerVisibiliteMillesimeInventaireDetail(_inventaire); } }

        #endregion

        #region EmplacementVisibility

        /// <summary>
        /// EmplacementVisibility
        /// </summary>
        public static Visibility EmplacementVisibility { get { return InventaireUIRules.DonnerVisibiliteEmplacementInventaireDetail(); } }

        #endregion

        #region CuveeVisibility

        /// <summary>
        /// CuveeVisibility
        /// </summary>
        [DependOn("InventaireId")]
        public Visibility CuveeVisibility { get { return InventaireUIRules.DonnerVisibiliteCuveeInventaireDetail(_inventaire, DonnerNbCuvee()); } }

        #endregion

        #region DegreVisibilite

        /// <summary>
        /// DegreVisibilite
        /// </summary>
        [DependOn("InventaireId")]
        public Visibility DegreVisibilite { get { return InventaireUIRules.DonnerVisibiliteDegreInventaireDetail(_inventaire); } }

        #endregion

        #region DetentionDroitVisibility

        /// <summary>
        /// DetentionDroitVisibility
        /// </summary>
        [DependOn("InventaireId")]
        public Visibility DetentionDroitVisibility
        {
            // The column can only show for the viticulture software on a VitiVin inventory; in
            // that case the result depends on the inventory's depots, and otherwise it is
            // Collapsed.
            get
            {
                var visibilite = Visibility.Collapsed;

                // The null test comes before the property read, so an uninitialised module yields
                // Collapsed.
                if (UIContext.EstLogicielViticole && _inventaire != null && _inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.VitiVin)
                {
                    return DefinirDetentionDroitRightType();
                }

                return visibilite;
            }
        }

        #endregion

        #region EtatFiscalVisibility

        /// <summary>
        /// EtatFiscalVisibility
        /// </summary>
        [DependOn("InventaireId")]
        public Visibility EtatFiscalVisibility { get { return InventaireUIRules.DonnerVisibiliteEtatFiscalInventaireDetail(_inventaire); } }

        #endregion




        #region Méthodes privées

        /// <summary>
        /// Donne le type de droit du dépôt de l'inventaire
        /// </summary>
        /// <returns></returns>
        private System.Windows.Visibility DefinirDetentionDroitRightType()
        {
            // The method walks the inventory's depots and returns Visible at the first depot that
            // qualifies. A depot qualifies when it has a fiscal entity that loads, has a
            // ParamRegion, has declarant status Recoltant, and passes AfficherColonneDetention.
            // Example: depot A has no fiscal entity and is skipped; depot B is Recoltant and its
            // rule returns true, so the result is Visible.
            Visibility visibility = Visibility.Collapsed;
            // The results of all service calls are merged here, and CheckBusinessResult examines
            // them once after the loop.
            BusinessResult result = new BusinessResult();

            foreach (var depotId in _inventaire.DepotsId)
            {
                // The depot lookup checks its own BusinessResult separately; a null depot is
                // skipped.
                DepotSociete depot = DonnerDepotSociete(depotId);

                if (depot != null && depot.EntrFiscId.IsNotDefaut())
                {
                    EntrFisc entrFisc;
                    BusinessResult brEntrFisc;
                    entrFisc = InstanceFor<EntrFiscUIService>().DonnerElement(depot.EntrFiscId.Value, out brEntrFisc);
                    result.Merge(brEntrFisc);
                    // The first failed load stops the loop, leaving the visibility Collapsed.
                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    if (entrFisc != null && InstanceFor<ParamRegionUIService>().DonnerElementParEntrFisc(entrFisc.ParamRegionId, entrFisc.Id) != null && entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant)
                    {
                        // The VinAlc list is loaded again for each qualifying depot, and any
                        // failure also stops the loop.
                        List<VinAlc> listeTypesVinAlc = InstanceFor<VinAlcUIService>().DonnerListe(out brEntrFisc).ToList();
                        result.Merge(brEntrFisc);
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                        
                        if (EntrFiscRules.AfficherColonneDetention(entrFisc, VinAlcRules.EstPaiementMiseBt(listeTypesVinAlc)))
                        {
                            visibility = Visibility.Visible;
                            break;
                        }
                    }
                }
            }

            // Accumulated problems are reported here, while the visibility reached so far is still
            // returned.
            CheckBusinessResult(result);
            return visibility;
        }

        /// <summary>
        /// Retourne le depot societe
        /// </summary>
        /// <param name="depotId"></param>
        /// <returns></returns>
        private DepotSociete DonnerDepotSociete(Guid depotId)
        {
            BusinessResult result;
            // Depots are resolved by the inventory's company and the depot id.
            var depotSociete = InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(_inventaire.SocieteId, depotId, out result);
            CheckBusinessResult(result);
            return depotSociete;
        }

        private int DonnerNbCuvee()
        {
            BusinessResult result;

            // All cuvees are counted, and CuveeVisibility passes this count to its rule.
            int cuvees = InstanceFor<CuveeUIService>().DonnerListe(out result).Count();
            CheckBusinessResult(result);
            return cuvees;
        }

        /// <summary>
        /// Change le filter du lookup produit
        /// </summary>
        /// <param name="e"></param>
        void LookupProduit_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // The default product filter is always applied first; it is then narrowed when a grid
            // line is current.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

            if (CurrentItems.CurrentItem != null)
            {
                // The filter takes the current line's company and depot and the inventory's
                // article type.
                InventaireRules.InitialiserProduitListeFilter(e.Params, CurrentItems.CurrentItem.UpdatingEntity.SocieteId, CurrentItems.CurrentItem.UpdatingEntity.DepotId, _inventaire.TypeArtInventaireId, false, false);
            }

        }

        /// <summary>
        /// Charge le produit
        /// </summary>
        /// <param name="produitId"></param>
        /// <returns></returns>
        public BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            var produitResult = new BusinessResult<Produit>();

            // A default id skips the service call and returns an empty result with no value.
            if (produitId.IsNotDefaut())
            {
                produitResult = InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(produitId);
            }

            return produitResult;
        }

        /// <summary>
        /// Filtrer sur le dépot de l'inventaire
        /// </summary>
        /// <param name="e"></param>
        void LookupProduitDepot_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            // Depot choices are restricted to the depots listed on the inventory.
            InventaireRules.InitialiserDepotFilter(e.Params, _inventaire.DepotsId);
        }

        /// <summary>
        /// initialise les valeurs par défaut pour un inventaire.
        /// </summary>
        void InventaireDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<InventaireDetail, InventaireDetailView> e)
        {
            // Each new line is initialised from the inventory.
            InventaireRules.InitialiserInventaireTableauDetail(e.NewEntity, _inventaire);
        }

        /// <summary>
        /// Positionne le contexte de saisie de la ligne.
        /// </summary>
        void InventaireDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<InventaireDetail, InventaireDetailView> e)
        {
            // Every view is marked as entered through the grid. EstEnEdition is set here only for
            // views that are already in editing state.
            e.EntityView.ContexteSaisie = InventaireDetailView.ContexteSaisieLigne.IHMSaisieLigne;

            if (e.EntityView.EditState == EditState.Editing)
            {
                e.EntityView.EstEnEdition = true;
            }
        }

        /// <summary>
        /// Retourne le type de l'inventaire lié
        /// </summary>
        /// <returns></returns>
        public StockCst.TypeInventaireEnum DonnerTypeInventaire()
        {
            // Without an inventory the type falls back to Physique.
            return (_inventaire != null) ? _inventaire.TypeInventaireId : StockCst.TypeInventaireEnum.Physique;
        }

        /// <summary>
        /// Retourne le lot
        /// </summary>
        /// <param name="lotId"></param>
        /// <returns></returns>
        public BusinessResult<Lot> DonnerLot(Guid? lotId)
        {
            // A null or default lot id returns an empty result without calling the service.
            if (lotId.IsNotDefaut())
            {
                return InstanceFor<ProduitDataProvider>().LotUIService.DonnerElement(lotId.Value);
            }

            return new BusinessResult<Lot>();
        }

        /// <summary>
        /// Retourne l'objet fiscal
        /// </summary>
        public BusinessResult<EntrFisc> DonnerEntrFisc(Guid? entrFiscId)
        {
            if (entrFiscId.IsNotDefaut())
            {
                return InstanceFor<EntrFiscUIService>().DonnerElement(entrFiscId.Value);
            }

            return new BusinessResult<EntrFisc>();
        }

        /// <summary>
        /// Retourne la région liée à l'objet fiscal transmis
        /// </summary>
        /// <param name="entrFiscId"></param>
        /// <returns></returns>
        public BusinessResult<ParamRegion> DonnerParamRegionParEntrFisc(Guid? entrFiscId)
        {
            var brEntrFisc = DonnerEntrFisc(entrFiscId);

            // The region is looked up only when loading the fiscal entity succeeded and returned a
            // value; otherwise an empty result is returned.
            if (CheckBusinessResult(brEntrFisc) && brEntrFisc.Value != null)
            {
                //On recherche les coordonnées de la région indiquée dans les paramètres de l'objet fiscal transmis
                ParamRegion paramRegion = InstanceFor<ParamRegionUIService>().DonnerElementParEntrFisc(brEntrFisc.Value.ParamRegionId, entrFiscId.Value);
                return new BusinessResult<ParamRegion> { Value = paramRegion };
            }

            return new BusinessResult<ParamRegion>();
        }

        /// <summary>
        /// Vérifier si la ligne que l'on a saisi par le tableau n'existe pas déjà.
        /// </summary>
        void InventaireDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<InventaireDetail, InventaireDetailView> e)
        {
            
            // For lines not flagged EstEnEdition, the entity references and violations gathered so
            // far are discarded, so only the later duplicate check can fail them.
            if((e.EntityView as InventaireDetailView).EstEnEdition == false)
            {
                //on vide la liste des entitésRef. (erreur IsBodyValid)
                e.BusinessResult.EntitiesRef.Clear();
                e.BusinessResult.Violations.Clear();
            }

            // In add mode with an inventory set, the line being edited is compared against the
            // module's current items, and any duplicate violation is merged into the result.
            if (_inventaire != null && !EstEnModification)
            {
                e.BusinessResult.Merge(InventaireRules.ControlerDoublon(this.Entity.CurrentItems, e.EntityView.UpdatingEntity));
            }
        }
        #endregion
    }
}
