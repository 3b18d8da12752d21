/*
 * Backs one detail line of a commercialisable stock transfer: it keeps the entity's product,
 * quantity, origin lot and destination lot, plus view-only values (product key, edition flag,
 * packaging and fiscal ids, TypeBasculement), and derives display and rights values on each read
 * through UI services. Three handlers are wired once per type: Initialized fills ProduitKey, may
 * preset the destination lot and sets TypeBasculement; Validating hands the line to
 * TransfertStockCommercialisableRules; Changing checks a proposed destination lot. Each instance
 * also fills the destination lot lookup's filter from its own current values. The transfer date is
 * read from the owning SaisieTransfertStockCommercialisableModule, so the view must sit in that
 * module with DateTransfert set.
 */
using System;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Stock.SaisieTransfertStockCommercialisable
{
    /// <summary>
    /// Implements ITransfertStockCommercialisableDataProvider through the Donner* methods. It
    /// passes itself to the rules calls that read the product's VinAlc settings, decide whether a
    /// destination lot is required and validate the line.
    /// </summary>
    public class TransfertStockCommercialisableDetailView : EntityViewBase<TransfertStockCommercialisableDetail>, ITransfertStockCommercialisableDataProvider
    {
        #region GetValue Properties
        /// <summary>
        /// These static descriptors hold values that live on the view rather than on the entity.
        /// ProduitKey and ForcerEdition are declared NotNull; the others accept null or their
        /// type's default.
        /// </summary>
        public static readonly ViewValueProperty<TransfertStockCommercialisableDetailView, EntityKey> ProduitKeyProperty =
            new ViewValueProperty<TransfertStockCommercialisableDetailView, EntityKey>("ProduitKey", null, ViewPropertyOptions.NotNull);

        public static readonly ViewValueProperty<TransfertStockCommercialisableDetailView, bool> ForcerEditionProperty =
            new ViewValueProperty<TransfertStockCommercialisableDetailView, bool>("ForcerEdition", false, ViewPropertyOptions.NotNull);

        public static readonly ViewValueProperty<TransfertStockCommercialisableDetailView, System.Guid?> ConditionnementIdProperty =
            new ViewValueProperty<TransfertStockCommercialisableDetailView, System.Guid?>("ConditionnementId");

        public static readonly ViewValueProperty<TransfertStockCommercialisableDetailView, System.Guid?> MillesimeIdProperty =
            new ViewValueProperty<TransfertStockCommercialisableDetailView, System.Guid?>("MillesimeId");

        public static readonly ViewValueProperty<TransfertStockCommercialisableDetailView, string> DetentionDroitIdProperty =
            new ViewValueProperty<TransfertStockCommercialisableDetailView, string>("DetentionDroitId");

        public static readonly ViewValueProperty<TransfertStockCommercialisableDetailView, string> EtatFiscalIdProperty =
            new ViewValueProperty<TransfertStockCommercialisableDetailView, string>("EtatFiscalId");

        public static readonly ViewValueProperty<TransfertStockCommercialisableDetailView, TypeBasculementEnum> TypeBasculementProperty =
            new ViewValueProperty<TransfertStockCommercialisableDetailView, TypeBasculementEnum>("TypeBasculement");

        /// <summary>
        /// Set only by the Initialized handler and only when ProduitId is not empty; otherwise it
        /// keeps its null default.
        /// </summary>
        public EntityKey ProduitKey
        {
            get { return this.GetValue(ProduitKeyProperty); }
            set { this.SetValue(ProduitKeyProperty, value); }
        }

        /// <summary>
        /// Each read fetches the origin lot again through DonnerLot. It returns the lot's DtTirage
        /// as a culture-dependent short date, or an empty string when the id is empty, the result
        /// fails CheckBusinessResult, the lot is null or DtTirage has no value.
        /// </summary>
        [DependOn("LotTirageOrigineId")]
        public System.String DateTirage
        {
            get
            {
                if (!this.LotTirageOrigineId.IsNullOrEmpty())
                {
                    BusinessResult<Lot> lotTirageOrigine = this.DonnerLot(this.LotTirageOrigineId);

                    if (CheckBusinessResult(lotTirageOrigine) && lotTirageOrigine.Value != null)
                    {
                        if (lotTirageOrigine.Value.DtTirage.HasValue)
                        {
                            return lotTirageOrigine.Value.DtTirage.Value.ToShortDateString();
                        }
                    }
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Each read asks ProduitUIService for the product and returns LibCourt, or an empty string
        /// when the result fails the check or holds no product. The lookup is attempted even when
        /// ProduitId is empty.
        /// </summary>
        [DependOn("ProduitId")]
        public System.String LibelleProduit
        {
            get
            {
                BusinessResult<Produit> produitSelectionne = this.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(this.ProduitId);

                if (CheckBusinessResult(produitSelectionne) && produitSelectionne.Value != null)
                {
                    return produitSelectionne.Value.LibCourt;
                }

                return String.Empty;
            }
        }

        public bool ForcerEdition
        {
            get { return this.GetValue(ForcerEditionProperty); }
            set { this.SetValue(ForcerEditionProperty, value); }
        }

        /// <summary>
        /// Required only when the product's VinAlc is found, its ModeGestionLotRegistreCave is not
        /// Automatique and EstLotDestinationObligatoire is true; every other case gives Optional.
        /// For example, an Automatique product yields Optional even when a destination is
        /// obligatory. The &amp;&amp; short-circuits, so the obligation rule is only evaluated for
        /// non-Automatique products.
        /// </summary>
        [DependOn("ProduitId")]
        public Lanlavik.Rights.RightType LotDestinationRightType
        {
            get
            {
                BusinessResult<ComptaMat.Parametre.VinAlc> vinAlcProduitSelectionne = TransfertStockCommercialisableRules.RenvoyerVinAlcProduitSelectionne(this.ProduitId, this);

                if (CheckBusinessResult(vinAlcProduitSelectionne) && (vinAlcProduitSelectionne.Value != null))
                {
                    if ((vinAlcProduitSelectionne.Value.ModeGestionLotRegistreCave != ComptaMat.Parametre.ModeGestionLotRegistreCaveEnum.Automatique) &&
                        (this.EstLotDestinationObligatoire))
                    {
                        return RightType.Required;
                    }
                    else
                    {
                        return RightType.Optional;
                    }
                }
                else
                {
                    return RightType.Optional;
                }
            }
        }

        /// <summary>
        /// Precondition: Module must be a SaisieTransfertStockCommercialisableModule whose
        /// DateTransfert has a value, since the cast and .Value are applied unguarded.
        /// </summary>
        public System.DateTime DateTransfert
        {
            get { return (this.Module as SaisieTransfertStockCommercialisableModule).DateTransfert.Value; }
        }

        #endregion

        #region Update Properties

        /// <summary>
        /// ConditionnementId, DetentionDroitId and EtatFiscalId are copied into the destination lot
        /// lookup's filter when that lookup initializes.
        /// </summary>
        public System.Guid? ConditionnementId
        {
            get { return this.GetValue(ConditionnementIdProperty); }
            set { this.SetValue(ConditionnementIdProperty, value); }
        }

        public System.Guid? MillesimeId
        {
            get { return this.GetValue(MillesimeIdProperty); }
            set { this.SetValue(MillesimeIdProperty, value); }
        }

        public System.String DetentionDroitId
        {
            get { return this.GetValue(DetentionDroitIdProperty); }
            set { this.SetValue(DetentionDroitIdProperty, value); }
        }

        public System.String EtatFiscalId
        {
            get { return this.GetValue(EtatFiscalIdProperty); }
            set { this.SetValue(EtatFiscalIdProperty, value); }
        }

        /// <summary>
        /// Written by the Initialized handler from DeterminerTypeBasculement; it keeps its default
        /// when the product's VinAlc or the origin lot cannot be read.
        /// </summary>
        public TypeBasculementEnum TypeBasculement
        {
            get { return this.GetValue(TypeBasculementProperty); }
            set { this.SetValue(TypeBasculementProperty, value); }
        }

        #endregion

        #region Entity Properties

        /// <summary>
        /// Carries the Initialized and Validating events that the static constructor subscribes to;
        /// the value properties below map onto fields of TransfertStockCommercialisableDetail.
        /// </summary>
        public static readonly EntityInstanceProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView> TransfertStockCommercialisableDetailViewInstance =
            new EntityInstanceProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView>();

        public static readonly EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid> IdProperty =
            new EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid>("Id");

        public static readonly EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid> ProduitIdProperty =
            new EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid>("ProduitId");

        public static readonly EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, double?> QuantiteProperty =
            new EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, double?>("Quantite");

        /// <summary>
        /// The origin lot id is a non-nullable Guid, while the destination id below is nullable and
        /// has a Changing handler.
        /// </summary>
        public static readonly EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid> LotTirageOrigineIdProperty =
            new EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid>("LotTirageOrigineId");

        public static readonly EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid?> LotCommercialisableDestinationIdProperty =
            new EntityValueProperty<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid?>("LotCommercialisableDestinationId");

        public System.Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        public System.Guid ProduitId
        {
            get { return this.GetValue(ProduitIdProperty); }
            set { this.SetValue(ProduitIdProperty, value); }
        }

        public double? Quantite
        {
            get { return this.GetValue(QuantiteProperty); }
            set { this.SetValue(QuantiteProperty, value); }
        }

        public System.Guid LotTirageOrigineId
        {
            get { return this.GetValue(LotTirageOrigineIdProperty); }
            set { this.SetValue(LotTirageOrigineIdProperty, value); }
        }

        public System.Guid? LotCommercialisableDestinationId
        {
            get { return this.GetValue(LotCommercialisableDestinationIdProperty); }
            set { this.SetValue(LotCommercialisableDestinationIdProperty, value); }
        }

        #endregion

        /// <summary>
        /// Static, so every instance shows the same value, taken from the dossier context: Visible
        /// when that module flag is on, Collapsed otherwise.
        /// </summary>
        public static System.Windows.Visibility RegistreDeCaveAutonomeVisibilite
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Evaluated on every read from DateTransfert, ProduitId and LotTirageOrigineId. A result
        /// that fails CheckBusinessResult counts as false, so a failed rule makes the destination
        /// optional.
        /// </summary>
        public bool EstLotDestinationObligatoire
        {
            get
            {
                BusinessResult<Boolean> estDestinationObligatoire = TransfertStockCommercialisableRules.EstLotDestinationObligatoire(this.DateTransfert, this.ProduitId, this.LotTirageOrigineId, this);

                return CheckBusinessResult(estDestinationObligatoire) && estDestinationObligatoire.Value;
            }
        }

        #region DataProvider

        /// <summary>
        /// Each Donner* method resolves its service through Module.InstanceFor on every call and
        /// returns the BusinessResult unchecked, leaving the check to the caller. DonnerVinAlc goes
        /// through ParametreComptaMatDataProvider; the other three use ProduitDataProvider.
        /// </summary>
        public BusinessResult<Produit> DonnerProduit(System.Guid id)
        {
            return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(id);
        }

        public BusinessResult<FamArt> DonnerFamilleArticle(System.Guid id)
        {
            return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(id);
        }

        public BusinessResult<ComptaMat.Parametre.VinAlc> DonnerVinAlc(System.Guid id)
        {
            return Module.InstanceFor<ComptaMat.Parametre.ParametreComptaMatDataProvider>(ComptaMat.Parametre.ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(id);
        }

        public BusinessResult<Lot> DonnerLot(System.Guid id)
        {
            return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).LotUIService.DonnerElement(id);
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Initialized, Validating and the destination Changing are wired once per type because
        /// these properties are static and shared by all views.
        /// </summary>
        static TransfertStockCommercialisableDetailView()
        {
            TransfertStockCommercialisableDetailViewInstance.Initialized += TransfertStockCommercialisableDetailViewInstance_Initialized;
            TransfertStockCommercialisableDetailViewInstance.Validating += TransfertStockCommercialisableDetailViewInstance_Validating;
            // The Changing handler receives the proposed value in e.ProposedValue, so its checks
            // look at the incoming destination rather than the stored one.
            LotCommercialisableDestinationIdProperty.Changing += LotCommercialisableDestinationIdProperty_Changing;
        }

        /// <summary>
        /// The lookup is wired here rather than in the Initialized handler because the lookup
        /// module raises its Initialize event before the entity view is initialised; by then the
        /// destination lookup must already see this instance's product and filters.
        /// </summary>
        public TransfertStockCommercialisableDetailView()
        {
            // l'abonnement au lookup est fait dans le constructeur car le LookupEvents utilisé pour l'événement Initialize du module lookup 
            // est initialisé d'abord et ensuite l'initialisation de l'entityView
            ExternalLookupModule<LotInteropLookupModule, Lot, System.Guid, LotListeFilter>.LookupEvents[LotCommercialisableDestinationIdProperty].Initialize += LotLookupModuleDestination_Initialize;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs two independent checks. The first applies only to a non-empty proposed id: the lot
        /// must have TypeCommercialisation Commercialisable, otherwise an error is attached to
        /// LotCommercialisableDestinationId. The second runs for every proposed value, including
        /// empty: if the product's VinAlc mode is Automatique, the LotDestinationAutomatique error
        /// is attached. For example, clearing the destination on an Automatique product still
        /// raises that error.
        /// </summary>
        static void LotCommercialisableDestinationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView, System.Guid?> e)
        {
            if (!(e.ProposedValue.IsNullOrEmpty()))
            {
                // Uses LotUIService directly rather than the view's DonnerLot, which goes through
                // ProduitDataProvider.
                BusinessResult<Lot> lotDestination = e.EntityView.Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.ProposedValue.Value);

                if (e.EntityView.CheckBusinessResult(lotDestination))
                {
                    if (lotDestination.Value.TypeCommercialisation != StockCst.TypeCommercialisation.Commercialisable)
                    {
                        e.EntityView.CheckBusinessError(() => e.EntityView.LotCommercialisableDestinationId, BusinessErrorKindsGestionCom.TransfertStockCommercialisable.LotDestinationCommercialisableObligatoire,
                                                BusinessErrorResGestionCom.TransfertStockCommercialisable.LotDestinationCommercialisableObligatoire);
                    }
                }
            }

            // The VinAlc settings are read through the rules with the view as provider, as
            // LotDestinationRightType does.
            BusinessResult<ComptaMat.Parametre.VinAlc> vinAlcProduitSelectionne = TransfertStockCommercialisableRules.RenvoyerVinAlcProduitSelectionne(e.EntityView.ProduitId, e.EntityView);

            if (e.EntityView.CheckBusinessResult(vinAlcProduitSelectionne))
            {
                if (vinAlcProduitSelectionne.Value != null)
                {
                    if (vinAlcProduitSelectionne.Value.ModeGestionLotRegistreCave == ComptaMat.Parametre.ModeGestionLotRegistreCaveEnum.Automatique)
                    {
                        e.EntityView.CheckBusinessError(() => e.EntityView.LotCommercialisableDestinationId, BusinessErrorKindsGestionCom.TransfertStockCommercialisable.LotDestinationAutomatique,
                                                BusinessErrorResGestionCom.TransfertStockCommercialisable.LotDestinationAutomatique);
                    }
                }
            }
        }

        /// <summary>
        /// Validation is delegated entirely: the rules get UpdatingEntity, the module's
        /// DateTransfert (same precondition as the DateTransfert property) and the view as
        /// provider, and the result goes to CheckBusinessResult.
        /// </summary>
        private static void TransfertStockCommercialisableDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView> e)
        {
            e.EntityView.CheckBusinessResult(
                TransfertStockCommercialisableRules.ValiderTransfertStockCommercialisableDetail(e.EntityView.UpdatingEntity,
                                                                                                (e.EntityView.Module as SaisieTransfertStockCommercialisableModule).DateTransfert.Value,
                                                                                                e.EntityView));
        }

        /// <summary>
        /// Subscribed per instance from the constructor, so the filter reflects this line's values
        /// at the moment the lookup initializes.
        /// </summary>
        private void LotLookupModuleDestination_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.ProduitId = this.ProduitId;
            e.Params.CondiId = this.ConditionnementId;
            e.Params.DetentionDroitId = this.DetentionDroitId;
            e.Params.EtatFiscalId = this.EtatFiscalId;

            // UniteStockId is set only when the product lookup passes the check and returns a
            // product; otherwise the filter keeps its own default.
            BusinessResult<Produit> produitSelectionne = this.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(ProduitId);

            if (CheckBusinessResult(produitSelectionne))
            {
                if (produitSelectionne.Value != null)
                {
                    e.Params.UniteStockId = produitSelectionne.Value.UniteStockId;
                }
            }

            // Both listing and creation are restricted to Commercialisable, the same type the
            // destination Changing handler requires.
            e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.Commercialisable;
            e.Params.TypeCommercialisationPourCreation = StockCst.TypeCommercialisation.Commercialisable;

            // The date is the local current day with its time part at midnight.
            e.Params.DateCreation = DateTime.Now.Date;

            e.Params.EstSansSelectionStockSocieDepotAutorise = true;
        }

        /// <summary>
        /// Steps run in order: ProduitKey, then the VinAlc lookup, then an optional destination
        /// preset, then TypeBasculement. If the VinAlc result fails the check or is null, both the
        /// preset and TypeBasculement are skipped.
        /// </summary>
        private static void TransfertStockCommercialisableDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView> e)
        {
            //Determination de la clé du produit pour les lookups
            if (!(e.EntityView.ProduitId.IsNullOrEmpty()))
            {
                // A ProduitListe carrying only the Id is enough input for EntityKey.Create here.
                ProduitListe element = new ProduitListe();
                element.Id = e.EntityView.ProduitId;
                e.EntityView.ProduitKey = EntityKey.Create(element);
            }

            // On modifie le type de basculement quand on change de lot de tirage
            // Important il faut effectuer cette opération à l'initialisation pour 
            // ne pas perdre le type de basculement enregistrer dans le detail

            BusinessResult<ComptaMat.Parametre.VinAlc> produitSelectionne = TransfertStockCommercialisableRules.RenvoyerVinAlcProduitSelectionne(e.EntityView.ProduitId, e.EntityView);

            if (e.EntityView.CheckBusinessResult(produitSelectionne))
            {
                if (produitSelectionne.Value != null)
                {
                    if ((produitSelectionne.Value.ModeGestionLotRegistreCave == ComptaMat.Parametre.ModeGestionLotRegistreCaveEnum.Automatique) && (e.EntityView.EstLotDestinationObligatoire))
                    {
                        BusinessResult resultatLotCommercialisable;
                        // This lookup reports through an out BusinessResult instead of a
                        // BusinessResult<Lot>, so the returned lot and the result are checked
                        // separately. It resolves LotUIService through the module cast to
                        // IObjectProvider.
                        Lot lotCommercialisable = (e.EntityView.Module as IObjectProvider).InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElementParCode(StockCst.CodeLot_cst.Commerc, out resultatLotCommercialisable);

                        if (e.EntityView.CheckBusinessResult(resultatLotCommercialisable))
                        {
                            if (lotCommercialisable != null)
                            {
                                // The preset is written on Entity directly, not through the view's
                                // LotCommercialisableDestinationId setter.
                                e.EntityView.Entity.LotCommercialisableDestinationId = lotCommercialisable.Id;
                            }
                        }
                    }

                    // Runs for any mode once the VinAlc is found, using the entity's
                    // LotTirageOrigineId.
                    BusinessResult<Lot> lotTirage = e.EntityView.Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(e.EntityView.Entity.LotTirageOrigineId);

                    if (e.EntityView.CheckBusinessResult(lotTirage))
                    {
                        if (lotTirage.Value != null)
                        {
                            // The type is derived from the product's VinAlc, the module's transfer
                            // date and the origin lot.
                            e.EntityView.TypeBasculement = TransfertStockCommercialisableRules.DeterminerTypeBasculement(produitSelectionne.Value, e.EntityView.DateTransfert, lotTirage.Value);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
