/*
 * Drives a stock printing screen: it holds the chosen edition type, article type, filters, options
 * and up to three sort criteria (Tri1–Tri3), and exposes many computed RightType and label
 * properties that the view reads. Printing starts in Imprimer, which may first run a stock
 * valuation recomputation on a background wait controller; when that finishes successfully,
 * Imprimer runs again. LancerImpression then validates the input, builds one header record in
 * ImpressionStockChampUniqueCache and the article rows in ImpressionStockIterationARTICLECache,
 * sends the chosen form code to the report interop proxy and empties both caches. Sort criteria
 * come from the user's saved list or from defaults, are saved back on cancel or by command, and
 * are reset whenever the selected tab changes. Several computed getters also write to other
 * properties, so reading them has side effects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Lanlavik.Collections;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.ImpressionStock;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;


namespace Lanlavik.GC.GestionCom.Stock
{
/// <summary>
/// Clase UIModule generada para la aplicación.
/// Encapsula la interfaz de usuario UI y añade políticas para la administración de la lógica
/// del programa, de los eventos de los menús o de las ventanas asociadas".
/// </summary>
public class ImpressionSimplifieeStockModule : UICustomModule<ImpressionSimplifieeStockUI>, IDisposable
{
	#region Constants

	/// <summary>
	/// Resource set name passed to the cuvee term lookup in TermeCuvee. ObtenirRessource builds
	/// keys with the same prefix plus a dot, so "DateIncoherente" becomes
	/// "GestionCom.Stock.ImpressionSimplifieeStockForm.DateIncoherente".
	/// </summary>
	private const string IMPRESSIONSIMPLIFIEESTOCK_RESX = "GestionCom.Stock.ImpressionSimplifieeStockForm";		// Ressource de référence

	#endregion // Constants
	#region Lazy Inherited and View Properties

	/// <summary>
	/// Framework property that holds the UI entity instance. The constructor hooks its
	/// SetDefaultValues and Initialized events to create the filter, option and sort sub-entities
	/// and to set the first rights.
	/// </summary>
	public static readonly EntityInstanceProperty<ImpressionSimplifieeStockUI,ImpressionSimplifieeStockModule> ImpressionSimplifieeStockUIViewInstance = new EntityInstanceProperty<ImpressionSimplifieeStockUI,ImpressionSimplifieeStockModule>();

	/// <summary>
	/// Optional callback, set by the caller when the screen is shown modally. After a successful
	/// print, LancerImpression calls FermerFenetreOk(null) on it. When it is null, the window stays
	/// open.
	/// </summary>
	public Lanlavik.GC.Common.IFermetureFenetreModule IFermetureFenetreEnModale { get; set; }

	#endregion
	#region Methods (& Localized Resources) ImpressionSimplifieeStock
	
	/// <summary>
	/// Selected edition. InitialiserVisuel sets it to EtatDeStock or JournalMvtStock from the tab
	/// index. Many rights getters, the checks in LancerImpression and the form-code choice all
	/// branch on it.
	/// </summary>
	public StockCst.TypeEditionSimplifieeStockEnum TypeEditionSimplifiee
	{
		get { return GetValue(TypeEditionSimplifieeProperty); }
		set { SetValue(TypeEditionSimplifieeProperty, value); }
	}

	public static readonly EntityValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.TypeEditionSimplifieeStockEnum> TypeEditionSimplifieeProperty = new EntityValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.TypeEditionSimplifieeStockEnum>("TypeEditionSimplifiee");
	
	/// <summary>
	/// Article family the edition covers. Changing it raises TypeArticleProperty_Changed, which
	/// reloads Tri1–Tri3 unless _chargerFiltres is false. Getters such as TypeArticleRightType also
	/// assign it, so reading them can change this value.
	/// </summary>
	public StockCst.TypeArticleEditionSimplifieeStockEnum TypeArticle
	{
		get { return GetValue(TypeArticleProperty); }
		set { SetValue(TypeArticleProperty, value); }
	}

	public static readonly EntityValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.TypeArticleEditionSimplifieeStockEnum> TypeArticleProperty = new EntityValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.TypeArticleEditionSimplifieeStockEnum>("TypeArticle");
	
	/// <summary>
	/// Filter sub-entity holding the dates, companies, depots, products and family visibility. Its
	/// UpdatingEntity is what ChargerDonneesAImprimerPourEditionStock receives when the rows are
	/// loaded.
	/// </summary>
	public Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockCritereFiltreView ImpressionFiltres
	{
		get { return GetValue(ImpressionFiltresProperty); }
	}

	public static readonly EntityReferenceProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, ImpressionStockCritereFiltre, Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockCritereFiltreView> ImpressionFiltresProperty = new EntityReferenceProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, ImpressionStockCritereFiltre, Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockCritereFiltreView>("ImpressionFiltres");
	
	/// <summary>
	/// Options sub-entity holding the unit, lot and article detail flags, depot break and valuation
	/// mode. The header builder and the row loader read it, and TransfererParamEditionVersOptions
	/// fills it from the saved edition parameters.
	/// </summary>
	public Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockOptionsView ImpressionOptions
	{
		get { return GetValue(ImpressionOptionsProperty); }
	}

	public static readonly EntityReferenceProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, ImpressionStockOptions, Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockOptionsView> ImpressionOptionsProperty = new EntityReferenceProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, ImpressionStockOptions, Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockOptionsView>("ImpressionOptions");
	
	/// <summary>
	/// Sort sub-entity. Here it is only put into edit mode by InitialiserVisuel; the criteria
	/// actually printed are read from Tri1–Tri3.
	/// </summary>
	public Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockCritereTriView ImpressionTris
	{
		get { return GetValue(ImpressionTrisProperty); }
	}

	public static readonly EntityReferenceProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, ImpressionStockCritereTri, Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockCritereTriView> ImpressionTrisProperty = new EntityReferenceProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, ImpressionStockCritereTri, Lanlavik.GC.GestionCom.Stock.ImpressionStock.ImpressionStockCritereTriView>("ImpressionTris");
	
	/// <summary>
	/// Service resolved through InstanceFor with its default description. TermeCuvee uses it to get
	/// the localized cuvee term for the dossier's cuvee notion.
	/// </summary>
	public NotionCuveeUIService NotionCuveeUIService
	{
		get { return InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription); }
	}

	/// <summary>
	/// When false, a TypeArticle change does not reload the sort criteria.
	/// ChargerCacheImpressionStockIterationARTICLE turns it off around its forced TypeArticle
	/// assignment, so the user's current Tri1–Tri3 are kept during a print.
	/// </summary>
	private bool _chargerFiltres = true;
	/// <summary>
	/// Backing value for ListeArticleRightType. The getter returns NotVisible instead of this value
	/// for viticole articles when the autonomous cellar register module is active.
	/// </summary>
	private RightType _listeArticleRightType = RightType.NotAccessible;
	/// <summary>
	/// Backing field of MsgSelectionArticlesRightType, read and written without any other logic.
	/// </summary>
	private RightType _msgSelectionArticlesRightType;

	/// <summary>
	/// Cache de ImpressionStockChampUnique.
	/// </summary>
	public Cache<int, ImpressionStockChampUnique> ImpressionStockChampUniqueCache
	{
		// Cache for the single header record. ChargerCacheImpressionStockChampUnique builds it,
		// RechercheCodeFormeEtDefinitionTitreFormeAImprimer completes it and LancerImpression
		// clears it after each print.
		get { return InstanceFor<Cache<int, ImpressionStockChampUnique>>(Lanlavik.GC.GestionCom.Stock.Impressions.ImpressionStockRG.ImpressionStockChampUniqueCacheDescription); }
	}

    /// <summary>
    /// Cache de ImpressionStockIterationARTICLE.
    /// </summary>
    public Cache<int, ImpressionStockIterationARTICLE> ImpressionStockIterationARTICLECache
    {
        // Cache for the article rows loaded for the print.
        // ChargerCacheImpressionStockIterationARTICLE fills it and LancerImpression clears it
        // after each print, so a later print never sees rows from an earlier one.
        get { return InstanceFor<Cache<int, ImpressionStockIterationARTICLE>>(Lanlavik.GC.GestionCom.Stock.Impressions.ImpressionStockRG.ImpressionStockIterationARTICLECacheDescription); }
    }

	/// <summary>
	/// Creates the view properties and routed commands whose static fields are declared further
	/// down without initializers. C# runs this once before any instance is built, so the
	/// constructor and the command bindings can use them.
	/// </summary>
	static ImpressionSimplifieeStockModule()
    {
        AffArtNonVisib1RightTypeProperty = new ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, RightType>("AffArtNonVisib1RightType");
        AffArtNonVisib2RightTypeProperty = new ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, RightType>("AffArtNonVisib2RightType");
        SelectArtNonMouvementes1RightTypeProperty = new ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, RightType>("SelectArtNonMouvementes1RightType");
        Tri1Property = new ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.ImpressionStockTriNotionEnum?>("Tri1");
        Tri2Property = new ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.ImpressionStockTriNotionEnum?>("Tri2");
        Tri3Property = new ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.ImpressionStockTriNotionEnum?>("Tri3");

        SauverCritTrisCommand = new RoutedCommand("SauverCritTris", typeof(ImpressionSimplifieeStockModule));
        ImprimerCommand = new RoutedCommand("Imprimer", typeof(ImpressionSimplifieeStockModule));
        OuvrirParamEditionsCommand = new RoutedCommand("OuvrirParamEditions", typeof(ImpressionSimplifieeStockModule));
        // List property of entity keys for the products the user picked. LancerImpression turns
        // each key's "Id" into a Guid for the filter.
        ProduitsKeyProperty = new EntityListPrimitiveProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, EntityKey>("ProduitsKey");
	}

    /// <summary>
    /// Loads everything the screen needs in a fixed order and reports all errors together at the
    /// end. ParamStock, the characteristic labels and the saved sort list must exist before
    /// InitialiserVisuel runs, because InitialiserVisuel reads ParamStock.ParamEditionSimpl and
    /// ChargerVPDFiltres reads _listeTrisSauvegardesParUtilisateur.Count.
    /// </summary>
    public ImpressionSimplifieeStockModule()
        : base(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
    {
        // Collects every service result, so that a single ThrowBusinessResult at the end reports
        // them all instead of stopping at the first failure.
        BusinessResult gestionErreurs = new BusinessResult();

        ImpressionSimplifieeStockUIViewInstance.SetDefaultValues += ImpressionSimplifieeStockUIViewInstance_SetDefaultValues;
        ImpressionSimplifieeStockUIViewInstance.Initialized += ImpressionSimplifieeStockUIViewInstance_Initialized;
        // Each time the family lookup on FamillesVA initializes, its filter receives the current
        // family-visibility choice.
        FamArtLookupModule.LookupEvents[ImpressionStockCritereFiltreView.FamillesVAProperty].Initialize += ImpressionSimplifieeStockModule_Initialize;

        BusinessResult lineErrorResult = null;
        // Cuvee handling is on when the cuvee concept is visible or, failing that, when the cuvee
        // notion is part of the product code composition. Because of ||, the composition service
        // runs, and sets lineErrorResult, only when visibility is false; that is why
        // lineErrorResult is reset to null before each check.
        GestionCuvees = VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Cuvee).Visible || InstanceFor<CompoCodeUIService>(CompoCodeUIService.DefaultDescription).EstNotionDansCompCode(ProduitCst.CompoCodeNotion.Cuvee, out lineErrorResult);
        gestionErreurs.Merge(lineErrorResult);
        lineErrorResult = null;
        // Same two-step rule for vintages: visibility first, then the code composition only if the
        // concept is not visible.
        GestionMillesimes = VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible || InstanceFor<CompoCodeUIService>(CompoCodeUIService.DefaultDescription).EstNotionDansCompCode(ProduitCst.CompoCodeNotion.Millesime, out lineErrorResult);
        gestionErreurs.Merge(lineErrorResult);

        // Lot and depot rights come from the visibility booleans through RightTypeHelper. Both are
        // fixed for the life of the module.
        LotRightTypeGlobal = RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Lot).Visible);
        DepotRightType = RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Depot));
        // Starting rights for the article list and the two non-visible-article controls.
        // ListeArticleRightType's getter can still override the stored value with NotVisible.
        ListeArticleRightType = RightType.NotAccessible;
        AffArtNonVisib1RightType = RightType.ReadOnly;
        AffArtNonVisib2RightType = RightType.NotAccessible;

        // The full stock parameters are loaded here and reused everywhere after.
        // InitialiserVisuel, OuvrirParamEditions, the header builder and several rights getters
        // read them.
        _paramStock = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStockComplet(out lineErrorResult);
        gestionErreurs.Merge(lineErrorResult);

        // Fills _lstLib. DefinirFilterLookupTri uses it to hide characteristics that are not
        // visible from the sort lookups.
        ChargerCaracteristiques();

        // The user's saved sort notions are read once here. ChargerVPDFiltres later copies up to
        // three of them into Tri1–Tri3 each time the criteria are reset.
        BusinessResult<List<StockCst.ImpressionStockTriNotionEnum>> criteresTris = ServiceProviderHelper<IStockService>.Instance.ChargerCriteresTrisEditSimplStock();
        _listeTrisSauvegardesParUtilisateur = criteresTris.Value;
        gestionErreurs.Merge(criteresTris);

        // Sets the tab-0 edition type, article type, dates, sort criteria and options. It runs
        // before TypeArticleProperty.Changed is subscribed, so its TypeArticle assignment does not
        // trigger a second ChargerVPDFiltres call.
        InitialiserVisuel();

        // Command bindings are supplied when the manager asks for them. From this point on, every
        // TypeArticle change reloads the sort criteria through TypeArticleProperty_Changed.
        Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        TypeArticleProperty.Changed += TypeArticleProperty_Changed;

        ThrowBusinessResult(gestionErreurs);
    }

    /// <summary>
    /// Saves Tri1–Tri3 before the base cancel runs, so the user's sort choice is kept even when the
    /// screen is left by cancelling.
    /// </summary>
    protected override void CancelEditInternal()
    {
        SauverCriteresTris();
        base.CancelEditInternal();
    }

    /// <summary>
    /// Creates each sub-entity only when the new entity lacks it. Filters start with no dates and
    /// an empty product list, and options start with non-moved articles selected. ProduitsKey is
    /// replaced by a new empty list every time, even when the other parts already existed.
    /// </summary>
    private void ImpressionSimplifieeStockUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule> e)
    {
        if (e.NewEntity.ImpressionFiltres == null)
        {
            e.NewEntity.ImpressionFiltres = new ImpressionStockCritereFiltre();
            e.NewEntity.ImpressionFiltres.DateDebut = null;
            e.NewEntity.ImpressionFiltres.DateFin = null;
            if (e.NewEntity.ImpressionFiltres.Produits == null)
            {
                e.NewEntity.ImpressionFiltres.Produits = new List<Guid>();
            }
        }
        if (e.NewEntity.ImpressionOptions == null)
        {
            e.NewEntity.ImpressionOptions = new ImpressionStockOptions();
            e.NewEntity.ImpressionOptions.SelectionnerArtNonMouvementes = true;
        }
        if (e.NewEntity.ImpressionTris == null)
        {
            e.NewEntity.ImpressionTris = new ImpressionStockCritereTri();
        }
        e.NewEntity.ProduitsKey = new List<EntityKey>();
    }

    /// <summary>
    /// Runs once the UI instance is initialized and sets the non-moved-article selection control to
    /// NotAccessible.
    /// </summary>
    private void ImpressionSimplifieeStockUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule> e)
    {
        SelectArtNonMouvementes1RightType = RightType.NotAccessible;
    }

    /// <summary>
    /// Reloads the default or saved sort criteria when the article type changes, unless a caller
    /// has turned reloading off through _chargerFiltres.
    /// </summary>
    private void TypeArticleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.TypeArticleEditionSimplifieeStockEnum> e)
    {
        if (_chargerFiltres)
        {
            ChargerVPDFiltres();
        }
    }

    /// <summary>
    /// Binds the print, save-sort and edition-parameter commands. Each CanExecute handler always
    /// returns true; Imprimer does its own checks before printing.
    /// </summary>
    private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
    {
        e.CommandBindings.Add(new CommandBinding(ImprimerCommand, ImprimerExecuted, ImprimerCanExecute));
        e.CommandBindings.Add(new CommandBinding(SauverCritTrisCommand, SauverCritTris, SauverCritTrisCanExecute));
        e.CommandBindings.Add(new CommandBinding(OuvrirParamEditionsCommand, OuvrirParamEditions, OuvrirParamEditionsCanExecute));
    }

    #region LogicielFact

    /// <summary>
    /// NotVisible in viticole software, NotAccessible otherwise.
    /// </summary>
    public static RightType LogicielFact
    {
        get { return (InfosAppliUIContext.DefaultContext.EstLogicielViticole ? RightType.NotVisible : RightType.NotAccessible); }
    }

    #endregion

    #region LogicielViti

    /// <summary>
    /// NotAccessible only for viticole software that is not cuve software; every other combination,
    /// such as viticole plus cuve, gives NotVisible.
    /// </summary>
    public static RightType LogicielViti
    {
        get { return ((InfosAppliUIContext.DefaultContext.EstLogicielViticole && !InfosAppliUIContext.DefaultContext.EstLogicielCuve) ? RightType.NotAccessible : RightType.NotVisible); }
    }

    #endregion

    #region LogicielHorsCuve

    /// <summary>
    /// NotAccessible outside cuve software, NotVisible inside it.
    /// </summary>
    public static RightType LogicielHorsCuve
    {
        get { return (!InfosAppliUIContext.DefaultContext.EstLogicielCuve ? RightType.NotAccessible : RightType.NotVisible); }
    }

    #endregion

    #region LogicielCuve

    /// <summary>
    /// Inverse of LogicielHorsCuve: NotVisible in cuve software, NotAccessible otherwise.
    /// </summary>
    public static RightType LogicielCuve
    {
        get { return (InfosAppliUIContext.DefaultContext.EstLogicielCuve ? RightType.NotVisible : RightType.NotAccessible); }
    }

    #endregion

    /// <summary>
    /// Read from the material accounting visibility service on every call rather than stored.
    /// CapsuleRightType depends on it.
    /// </summary>
    private static bool GestionCapsules
    {
        get { return VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Capsule).Visible; }
    }

    /// <summary>
    /// Adds this form's resource prefix to a key; for example "PMPA" becomes
    /// "GestionCom.Stock.ImpressionSimplifieeStockForm.PMPA".
    /// </summary>
    private static string ObtenirRessource(string resourceId)
    {
        return "GestionCom.Stock.ImpressionSimplifieeStockForm." + resourceId;
    }

	/// <summary>
	/// Fixed in the constructor. They decide the default sort criteria, which notions the sort
	/// lookups exclude, how saved Cuvee criteria are dropped, and the ZZGESTIONCUVEE and
	/// ZZGESTIONMILLESIME header flags.
	/// </summary>
	public bool GestionCuvees { get; private set; }
	public bool GestionMillesimes { get; private set; }

    /// <summary>
    /// Lot and depot rights computed once in the constructor from the commercial management
    /// visibility service.
    /// </summary>
    public Lanlavik.Rights.RightType LotRightTypeGlobal { get; private set; }

	public Lanlavik.Rights.RightType DepotRightType { get; private set; }

    public RightType MsgSelectionArticlesRightType
    {
        get { return _msgSelectionArticlesRightType; }
        set { _msgSelectionArticlesRightType = value; }
    }

    /// <summary>
    /// Returns NotVisible for viticole articles when the dossier's autonomous cellar register
    /// module is active, and otherwise the stored value. DependOn ties it to TypeArticle.
    /// </summary>
    [DependOn("TypeArticle")]
    public RightType ListeArticleRightType
    {
        get
        {
            if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole && InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                return RightType.NotVisible;
            }
            return _listeArticleRightType;
        }
        set { _listeArticleRightType = value; }
    }

	#endregion // Methods (& Localized Resources) ImpressionSimplifieeStock
    #region Properties

    /// <summary>
    /// View-only right; the constructor sets it to ReadOnly.
    /// </summary>
    public RightType AffArtNonVisib1RightType
    {
        get { return GetValue(AffArtNonVisib1RightTypeProperty); }
        set { SetValue(AffArtNonVisib1RightTypeProperty, value); }
    }
    public static readonly ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, RightType> AffArtNonVisib1RightTypeProperty;

    /// <summary>
    /// View-only right; the constructor sets it to NotAccessible.
    /// </summary>
    public RightType AffArtNonVisib2RightType
    {
        get { return GetValue(AffArtNonVisib2RightTypeProperty); }
        set { SetValue(AffArtNonVisib2RightTypeProperty, value); }
    }
    public static readonly ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, RightType> AffArtNonVisib2RightTypeProperty;

    /// <summary>
    /// View-only right; the Initialized handler sets it to NotAccessible.
    /// </summary>
    public RightType SelectArtNonMouvementes1RightType
    {
        get { return GetValue(SelectArtNonMouvementes1RightTypeProperty); }
        set { SetValue(SelectArtNonMouvementes1RightTypeProperty, value); }
    }
    public static readonly ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, RightType> SelectArtNonMouvementes1RightTypeProperty;

    /// <summary>
    /// Localized label for the cuvee notion, used by RechercheLibelleCritere for the Cuvee
    /// criterion. Every read calls the service again and throws any error it reports.
    /// </summary>
    public string TermeCuvee
    {
        get
        {
            BusinessResult gestionErreurs;
            string termeCuvee = NotionCuveeUIService.GetNotionCuveeResLocale(IMPRESSIONSIMPLIFIEESTOCK_RESX, "TermeCuvee", InfosDossierUIContext.DefaultContext.NotionCuvee, out gestionErreurs);
            ThrowBusinessResult(gestionErreurs);
            return termeCuvee;
        }
    }

    /// <summary>
    /// Base state label, followed by the depot-break text in parentheses only when
    /// RuptureDepotSimplifie is set to true. Null counts as off.
    /// </summary>
    [DependOn("ImpressionOptions.RuptureDepotSimplifie")]
    public string LibelleEtatStockGlobal
    {
        get
        {
            if (ImpressionOptions.RuptureDepotSimplifie != null && ImpressionOptions.RuptureDepotSimplifie.Value)
            {
                return ApplicationResources.Instance.GetString(ObtenirRessource("EtatStockGlobal")) + " (" + ApplicationResources.Instance.GetString(ObtenirRessource("RuptureParDepot")) + ")";
            }
            else
            {
                return ApplicationResources.Instance.GetString(ObtenirRessource("EtatStockGlobal"));
            }
        }
    }

    /// <summary>
    /// Builds "base (mode[, depot break])". For example, Pmpa with the depot break on gives the
    /// EtatStockValorise text, then " (", the PMPA text, ", ", the RuptureParDepot text and ")".
    /// The MvtStock and ValeurStock mode texts come from the parameter form's resources, not this
    /// form's prefix.
    /// </summary>
    [DependOn("ImpressionOptions.RuptureDepotSimplifie")]
    [DependOn("ImpressionOptions.Valorisation")]
    public string LibelleEtatStockValorise
    {
        get
        {
            string libelle = ApplicationResources.Instance.GetString(ObtenirRessource("EtatStockValorise")) + " (";
            if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.Pmpa)
            {
                libelle += ApplicationResources.Instance.GetString(ObtenirRessource("PMPA"));    
            }
            else if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.MvtStock)
            {
                libelle += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ChoixValorisationPrixRevientMvt");
            }
            else if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.ValeurStock)
            {
                libelle += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ChoixValorisationPrixRevient");
            }

            if (ImpressionOptions.RuptureDepotSimplifie != null && ImpressionOptions.RuptureDepotSimplifie.Value)
            {
                libelle += ", " + ApplicationResources.Instance.GetString(ObtenirRessource("RuptureParDepot"));
            }
            libelle += ")";

            return libelle;
        }
    }

    /// <summary>
    /// Accounting state label, with the depot-break suffix in parentheses when
    /// RuptureDepotSimplifie is true.
    /// </summary>
    [DependOn("ImpressionOptions.RuptureDepotSimplifie")]
    public string LibelleEtatStockComptable
    {
        get
        {
            if (ImpressionOptions.RuptureDepotSimplifie != null && ImpressionOptions.RuptureDepotSimplifie.Value)
            {
                return ApplicationResources.Instance.GetString(ObtenirRessource("EtatStockComptable")) + " (" + ApplicationResources.Instance.GetString(ObtenirRessource("RuptureParDepot")) + ")";
            }
            else
            {
                return ApplicationResources.Instance.GetString(ObtenirRessource("EtatStockComptable"));
            }
        }
    }

    /// <summary>
    /// Journal label with the valuation mode in parentheses. Unlike the state label, it never adds
    /// the depot-break text.
    /// </summary>
    [DependOn("ImpressionOptions.Valorisation")]
    public string LibelleJournalStockValorise
    {
        get
        {
            string libelle = ApplicationResources.Instance.GetString(ObtenirRessource("JournalValStock")) + " (";
            if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.Pmpa)
            {
                libelle += ApplicationResources.Instance.GetString(ObtenirRessource("PMPA"));
            }
            else if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.MvtStock)
            {
                libelle += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ChoixValorisationPrixRevientMvt");
            }
            else if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.ValeurStock)
            {
                libelle += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ChoixValorisationPrixRevient");
            }
            libelle += ")";
            return libelle;
        }
    }

    /// <summary>
    /// Capsule state label, with the depot-break suffix in parentheses when RuptureDepotSimplifie
    /// is true.
    /// </summary>
    [DependOn("ImpressionOptions.RuptureDepotSimplifie")]
    public string LibelleEtatStockCaps
    {
        get
        {
            if (ImpressionOptions.RuptureDepotSimplifie != null && ImpressionOptions.RuptureDepotSimplifie.Value)
            {
                return ApplicationResources.Instance.GetString(ObtenirRessource("EtatStockCaps")) + " (" + ApplicationResources.Instance.GetString(ObtenirRessource("RuptureParDepot")) + ")";
            }
            else
            {
                return ApplicationResources.Instance.GetString(ObtenirRessource("EtatStockCaps"));
            }
        }
    }

    /// <summary>
    /// Reading this getter can change TypeArticle. In viticole software that is not cuve software,
    /// ValeurStock forces ArticleViticole and EtatDesSorties forces AutreArticle, each only when
    /// the value differs, and both return ReadOnly; other editions return NotAccessible. In any
    /// other software, TypeArticle is set to AutreArticle on every read and the result is
    /// NotVisible. Each change of TypeArticle can reload Tri1–Tri3.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    public RightType TypeArticleRightType
    {
        get
        {
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock || TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties)
                {
                    if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties && TypeArticle != StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle)
                    {
                        TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle;
                    }
                    if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock && TypeArticle != StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
                    {
                        TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole;
                    }
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.NotAccessible;
                }
            }
            else
            {
                TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle;
                return RightType.NotVisible;
            }
        }
    }

    /// <summary>
    /// Shown only when capsules are managed and the software is not cuve software. It is then
    /// ReadOnly for viticole articles and NotAccessible for other articles; otherwise it is
    /// NotVisible.
    /// </summary>
    [DependOn("TypeArticle")]
    public RightType CapsuleRightType
    {
        get
        {
            if (GestionCapsules && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.NotAccessible;
                }
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

    /// <summary>
    /// Shown only in viticole software whose stock parameters have StockPhyBtParFisca set. It is
    /// then ReadOnly for other articles and NotAccessible for viticole ones.
    /// </summary>
    [DependOn("TypeArticle")]
    public RightType FiscaliseRightType
    {
        get
        {
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && ParamStock.StockPhyBtParFisca)
            {
                if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.NotAccessible;
                }
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

    /// <summary>
    /// NotAccessible when stock valuation is enabled in the parameters and the software is not cuve
    /// software, otherwise NotVisible. It has no DependOn, so it follows only ParamStock and the
    /// application context.
    /// </summary>
    public RightType ValorisationStockRightType
    {
        get
        {
            if (ParamStock.ValorisationStock && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                return RightType.NotAccessible;
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

	/// <summary>
	/// Hidden in cuve software and when the autonomous cellar register module is active;
	/// NotAccessible otherwise.
	/// </summary>
	public static Lanlavik.Rights.RightType ComptableRightType
	{
		get
		{
			if (InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
			{
				return RightType.NotVisible;
			}
			else
			{
				return RightType.NotAccessible;
			}
		}
	}

	/// <summary>
	/// NotVisible in cuve software, NotAccessible otherwise.
	/// </summary>
	public static Lanlavik.Rights.RightType FiltresTrisRightType
	{
		get
		{
			return (InfosAppliUIContext.DefaultContext.EstLogicielCuve ? RightType.NotVisible : RightType.NotAccessible);
		}
	}

    /// <summary>
    /// The start and end dates apply to the seven edition types listed here. ValeurStock is not
    /// among them; its date control follows DateAccessible instead.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    public RightType DateDebutFinAccessible
    {
        get
        {
            if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDeStock ||
                TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot ||
                TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatComptableStock ||
                TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock ||
                TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock ||
                TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise ||
                TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties)
            {
                return RightType.NotAccessible;
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

    /// <summary>
    /// Reading this getter rewrites the criteria for ValorisationStock outside cuve software.
    /// Viticole articles get FamilleVA, Millesime and Conditionnement; other articles get
    /// FamilleArticle alone. The result is then ReadOnly for Pmpa valuation and NotAccessible for
    /// other modes. EtatDesSorties gives ReadOnly, other editions NotAccessible, and cuve software
    /// NotVisible.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    [DependOn("ImpressionOptions.Valorisation")]
    public RightType TrisAccessibles
    {
        get
        {
            if (!InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
                {
                    if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
                    {
                        Tri1 = StockCst.ImpressionStockTriNotionEnum.FamilleVA;
                        Tri2 = StockCst.ImpressionStockTriNotionEnum.Millesime;
                        Tri3 = StockCst.ImpressionStockTriNotionEnum.Conditionnement;
                    }
                    else
                    {
                        Tri1 = StockCst.ImpressionStockTriNotionEnum.FamilleArticle;
                        Tri2 = null;
                        Tri3 = null;
                    }

                    if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.Pmpa)
                    {
                        return RightType.ReadOnly;
                    }
                    else
                    {
                        return RightType.NotAccessible;
                    }
                }
                else if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.NotAccessible;
                }
            }
            return RightType.NotVisible;
        }
    }

    /// <summary>
    /// ReadOnly for EtatDesSorties, NotAccessible for every other edition.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    public RightType OptionsAccessibles
    {
        get
        {
            if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties)
            {
                return RightType.ReadOnly;
            }
            else
            {
                return RightType.NotAccessible;
            }
        }
    }

    /// <summary>
    /// For ValeurStock, every read clears the start date and returns NotAccessible, so that edition
    /// runs with no start date. Other editions return NotVisible.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    public RightType DateAccessible
    {
        get
        {
            if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock)
            {
                ImpressionFiltres.DateDebut = null;
                return RightType.NotAccessible;
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

    /// <summary>
    /// Reading this getter also sets DetailArticle. It is forced false for EtatDesSorties and true
    /// for ValorisationStock, both with ReadOnly. Other editions take the saved parameter value,
    /// when saved parameters exist, and return NotAccessible.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    public RightType DetailArticleAccessible
    {
        get
        {
            if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties)
            {
                ImpressionOptions.DetailArticle = false;
                return RightType.ReadOnly;
            }
            else if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
            {
                ImpressionOptions.DetailArticle = true;
                return RightType.ReadOnly;
            }
            else
            {
                if (ParamStock.ParamEditionSimpl != null)
                {
                    ImpressionOptions.DetailArticle = ParamStock.ParamEditionSimpl.DetailArticle;
                }
                return RightType.NotAccessible;
            }
        }
    }

    /// <summary>
    /// Outside viticole software: NotVisible. Other articles: ReadOnly. Viticole articles: ReadOnly
    /// only for EtatStockParDepot, NotAccessible for other editions.
    /// </summary>
    [DependOn("TypeArticle")]
    [DependOn("TypeEditionSimplifiee")]
    public RightType TotauxVolOnglet1Accessible
    {
        get
        {
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
                {
                    if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot)
                    {
                        return RightType.ReadOnly;
                    }
                    else
                    {
                        return RightType.NotAccessible;
                    }
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

    /// <summary>
    /// True only for ValorisationStock and JournalMvtValorise. These two editions can require a
    /// valuation recomputation before printing, and they trigger the price completion of the loaded
    /// rows.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    public bool EstEditionValorise
    {
        get
        {
            return ((TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock) || (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise));
        }
    }

    /// <summary>
    /// NotAccessible for the two valued editions, ReadOnly for all others.
    /// </summary>
    [DependOn("TypeEditionSimplifiee")]
    public RightType ValorisationAccessible
    {
        get
        {
            if (EstEditionValorise)
            {
                return RightType.NotAccessible;
            }
            else
            {
                return RightType.ReadOnly;
            }
        }
    }

    /// <summary>
    /// Outside viticole software: NotVisible. Viticole software: NotAccessible for viticole
    /// articles, ReadOnly for others.
    /// </summary>
    [DependOn("TypeArticle")]
    public RightType TotauxVolOnglet2Accessible
    {
        get
        {
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
                {
                    return RightType.NotAccessible;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

    /// <summary>
    /// ReadOnly only when the article type is viticole and at least one of the three criteria is
    /// FamilleVA; NotVisible in every other case.
    /// </summary>
    [DependOn("Tri1")]
    [DependOn("Tri2")]
    [DependOn("Tri3")]
    public RightType MsgTriFamille
    {
        get
        {
            if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
            {
                if (Tri1 == StockCst.ImpressionStockTriNotionEnum.FamilleVA || Tri2 == StockCst.ImpressionStockTriNotionEnum.FamilleVA || Tri3 == StockCst.ImpressionStockTriNotionEnum.FamilleVA)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.NotVisible;
                }
            }
            else
            {
                return RightType.NotVisible;
            }
        }
    }

	/// <summary>
	/// Saved sort notions in order, loaded once in the constructor. ChargerVPDFiltres reads its
	/// Count, so it must be set before InitialiserVisuel runs.
	/// </summary>
	private List<StockCst.ImpressionStockTriNotionEnum> _listeTrisSauvegardesParUtilisateur;

    /// <summary>
    /// Ordered list of sort notions sent to the data service.
    /// ChargerCacheImpressionStockChampUnique rebuilds it on each print, and the row loader that
    /// runs next reads it, so that call order must be kept.
    /// </summary>
    private ImpressionStockCritereTri _impressionTrisPourLaDAL{get;set;}

    /// <summary>
    /// Stock parameters shared by the whole module. OuvrirParamEditions and InitialiserVisuel can
    /// replace or create its ParamEditionSimpl in memory.
    /// </summary>
    private ParamStock _paramStock;
    public ParamStock ParamStock { get { return _paramStock; } }

    private SocieDepotEmpltControlManager _fournisseurDonneesSocieDepotEmplt;
    /// <summary>
    /// Created on first read and passed this module, then reused.
    /// </summary>
    public SocieDepotEmpltControlManager FournisseurDonneesSocieDepotEmplt
    {
        get
        {
            if (_fournisseurDonneesSocieDepotEmplt == null)
            {
                _fournisseurDonneesSocieDepotEmplt = new SocieDepotEmpltControlManager(this);
            }
            return _fournisseurDonneesSocieDepotEmplt;
        }
    }

    /// <summary>
    /// Selected tab. Tab 0 maps to EtatDeStock and tab 1 to JournalMvtStock.
    /// </summary>
    private int _indexOngletSelectionne;

    /// <summary>
    /// Only a real change runs InitialiserVisuel, which resets the edition type, article type,
    /// dates, sort criteria and options. Setting the same index again does nothing.
    /// </summary>
    public int IndexOngletSelectionne
    {
        get { return _indexOngletSelectionne; }
        set
        {
            if (_indexOngletSelectionne != value)
            {
                _indexOngletSelectionne = value;
                InitialiserVisuel();
            }
        }
    }

    /// <summary>
    /// First sort criterion; null means the slot is unused. The header builder closes gaps between
    /// slots, so Tri2 alone prints as the first criterion.
    /// </summary>
    public StockCst.ImpressionStockTriNotionEnum? Tri1
    {
        get { return GetValue(Tri1Property); }
        set { SetValue(Tri1Property, value); }
    }
    public static readonly ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.ImpressionStockTriNotionEnum?> Tri1Property;

    public StockCst.ImpressionStockTriNotionEnum? Tri2
    {
        get { return GetValue(Tri2Property); }
        set { SetValue(Tri2Property, value); }
    }
    public static readonly ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.ImpressionStockTriNotionEnum?> Tri2Property;

    public StockCst.ImpressionStockTriNotionEnum? Tri3
    {
        get { return GetValue(Tri3Property); }
        set { SetValue(Tri3Property, value); }
    }
    public static readonly ViewValueProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, StockCst.ImpressionStockTriNotionEnum?> Tri3Property;

    #region SauverCritTris Command

    /// <summary>
    /// Routed command bound in Manager_NeedCommandBindings to SauverCritTris.
    /// </summary>
    public static RoutedCommand SauverCritTrisCommand;

    private void SauverCritTrisCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = true;
    }

    public void SauverCritTris(object sender, ExecutedRoutedEventArgs e)
    {
        SauverCriteresTris();
    }

    #endregion // SauverCritTris Command

    #region Imprimer Command

    /// <summary>
    /// Routed command bound to ImprimerExecuted, which starts the same path as the standard print
    /// button.
    /// </summary>
    public static RoutedCommand ImprimerCommand;

    private void ImprimerCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = true;
    }

    /// <summary>
    /// When the dossier manages rights, the right for the article type's consultation function is
    /// fetched. For valued editions, the right for the function that hides the valuation is fetched
    /// too. Any value other than NotAccessible blocks printing with a warning. Without rights
    /// management, LancerImpression runs directly.
    /// </summary>
    public void ImprimerSanvValorisation()
    {
        if (InfosDossierUIContext.DefaultContext.PossedeOptionGestionDroits)
        {
            // Gestion d'accès aux fonctionnalités avancées
            bool impressionNonAutorise = false;
            RightType? rightType;

           // On teste le droit d'acces a::= l'edition journal et etat de stock
            string fonctionnalite = String.Empty;
            // The other-article function is only tested outside cuve software. Otherwise
            // fonctionnalite stays empty and the first check is skipped.
            if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
            {
                fonctionnalite = IdentifiantsFonctionnalites.Stocks.ConsultationEditionEtatStockSimplifieVin;
            } 
            else if(TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                fonctionnalite = IdentifiantsFonctionnalites.Stocks.ConsultationEditionEtatStockSimplifieAutreArticle;
            }
            if (!String.IsNullOrEmpty(fonctionnalite))
            {
                rightType = FunctionManagerHelper.GetFunctionRightType(fonctionnalite);
                if (rightType.Value != RightType.NotAccessible)
                {
                    impressionNonAutorise = true;
                }
            }

            // On teste le droit d'acces au masquage de la valorisation ??
            if (EstEditionValorise)
            {
                fonctionnalite = IdentifiantsFonctionnalites.Stocks.ConsultationEditionEtatStockSimplifieMasquerValorisation;
            }
            if (!String.IsNullOrEmpty(fonctionnalite))
            {
                rightType = Lanlavik.GC.Common.Droits.FunctionManagerHelper.GetFunctionRightType(fonctionnalite);
                if (rightType.Value != RightType.NotAccessible)
                {
                    impressionNonAutorise = true;
                }
            }

            if (impressionNonAutorise)
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                return;
            }
            LancerImpression();
        }
        else
        {
            LancerImpression();
        }
    }

    public void ImprimerExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        Imprimer();
    }

    /// <summary>
    /// Debut du lancement de l'impression (déclencheur commande ImprimerCommand, ou boutton standard imprimer)
    /// </summary>
    public void Imprimer()
    {
        // A visible valuation line with a visible gauge means a recomputation is still running, so
        // printing is refused. The Finished handler hides the line before calling Imprimer again,
        // so that second call passes this check.
        if (LigneValorisationStockRightType != RightType.NotVisible && JaugeValorisationStockVisibility == System.Windows.Visibility.Visible)
        {
            DialogBox.Warning(ObtenirRessource("MsgValorisationDejaEnCours"), MessageBoxButton.OK);
            return;
        }
        // Only valued editions can ask the valuation service for a date. A non-null date means
        // prices must be recomputed first, and printing continues after that work ends.
        DateTime? date = DonnerDateValorisationNecessaire();
        if (date != null)
        {
            DemarrerValorisation(date.Value);
        }
        else
        {
            ImprimerSanvValorisation();
        }
    }

    #endregion // Imprimer Command

    #region OuvrirParamEditions Command

    public static RoutedCommand OuvrirParamEditionsCommand;

    private void OuvrirParamEditionsCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = true;
    }

    /// <summary>
    /// Opens the stock parameter form from the edition screen. A non-null result replaces the
    /// in-memory ParamEditionSimpl and its id, then is copied into the print options.
    /// </summary>
    public void OuvrirParamEditions(object sender, ExecutedRoutedEventArgs e)
    {
        ParamEditionSimpl paramEditions = SaisieParamStockFormProxy.Instance.OuvrirDepuisEditions();
        if (paramEditions != null)
        {
            ParamStock.ParamEditionSimpl = paramEditions;
            ParamStock.ParamEditionSimplId = paramEditions.Id;
            TransfererParamEditionVersOptions(ParamStock.ParamEditionSimpl);
        }
    }

    #endregion // OuvrirParamEditions Command

    /// <summary>
    /// Keys of the products picked by the user. The SetDefaultValues handler resets it to an empty
    /// list, and an empty list leaves the product filter empty at print time.
    /// </summary>
    public IList<EntityKey> ProduitsKey
    {
        get { return GetValue(ProduitsKeyProperty); }
        set { SetValue(ProduitsKeyProperty, value); }
    }
    public static readonly EntityListPrimitiveProperty<ImpressionSimplifieeStockUI, ImpressionSimplifieeStockModule, EntityKey> ProduitsKeyProperty;

    /// <summary>
    /// Checks the input, then builds the header and row caches, prints the chosen form and empties
    /// the caches. The first two checks show a warning and set erreur; later checks return directly
    /// after their warning.
    /// </summary>
    public void LancerImpression()
    {
        bool erreur = false;

        // CompareTo > 0 means the start date is after the end date. Equal dates are accepted, as
        // is an open range where either date is null.
        if (ImpressionFiltres.DateDebut != null && ImpressionFiltres.DateFin != null && ImpressionFiltres.DateDebut.Value.CompareTo(ImpressionFiltres.DateFin.Value) > 0)
        {
            DialogBox.Warning(ObtenirRessource("DateIncoherente"));
            erreur = true;
        }

        // Lot detail is refused for the valued journal. The null check on DetailLotsEtatMvtStock
        // comes first so that .Value is only read when a value exists.
        if (ImpressionOptions.DetailLotsEtatMvtStock != null && !erreur && TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise && ImpressionOptions.DetailLotsEtatMvtStock.Value)
        {
            DialogBox.Warning(ObtenirRessource("JournalValoriseLotInterdit"));
            erreur = true;
        }

        if (!erreur)
        {
            // At least one sort criterion or the article detail is needed, except for
            // EtatDesSorties, which prints without either.
            if (Tri1 == null && Tri2 == null && Tri3 == null && ImpressionOptions.DetailArticle == false && TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties)
            {
                DialogBox.Warning(ObtenirRessource("AucunCritereTri"));
                return;
            }

            // For viticole articles in non-journal editions, Conditionnement must be one of the
            // criteria whenever the service reports true. When the call succeeds, the user gets a
            // warning; when it fails, its errors are thrown instead.
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole &&
                TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole &&
                TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise &&
                TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock &&
                Tri1 != StockCst.ImpressionStockTriNotionEnum.Conditionnement &&
                Tri2 != StockCst.ImpressionStockTriNotionEnum.Conditionnement &&
                Tri3 != StockCst.ImpressionStockTriNotionEnum.Conditionnement)
            {
                BusinessResult line1ErrorResult;
                bool existeFamVASaufVrac = ServiceProviderHelper<IStockService>.Instance.ExisterStockFamVASauf_Vrac(out line1ErrorResult);
                if (existeFamVASaufVrac)
                {
                    if (line1ErrorResult.IsSuccess)
                    {
                        DialogBox.Warning(ObtenirRessource("CritereTriConditionnement"));
                        return;
                    }
                    else
                    {
                        ThrowBusinessResult(line1ErrorResult);
                        return;
                    }
                }
            }

            // The lot-detail flag of the other tab is cleared so that only the current tab's lot
            // choice reaches the header. Tab 0 clears the journal flag, the other tab clears the
            // state flag. BeginEdit comes first so the entity accepts the change.
            if (IndexOngletSelectionne == 0)
            {
                if (ImpressionOptions.DetailLotsEtatMvtStock != null && ImpressionOptions.DetailLotsEtatMvtStock.Value)
                {
                    if (!ImpressionOptions.IsEditing)
                    {
                        ImpressionOptions.BeginEdit();
                    }
                    ImpressionOptions.DetailLotsEtatMvtStock = false;
                }
            }
            else
            {
                if (ImpressionOptions.DetailLotsEtatStock != null && ImpressionOptions.DetailLotsEtatStock.Value)
                {
                    if (!ImpressionOptions.IsEditing)
                    {
                        ImpressionOptions.BeginEdit();
                    }
                    ImpressionOptions.DetailLotsEtatStock = false;
                }
            }

            // The header must be built before the rows, because it refills
            // _impressionTrisPourLaDAL, the sort list the row loader sends to the service.
            ChargerCacheImpressionStockChampUnique();

            BusinessResult gestionErreurs = new BusinessResult();

            ChargerCacheImpressionStockIterationARTICLE(gestionErreurs);

            // Row loading reports its errors through gestionErreurs. Nothing is printed unless it
            // succeeded, and on failure the errors are thrown.
            if (gestionErreurs.IsSuccess)
            {
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDeStock ||
                    TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock ||
                    TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise ||
                    TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot ||
                    TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatComptableStock ||
                    TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties ||
                    TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock ||
                    TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
                {
                    // Picks the form code, writes the title, period and edition date into the
                    // cached header, and sends the code to the report proxy.
                    string nomCodeForme = RechercheCodeFormeEtDefinitionTitreFormeAImprimer();
                    ReportGInteropServiceProxy.Instance.ImprimerStockSimple(nomCodeForme);
                    if (this.IFermetureFenetreEnModale != null)
                    {
                        this.IFermetureFenetreEnModale.FermerFenetreOk(null);
                    }
                }
                else
                {
                    DialogBox.Warning(ObtenirRessource("EditionNonDispo"));
                }
            }
            else
            {
                ThrowBusinessResult(gestionErreurs);
            }

            // Both caches are emptied after the print attempt, so the next print starts from empty
            // caches.
            ImpressionStockChampUniqueCache.Clear();
            ImpressionStockIterationARTICLECache.Clear();
        }
    }

    /// <summary>
    /// Message resolved once, when the module is built. The row loader uses it to replace the text
    /// of a database timeout violation.
    /// </summary>
    private string _msgTimeOut = ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.ImpressionStock.TropDeDonneesAImprimer");

    /// <summary>
    /// Characteristic labels; ChargerCaracteristiques replaces this default instance.
    /// DefinirFilterLookupTri reads EstVisible on Carac1 to Carac9.
    /// </summary>
    private Lanlavik.GC.GestionCom.Produits.CaracteristiquesLibellePdt _lstLib = new CaracteristiquesLibellePdt();
    /// <summary>
    /// Code composition elements, replaced by ChargerCaracteristiques.
    /// </summary>
    private List<CompoCodeElement> _lstCompoCodeElement = new List<CompoCodeElement>();

    /// <summary>
    /// Builds the one header record the report reads: column title, dates, companies, sort and
    /// detail criteria, a group of flags and a comment. It also rebuilds _impressionTrisPourLaDAL
    /// and sets ImpressionOptions.ChampADetailler, which is why the options are put into edit mode
    /// first.
    /// </summary>
    private void ChargerCacheImpressionStockChampUnique()
    {
        if (!ImpressionOptions.IsEditing)
        {
            ImpressionOptions.BeginEdit();
        }
        ImpressionStockChampUnique impressionStockChampUnique = new ImpressionStockChampUnique();

        // The volume column title depends on both the unit and the edition. For example, Hl with
        // ValorisationStock uses Edition_VolumeHL, and Hl with any edition other than ValeurStock
        // or ValorisationStock uses Edition_VolumeDispoHL. Any other unit uses Edition_Total.
        switch (ImpressionOptions.VolAExprimer)
        {
            case StockCst.VolAExprimerEnum.Hl:
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_TotalHL");
                else if(TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeHL");
                else
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeDispoHL");
                break;
            case StockCst.VolAExprimerEnum.Equ75cl:
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_Total Equ75");
                else if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeEqu75");
                else
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeDispoEqu75");
                break;
            case StockCst.VolAExprimerEnum.Quantite:
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_TotalQuantite");
                else if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeQuantite");
                else
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeDispoQuantite");
                break;
            case StockCst.VolAExprimerEnum.Pmn:
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValeurStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_TotalVAP");
                else if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeVAP");
                else
                    impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_VolumeDispoVAP");
                break;
            default:
                impressionStockChampUnique.ZZTITRECOLONNEVOLENUNITECHOISIE = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_Total");
                break;
        }

        // The sort list object is created on the first print and cleared on each later one, so its
        // criteria never carry over between prints.
        if (_impressionTrisPourLaDAL == null)
        {
            _impressionTrisPourLaDAL = new ImpressionStockCritereTri();
            _impressionTrisPourLaDAL.lstTris = new List<StockCst.ImpressionStockTriNotionEnum>();
        }
        _impressionTrisPourLaDAL.lstTris.Clear();
        
        if (ImpressionFiltres.DateDebut != null)
        {
            impressionStockChampUnique.ZZDATEDEBUT = ImpressionFiltres.DateDebut;
        }

        if (ImpressionFiltres.DateFin != null)
        {
            impressionStockChampUnique.ZZDATEFIN = ImpressionFiltres.DateFin;
        }

        // The multi-company flag is always CODE_NON here, whatever the company selection.
        impressionStockChampUnique.ZZMULTISOCIE = CommonCst.CODE_NON;

        string codesSocietes = "";
        string raisonsSociales = "";

        BusinessResult gestionErreurs;
        BusinessResult lineErrorResult;
        // The visible companies are always fetched, but they are used only when the filter names
        // no company.
        IEnumerable<EntrepriseFacturante> societes = InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerListeVisible(out gestionErreurs);
        ThrowBusinessResult(gestionErreurs);
        // Codes and company names are joined with " / ", and a separator is added before each
        // entry once the text is not empty. Companies with codes 01 and 02 give "01 / 02". A
        // failed lookup appends nothing, and its result goes to ThrowBusinessResult.
        if (ImpressionFiltres.Societes != null && ImpressionFiltres.Societes.Any())
        {
            foreach (Guid id in ImpressionFiltres.Societes)
            {
                if (!String.IsNullOrEmpty(codesSocietes)) { codesSocietes += " / "; }
                if (!String.IsNullOrEmpty(raisonsSociales)) { raisonsSociales += " / "; }

                BusinessResult<EntrepriseFacturante> result = InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(id);
                if (result.IsSuccess && result.Value != null)
                {
                    codesSocietes += result.Value.Dossier.Code;
                    raisonsSociales += EntrepriseFacturanteRules.DonnerRaisonSociale(result.Value);
                }
                ThrowBusinessResult(result);
            }
        }
        else
        {
            foreach (EntrepriseFacturante it in societes)
            {
                if (!String.IsNullOrEmpty(codesSocietes)) { codesSocietes += " / "; }
                if (!String.IsNullOrEmpty(raisonsSociales)) { raisonsSociales += " / "; }

                codesSocietes += it.Dossier.Code;
                raisonsSociales += EntrepriseFacturanteRules.DonnerRaisonSociale(it);
            }
        }

        impressionStockChampUnique.ZZCODESOCIETE = codesSocietes;
        impressionStockChampUnique.ZZLIB_SOCIETE = raisonsSociales;

        // Journals ignore Tri1–Tri3 and use fixed criteria. Viticole articles with vintages get
        // FamilleVA, Millesime, Produit and Conditionnement in TRI1 to TRI4. Without vintages they
        // get FamilleVA, Produit and Conditionnement. Other articles get FamilleArticle and
        // Produit.
        if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock || TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise)
        {
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
                {
                    if (GestionMillesimes)
                    {
                        impressionStockChampUnique.ZZCRITERETRI1 = StockCst.ImpressionStockTriNotionEnum.FamilleVA;
                        impressionStockChampUnique.ZZCRITERETRI2 = StockCst.ImpressionStockTriNotionEnum.Millesime;
                        impressionStockChampUnique.ZZCRITERETRI3 = StockCst.ImpressionStockTriNotionEnum.Produit;
                        impressionStockChampUnique.ZZCRITERETRI4 = StockCst.ImpressionStockTriNotionEnum.Conditionnement;
                    }
                    else
                    {
                        impressionStockChampUnique.ZZCRITERETRI1 = StockCst.ImpressionStockTriNotionEnum.FamilleVA;
                        impressionStockChampUnique.ZZCRITERETRI2 = StockCst.ImpressionStockTriNotionEnum.Produit;
                        impressionStockChampUnique.ZZCRITERETRI3 = StockCst.ImpressionStockTriNotionEnum.Conditionnement;
                    }
                }
                else
                {
                    impressionStockChampUnique.ZZCRITERETRI1 = StockCst.ImpressionStockTriNotionEnum.FamilleArticle;
                    impressionStockChampUnique.ZZCRITERETRI2 = StockCst.ImpressionStockTriNotionEnum.Produit;
                    impressionStockChampUnique.ZZCRITERETRI3 = null;
                    // For other articles in viticole software, the detail field is set to Produit
                    // here; the line after this branch sets the same value for every journal.
                    ImpressionOptions.ChampADetailler = StockCst.ImpressionStockTriNotionEnum.Produit;
                }
            }
            else
            {
                impressionStockChampUnique.ZZCRITERETRI1 = StockCst.ImpressionStockTriNotionEnum.FamilleArticle;
                impressionStockChampUnique.ZZCRITERETRI2 = StockCst.ImpressionStockTriNotionEnum.Produit;
                impressionStockChampUnique.ZZCRITERETRI3 = null;
            }
            impressionStockChampUnique.ZZLIBCHAMPDETAIL = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Edition_LibChampDate");
            // Lot detail reaches the header only for JournalMvtStock with the journal lot flag on.
            // The valued journal always gets CODE_NON, which matches the check in
            // LancerImpression.
            if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock && ImpressionOptions.DetailLotsEtatMvtStock.Value)
            {
                impressionStockChampUnique.ZZDETAILLOT = CommonCst.CODE_OUI;
            }
            else
            {
                impressionStockChampUnique.ZZDETAILLOT = CommonCst.CODE_NON;
            }
            // TRI1 and TRI2 are always set in this branch, so .Value is read without a check. Only
            // TRI1 to TRI3 go to the data service; ZZCRITERETRI4 is never added here.
            _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI1.Value);
            _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI2.Value);
            if (impressionStockChampUnique.ZZCRITERETRI3 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI3.Value);
            }
            ImpressionOptions.ChampADetailler = StockCst.ImpressionStockTriNotionEnum.Produit;
        }
        else
        {
            // Closes gaps between the user's slots while keeping their order. For example, Tri1
            // null, Tri2 Millesime and Tri3 Conditionnement give ZZCRITERETRI1 Millesime,
            // ZZCRITERETRI2 Conditionnement and ZZCRITERETRI3 null.
            if (Tri1 != null)
            {
                impressionStockChampUnique.ZZCRITERETRI1 = Tri1;
                if (Tri2 != null)
                {
                    impressionStockChampUnique.ZZCRITERETRI2 = Tri2;
                    if (Tri3 != null)
                    {
                        impressionStockChampUnique.ZZCRITERETRI3 = Tri3;
                    }
                    else
                    {
                        impressionStockChampUnique.ZZCRITERETRI3 = null;
                    }
                }
                else if(Tri3 != null)
                {
                    impressionStockChampUnique.ZZCRITERETRI2 = Tri3;
                    impressionStockChampUnique.ZZCRITERETRI3 = null;
                }
            }
            else if (Tri2 != null)
            {
                impressionStockChampUnique.ZZCRITERETRI1 = Tri2;
                if (Tri3 != null)
                {
                    impressionStockChampUnique.ZZCRITERETRI2 = Tri3;
                    impressionStockChampUnique.ZZCRITERETRI3 = null;
                }
                else
                {
                    impressionStockChampUnique.ZZCRITERETRI2 = null;
                    impressionStockChampUnique.ZZCRITERETRI3 = null;
                }
            }
            else if (Tri3 != null)
            {
                impressionStockChampUnique.ZZCRITERETRI1 = Tri3;
                impressionStockChampUnique.ZZCRITERETRI2 = null;
                impressionStockChampUnique.ZZCRITERETRI3 = null;
            }

            // The service sort list is built here, before the detail field is taken out of the
            // criteria below, so it keeps every criterion the user chose.
            if(impressionStockChampUnique.ZZCRITERETRI1 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI1.Value);
            }
            if(impressionStockChampUnique.ZZCRITERETRI2 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI2.Value);
            }
            if (impressionStockChampUnique.ZZCRITERETRI3 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI3.Value);
            }

            // DetailArticle is read through .Value, so by this point it must hold a value;
            // DetailArticleAccessible and TransfererParamEditionVersOptions set it.
            if (ImpressionOptions.DetailArticle.Value)
            {
                impressionStockChampUnique.ZZDETAILARTICLE = CommonCst.CODE_OUI;
            }
            else
            {
                impressionStockChampUnique.ZZDETAILARTICLE = CommonCst.CODE_NON;
            }
            
            // Either lot flag turns lot detail on. LancerImpression has already cleared the flag
            // of the tab not in use.
            if (ImpressionOptions.DetailLotsEtatStock.Value || ImpressionOptions.DetailLotsEtatMvtStock.Value)
            {
                impressionStockChampUnique.ZZDETAILLOT = CommonCst.CODE_OUI;
            }
            else
            {
                impressionStockChampUnique.ZZDETAILLOT = CommonCst.CODE_NON;
            }
            impressionStockChampUnique.ZZUNITEVOLUME = ImpressionOptions.VolAExprimer;

            if (TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot &&
			    (TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock ||
			    TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise))
            {
                // Outside EtatStockParDepot with article detail on, each product is printed as the
                // detail line, labelled with the TriArticle resource, and the criteria stay as
                // they are.
                if (ImpressionOptions.DetailArticle.Value)
            	{
                    impressionStockChampUnique.ZZChampAAfficherEnLigneDetail = StockCst.ImpressionStockTriNotionEnum.Produit;
				    ImpressionOptions.ChampADetailler = StockCst.ImpressionStockTriNotionEnum.Produit;
                    impressionStockChampUnique.ZZLIBCHAMPDETAIL = RechercheLibelleCritere(StockCst.ImpressionStockTriNotionEnum.Produit);

            	}
            	else
            	{
            	    // Without article detail, the last filled criterion becomes the detail line
            	    // and is removed from the criteria. FamilleVA, Millesime and Conditionnement
            	    // give the criteria FamilleVA and Millesime with Conditionnement as detail,
            	    // while the service sort list still holds all three.
            	    if(impressionStockChampUnique.ZZCRITERETRI3 != null)
            	    {
                        impressionStockChampUnique.ZZChampAAfficherEnLigneDetail = impressionStockChampUnique.ZZCRITERETRI3;
                        ImpressionOptions.ChampADetailler = impressionStockChampUnique.ZZCRITERETRI3;
                        impressionStockChampUnique.ZZLIBCHAMPDETAIL = RechercheLibelleCritere(impressionStockChampUnique.ZZCRITERETRI3);
                        impressionStockChampUnique.ZZCRITERETRI3 = null;
            	    }
            	    else if(impressionStockChampUnique.ZZCRITERETRI2 != null)
            	    {
                        impressionStockChampUnique.ZZChampAAfficherEnLigneDetail = impressionStockChampUnique.ZZCRITERETRI2;
                        ImpressionOptions.ChampADetailler = impressionStockChampUnique.ZZCRITERETRI2;
                        impressionStockChampUnique.ZZLIBCHAMPDETAIL = RechercheLibelleCritere(impressionStockChampUnique.ZZCRITERETRI2);
                        impressionStockChampUnique.ZZCRITERETRI2 = null;
            	    }
            	    else if(impressionStockChampUnique.ZZCRITERETRI1 != null)
            	    {
            	        impressionStockChampUnique.ZZChampAAfficherEnLigneDetail = impressionStockChampUnique.ZZCRITERETRI1;
                        ImpressionOptions.ChampADetailler = impressionStockChampUnique.ZZCRITERETRI1;
                        impressionStockChampUnique.ZZLIBCHAMPDETAIL = RechercheLibelleCritere(impressionStockChampUnique.ZZCRITERETRI1);
                        impressionStockChampUnique.ZZCRITERETRI1 = null;
            	    }
            	}
            }
            else
            {
                // Reached for EtatStockParDepot. The detail label is the Code resource and no
                // field is marked for detail.
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot)
                {
                    impressionStockChampUnique.ZZLIBCHAMPDETAIL = ApplicationResources.Instance.GetString(ObtenirRessource("Code"));
                }
                ImpressionOptions.ChampADetailler = null;
            }
        }
        // The cuvee and vintage flags copy the two booleans fixed in the constructor.
        if (GestionCuvees)
        {
            impressionStockChampUnique.ZZGESTIONCUVEE = CommonCst.CODE_OUI;
        }
        else
        {
            impressionStockChampUnique.ZZGESTIONCUVEE = CommonCst.CODE_NON;
        }

        if (GestionMillesimes)
        {
            impressionStockChampUnique.ZZGESTIONMILLESIME = CommonCst.CODE_OUI;
        }
        else
        {
            impressionStockChampUnique.ZZGESTIONMILLESIME = CommonCst.CODE_NON;
        }

        // Both module flags are always CODE_OUI in this header.
        impressionStockChampUnique.ZZPOSSEDEMODULEACHATACTIF = CommonCst.CODE_OUI;
        impressionStockChampUnique.ZZPOSSEDEMODULEBCReserPrimActif = CommonCst.CODE_OUI;

        impressionStockChampUnique.ZZTYPEARTICLE = TypeArticle;

        // The ENVOLCONVERTI flags for viticole articles depend on where Conditionnement sits. In
        // criterion 3, flags 1 and 2 are true and flag 3 is false. In criterion 2 or 1, only flag
        // 1 is true. Absent, all three are true.
        if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
        {
            if (impressionStockChampUnique.ZZCRITERETRI3 != null && impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Conditionnement)
            {
                impressionStockChampUnique.ZZCRITERE3_ENVOLCONVERTI = false;
                impressionStockChampUnique.ZZCRITERE2_ENVOLCONVERTI = true;
                impressionStockChampUnique.ZZCRITERE1_ENVOLCONVERTI = true;
            }
            else if (impressionStockChampUnique.ZZCRITERETRI2 != null && impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Conditionnement || impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Conditionnement)
            {
                impressionStockChampUnique.ZZCRITERE3_ENVOLCONVERTI = false;
                impressionStockChampUnique.ZZCRITERE2_ENVOLCONVERTI = false;
                impressionStockChampUnique.ZZCRITERE1_ENVOLCONVERTI = true;
            }
            else
            {
                impressionStockChampUnique.ZZCRITERE3_ENVOLCONVERTI = true;
                impressionStockChampUnique.ZZCRITERE2_ENVOLCONVERTI = true;
                impressionStockChampUnique.ZZCRITERE1_ENVOLCONVERTI = true;
            }


            // The detail flag is false for EtatStockParDepot. It is also false when the detail
            // line is Produit or Conditionnement, or when any criterion is Conditionnement.
            // Otherwise it is true.
            if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot)
            {
                impressionStockChampUnique.ZZDETAIL_ENVOLCONVERTI = false;
            }
            else
            {
                if (impressionStockChampUnique.ZZCRITERETRI1 == null && impressionStockChampUnique.ZZCRITERETRI2 == null && impressionStockChampUnique.ZZCRITERETRI3 == null &&
                            (impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Conditionnement || impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Produit))
                {
                    impressionStockChampUnique.ZZDETAIL_ENVOLCONVERTI = false;
                }
                else
                {
                    if (impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Conditionnement ||
                        impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Conditionnement ||
                        impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Conditionnement ||
                        impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Conditionnement ||
                        impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Produit)
                    {
                        impressionStockChampUnique.ZZDETAIL_ENVOLCONVERTI = false;
                    }
                    else
                    {
                        impressionStockChampUnique.ZZDETAIL_ENVOLCONVERTI = true;
                    }
                }
            }

        }
        else
        {
            // Other articles set all four ENVOLCONVERTI flags to false.
            impressionStockChampUnique.ZZCRITERE1_ENVOLCONVERTI = false;
            impressionStockChampUnique.ZZCRITERE2_ENVOLCONVERTI = false;
            impressionStockChampUnique.ZZCRITERE3_ENVOLCONVERTI = false;
            impressionStockChampUnique.ZZDETAIL_ENVOLCONVERTI = false;
        }

        // The CAR flags start false, and each becomes true only when its criterion, or the detail
        // field, is one of Carac1 to Carac9.
        impressionStockChampUnique.ZZCRITERETRI1CAR = false;
        impressionStockChampUnique.ZZCRITERETRI2CAR = false;
        impressionStockChampUnique.ZZCRITERETRI3CAR = false;
        impressionStockChampUnique.ZZDETAILCAR = false;

        if (impressionStockChampUnique.ZZCRITERETRI1 != null)
        {
            if (impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac1 || impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac2 ||
                impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac3 || impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac4 ||
                impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac5 || impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac6 ||
                impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac7 || impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac8 ||
                impressionStockChampUnique.ZZCRITERETRI1 == StockCst.ImpressionStockTriNotionEnum.Carac9)
            {
                impressionStockChampUnique.ZZCRITERETRI1CAR = true;
            }
        }

        if (impressionStockChampUnique.ZZCRITERETRI2 != null)
        {
            if (impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac1 || impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac2 ||
                impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac3 || impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac4 ||
                impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac5 || impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac6 ||
                impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac7 || impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac8 ||
                impressionStockChampUnique.ZZCRITERETRI2 == StockCst.ImpressionStockTriNotionEnum.Carac9)
            {
                impressionStockChampUnique.ZZCRITERETRI2CAR = true;
            }
        }

        if (impressionStockChampUnique.ZZCRITERETRI3 != null)
        {
            if (impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac1 || impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac2 ||
                impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac3 || impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac4 ||
                impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac5 || impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac6 ||
                impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac7 || impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac8 ||
                impressionStockChampUnique.ZZCRITERETRI3 == StockCst.ImpressionStockTriNotionEnum.Carac9)
            {
                impressionStockChampUnique.ZZCRITERETRI3CAR = true;
            }
        }

        if (impressionStockChampUnique.ZZChampAAfficherEnLigneDetail != null)
        {
            if (impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac1 || impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac2 ||
                impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac3 || impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac4 ||
                impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac5 || impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac6 ||
                impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac7 || impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac8 ||
                impressionStockChampUnique.ZZChampAAfficherEnLigneDetail == StockCst.ImpressionStockTriNotionEnum.Carac9)
            {
                impressionStockChampUnique.ZZDETAILCAR = true;
            }
        }

        // For EtatDesSorties, physical capsule stock on affixing takes precedence over delivery
        // and sale. When neither parameter is set, both capsule flags keep their defaults.
        if(TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties)
        {
            if(ParamStock.CapsStockPhyAppo)
            {
                impressionStockChampUnique.ZZAPPOSITION_CAPSULE = true;
                impressionStockChampUnique.ZZCOMMERCIALISATION_CAPSULE = false;
            }
            else if(ParamStock.CapsStockPhyLivVte)
            {
                impressionStockChampUnique.ZZAPPOSITION_CAPSULE = false;
                impressionStockChampUnique.ZZCOMMERCIALISATION_CAPSULE = true;
            }
        }

        // A depot break moves every criterion down one place and puts Depot first. For example,
        // FamilleVA and Millesime become Depot, FamilleVA, Millesime. The ENVOLCONVERTI and CAR
        // flags move with their criteria, Depot's conversion flag is true and its CAR flag false.
        // The journals, EtatStockParDepot and ValeurStock never get this break.
        if (ImpressionOptions.RuptureDepotSimplifie.Value && TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot && TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock &&
            TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise && TypeEditionSimplifiee != StockCst.TypeEditionSimplifieeStockEnum.ValeurStock)
        {
            impressionStockChampUnique.ZZCRITERETRI4 = impressionStockChampUnique.ZZCRITERETRI3;
            impressionStockChampUnique.ZZCRITERE4_ENVOLCONVERTI = impressionStockChampUnique.ZZCRITERE3_ENVOLCONVERTI;
            impressionStockChampUnique.ZZCRITERETRI4CAR = impressionStockChampUnique.ZZCRITERETRI3CAR;

            impressionStockChampUnique.ZZCRITERETRI3 = impressionStockChampUnique.ZZCRITERETRI2;
            impressionStockChampUnique.ZZCRITERE3_ENVOLCONVERTI = impressionStockChampUnique.ZZCRITERE2_ENVOLCONVERTI;
            impressionStockChampUnique.ZZCRITERETRI3CAR = impressionStockChampUnique.ZZCRITERETRI2CAR;

            impressionStockChampUnique.ZZCRITERETRI2 = impressionStockChampUnique.ZZCRITERETRI1;
            impressionStockChampUnique.ZZCRITERE2_ENVOLCONVERTI = impressionStockChampUnique.ZZCRITERE1_ENVOLCONVERTI;
            impressionStockChampUnique.ZZCRITERETRI2CAR = impressionStockChampUnique.ZZCRITERETRI1CAR;

            impressionStockChampUnique.ZZCRITERETRI1 = StockCst.ImpressionStockTriNotionEnum.Depot;
            impressionStockChampUnique.ZZCRITERE1_ENVOLCONVERTI = true;
            impressionStockChampUnique.ZZCRITERETRI1CAR = false;

            // The service sort list is rebuilt in the new order. When article detail is off, the
            // detail field is appended as the last key.
            _impressionTrisPourLaDAL.lstTris.Clear();
            if (impressionStockChampUnique.ZZCRITERETRI1 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI1.Value);
            }
            if (impressionStockChampUnique.ZZCRITERETRI2 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI2.Value);
            }
            if (impressionStockChampUnique.ZZCRITERETRI3 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI3.Value);
            }
            if (impressionStockChampUnique.ZZCRITERETRI4 != null)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZCRITERETRI4.Value);
            }

            if (!ImpressionOptions.DetailArticle.Value)
            {
                _impressionTrisPourLaDAL.lstTris.Add(impressionStockChampUnique.ZZChampAAfficherEnLigneDetail.Value);
            }
        }

        // Comment lines shown on the report. Each part is a separate line, and the whole is stored
        // only when something was written.
        StringBuilder strComment = new StringBuilder();

        // The valuation mode in the title comes from the saved parameters' ChoixValorisation, not
        // from ImpressionOptions.Valorisation. An unknown mode leaves only the
        // ImprimerModeValorisation prefix.
        if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
        {
            string titreEditionJournal = ApplicationResources.Instance.GetString(ObtenirRessource("ImprimerModeValorisation"));

            switch(_paramStock.ParamEditionSimpl.ChoixValorisation)
            {
                case StockCst.ValorisationEnum.Pmpa:
                    titreEditionJournal += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ChoixValorisationPmpa");
                    break;
                case StockCst.ValorisationEnum.MvtStock:
                    titreEditionJournal += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ChoixValorisationPrixRevientMvt");
                    break;
                case StockCst.ValorisationEnum.ValeurStock:
                    titreEditionJournal += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ChoixValorisationPrixRevient");
                    break;
                default:
                    break;
            }
            
            strComment.AppendLine(titreEditionJournal);
        }
        
        // Lists each selected company as code, space and name, joined with " - ". Errors merge
        // into the shared result; once one lookup fails, IsSuccess stays false and the later
        // companies are not appended.
        if(ImpressionFiltres.Societes != null && ImpressionFiltres.Societes.Count > 0)
        {
            string strSelectionSoc = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.ImprimerSelectionSociete") + " ";
            EntrepriseFacturante entSoc;
            string prefix = "";
            foreach (var entreprise in ImpressionFiltres.Societes)
            {
                entSoc = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(entreprise, out lineErrorResult);
                gestionErreurs.Merge(lineErrorResult);
                if (gestionErreurs.IsSuccess && entSoc != null)
                {
                    strSelectionSoc += prefix + entSoc.Dossier.Code + " " + EntrepriseFacturanteRules.DonnerRaisonSociale(entSoc);
                    prefix = " - ";
                }
            }

            if (!String.IsNullOrEmpty(strSelectionSoc))
            {
                strComment.AppendLine(strSelectionSoc);
            }
        }

        // Depots follow the same pattern and share the same error result, so a failed company
        // lookup above also stops depots from being listed.
        if(ImpressionFiltres.Depots != null && ImpressionFiltres.Depots.Count > 0)
        {
            string strSelectionDep = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.ImprimerSelectionDepot") + " ";

            Depot depot;
            string prefix = "";
            foreach (Guid id in ImpressionFiltres.Depots)
            {
                depot = InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerElement(id, out lineErrorResult);
                gestionErreurs.Merge(lineErrorResult);
                if (gestionErreurs.IsSuccess && depot != null)
                {
                    strSelectionDep += prefix + depot.Code + (ImpressionFiltres.Depots.Count <= 5 ? " " + depot.Nom : ""); // Si > 5, on n'affiche que le code (largeur limitée dans l'état)
                    prefix = " - ";
                }
            }

            if (!String.IsNullOrEmpty(strSelectionDep))
            {
                strComment.AppendLine(strSelectionDep);
            }
        }

        // A line holding one space is appended after the last line before the text is stored in
        // ZZCOMMENTAIRE. When nothing was written, the comment stays unset.
        if (strComment.Length > 0)
        {
            strComment.AppendLine(" ");
            impressionStockChampUnique.ZZCOMMENTAIRE = strComment.ToString();
        }

        // Adds the finished header to the cache. The form-code step then reads it back as the
        // first cached value.
        ImpressionStockChampUniqueCache.Add(impressionStockChampUnique);
    }


    /// <summary>
    /// Loads the article rows for the print through the stock service, adjusts them, and adds them
    /// to the row cache. Errors go into the caller's gestionErreurs instead of being thrown.
    /// </summary>
    private void ChargerCacheImpressionStockIterationARTICLE(BusinessResult gestionErreurs)
    {
		// Outside viticole software the article type is forced to AutreArticle. Reloading is
		// turned off around the assignment so the Changed handler does not reset Tri1–Tri3, which
		// the header has just used.
		if (!InfosAppliUIContext.DefaultContext.EstLogicielViticole)
		{
            _chargerFiltres = false;
            TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle;
            _chargerFiltres = true;
		}

	    // The product filter is rebuilt from ProduitsKey on every print. Each key's "Id" is cast
	    // to Guid, and with no keys the list stays empty.
	    ImpressionFiltres.Produits.Clear();

	    if (ProduitsKey.Count > 0)
	    {
			if (!ImpressionFiltres.IsEditing)
			{
				ImpressionFiltres.BeginEdit();
			}
		    foreach (EntityKey key in this.ProduitsKey)
		    {
			    Guid idProduit = (Guid)key["Id"];
                ImpressionFiltres.Produits.Add(idProduit);
		    }
	    }

		// Rows are only requested while no error has been recorded. The wait status is turned off
		// in finally, so it ends even when the service call throws.
		if (gestionErreurs.IsSuccess)
        {
			//Démarrage de l'attente
			Wait.EnableWaitStatus();
			List<ImpressionStockIterationARTICLE> lstStockARTICLEImprimer;
			try
			{
                BusinessResult lineErrorResult;
                // Sends the edition type, article type, the filters and options being edited, and
                // the sort list built by the header step.
                lstStockARTICLEImprimer = ServiceProviderHelper<IStockService>.Instance.ChargerDonneesAImprimerPourEditionStock(this.TypeEditionSimplifiee, this.TypeArticle, this.ImpressionFiltres.UpdatingEntity, this.ImpressionOptions.UpdatingEntity, _impressionTrisPourLaDAL, out lineErrorResult);
                if (!lineErrorResult.IsSuccess)
				{
					gestionErreurs.Merge(lineErrorResult);
				}
			}
			finally
			{
				//Arrêt de l'attente
				Wait.DisableWaitStatus();
			}
            // On success, ValorisationStock drops rows whose final stock is 0 unless the saved
            // parameters ask to show them. The rows are then added to the cache.
            if (gestionErreurs.IsSuccess)
            {
				//Tests si tout OK en retour du service, sinon affichage des messages par la suite
                if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock)
                    if (!_paramStock.ParamEditionSimpl.AfficherArtStockFinZero)
                            lstStockARTICLEImprimer.RemoveAll(delegate(ImpressionStockIterationARTICLE it) { return it.StockFin == 0; });

                // For valued editions not using Pmpa, prices are filled in. ValeurStock replaces
                // every row's price, while other modes fill only rows with no price. A row with
                // the same ProduitId as the row just before takes that row's price, so in MvtStock
                // mode a priced row followed by an unpriced row of the same product passes its
                // price on without a new lookup.
                if (EstEditionValorise && ImpressionOptions.Valorisation != StockCst.ValorisationEnum.Pmpa)
                {
                    ImpressionStockIterationARTICLE oldLine = null;
                    foreach (var line in lstStockARTICLEImprimer)
                    {
                        if (ImpressionOptions.Valorisation == StockCst.ValorisationEnum.ValeurStock || line.PrixProduit == null)
                        {
                            if (oldLine != null && GuidHelper.IsEqual(line.ProduitId, oldLine.ProduitId))
                            {
                                line.PrixProduit = oldLine.PrixProduit;
                            }
                            else
                            {
                                line.PrixProduit = PrixRevientUIService.RecupererPrixRevient(line.ProduitId);
                            }
                        }
                        oldLine = line;
                    }
                }

                //itération à ajouter au cache
                ImpressionStockIterationARTICLECache.Add(lstStockARTICLEImprimer);
            }
            else
            {
                // Only the first timeout violation found has its message replaced with
                // _msgTimeOut; other violations keep their own text.
                foreach (BusinessViolation violation in gestionErreurs.AllViolations())
                {
                    if (violation.ErrorKind == BusinessErrorKinds.DatabaseRef.Timeout)
                    {
                        //Modification du message de la contrainte
                        violation.Message = _msgTimeOut;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Saves the three slots, nulls included, in order. This runs outside viticole software, or in
    /// it only for viticole articles, so criteria for other articles in viticole software are not
    /// saved.
    /// </summary>
    public void SauverCriteresTris()
    {
        if ((InfosAppliUIContext.DefaultContext.EstLogicielViticole && TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole) || 
            !InfosAppliUIContext.DefaultContext.EstLogicielViticole)
        {
            List<StockCst.ImpressionStockTriNotionEnum?> listeTrisUtilisateur = new List<StockCst.ImpressionStockTriNotionEnum?>();
            listeTrisUtilisateur.Add(Tri1);
            listeTrisUtilisateur.Add(Tri2);
            listeTrisUtilisateur.Add(Tri3);
            CheckBusinessResult(ServiceProviderHelper<IStockService>.Instance.SauverCriteresTrisEditSimplStock(listeTrisUtilisateur));
        }
    }

    /// <summary>
    /// Returns the form code for the edition and article type, and stores the title, period and
    /// edition date in the cached header. Combinations with no case, such as EtatDesSorties for
    /// viticole articles, leave both the code and the title empty.
    /// </summary>
    private string RechercheCodeFormeEtDefinitionTitreFormeAImprimer()
    {
        string nomCodeForme = "";
        string titreForme = "";
        string seriePalette = "";

        // The header placed in the cache by ChargerCacheImpressionStockChampUnique; the cache must
        // hold at least one value here.
        ImpressionStockChampUnique impressionStockChampUnique = ImpressionStockChampUniqueCache.Values.ElementAt(0);

        // The journals use a code that depends on the article type and the journal lot flag; the
        // valued journal has a single code for both article types.
        if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock || TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise)
        {
            if (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock)
            {
                if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
                {
                    if (ImpressionOptions.DetailLotsEtatMvtStock.Value)
                    {
                        nomCodeForme = "JSTOL";
                    }
                    else
                    {
                        nomCodeForme = "JSTOC";
                    }
                }
                else
                {
                    if (ImpressionOptions.DetailLotsEtatMvtStock.Value)
                    {
                        nomCodeForme = "JSTAL";
                    }
                    else
                    {
                        nomCodeForme = "JSTOA";
                    }
                }
                titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeJournalStock"));
            }
            else
            {
                nomCodeForme = "JSTOV";
                titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeJournalValStock"));
            }
        }
        else
        {
            // The state editions use separate codes for viticole and other articles, except
            // EtatStockParDepot, which uses the same code for both.
            if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
            {
                switch (TypeEditionSimplifiee)
                {
                    case StockCst.TypeEditionSimplifieeStockEnum.EtatDeStock:
                        nomCodeForme = "VADAT";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatStock"));
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot:
                        nomCodeForme = "VADPO";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatStockDepot"));
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.EtatComptableStock:
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatStockComptable"));
                        nomCodeForme = "VACPT";
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock:
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatValStock"));
                        nomCodeForme = "VAVAL";
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.ValeurStock:
                        nomCodeForme = "FISCA";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatFiscStock"));
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (TypeEditionSimplifiee)
                {
                    case StockCst.TypeEditionSimplifieeStockEnum.EtatDeStock:
                        nomCodeForme = "ARDAT";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatStock"));
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.EtatStockParDepot:
                        nomCodeForme = "VADPO";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatStockDepot"));
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.EtatComptableStock:
                        nomCodeForme = "ARCPT";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatStockComptable"));
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock:
                        nomCodeForme = "ARVAL";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatValStock"));
                        break;
                    case StockCst.TypeEditionSimplifieeStockEnum.EtatDesSorties:
                        nomCodeForme = "CAPS";
                        titreForme = ApplicationResources.Instance.GetString(ObtenirRessource("TitreFormeEtatStockCaps"));
                        break;
                    default:
                        break;
                }
            }
        }

        // Period text built from whichever dates are set.
        seriePalette = DefinitionDateDansTitreForme();

        impressionStockChampUnique.ZZTITREFORME = titreForme;
        impressionStockChampUnique.ZZPERIODE = seriePalette;

        // Edition date: the EditionDu resource, a space, and today's short date.
        impressionStockChampUnique.ZZDATEEDITION = ApplicationResources.Instance.GetString(ObtenirRessource("EditionDu")) + " " + Convert.ToString(System.DateTime.Now.ToShortDateString(), CultureInfo.CurrentUICulture);

        //on renvoi le .qlb + on met à jour la variable du QLB vide
        ImpressionStockChampUniqueCache.Add(impressionStockChampUnique);

        return nomCodeForme;
    }

    /// <summary>
    /// Chooses one of three period formats: both dates, start date only, or end date only. With no
    /// dates the period is an empty string.
    /// </summary>
    private string DefinitionDateDansTitreForme()
    {
        string seriePalette = "";

        if(ImpressionFiltres.DateDebut != null && ImpressionFiltres.DateFin != null)
        {
            seriePalette = ApplicationResources.Instance.GetString(ObtenirRessource("PeriodeDuAuFmt"), ImpressionFiltres.DateDebut.Value.Date.ToShortDateString(), ImpressionFiltres.DateFin.Value.Date.ToShortDateString());
        }
        else if (ImpressionFiltres.DateDebut != null && ImpressionFiltres.DateFin == null)
        {
            seriePalette = ApplicationResources.Instance.GetString(ObtenirRessource("PeriodeAPartirDuFmt"), ImpressionFiltres.DateDebut.Value.Date.ToShortDateString());
        }
        else if (ImpressionFiltres.DateDebut == null && ImpressionFiltres.DateFin != null)
        {
            seriePalette = ApplicationResources.Instance.GetString(ObtenirRessource("PeriodeJusquAuFmt"), ImpressionFiltres.DateFin.Value.Date.ToShortDateString());
        }
        return seriePalette;
    }

    /// <summary>
    /// Copies the saved edition parameters into the options and filters. DetailArticle is copied
    /// only when the article detail is editable, and reading DetailArticleAccessible can itself set
    /// DetailArticle. The single lot setting feeds both the state and journal lot flags.
    /// </summary>
    private void TransfererParamEditionVersOptions(ParamEditionSimpl paramEditions)
    {
        if (DetailArticleAccessible == RightType.NotAccessible)
        {
            ImpressionOptions.DetailArticle = paramEditions.DetailArticle;
        }
        ImpressionOptions.DetailLotsEtatMvtStock = paramEditions.DetailLot;
        ImpressionOptions.DetailLotsEtatStock = paramEditions.DetailLot;
        ImpressionOptions.AfficherLotsStockZero = paramEditions.AfficherLotsStockZero;
        ImpressionOptions.SelectionnerArtNonMouvementes = paramEditions.SelectionArtNonMvt;
        ImpressionOptions.AfficherArtNonVisibles = paramEditions.AfficherArtNonVisibles;
        ImpressionOptions.VolAExprimer = paramEditions.UniteTotalisation;
        ImpressionOptions.ChoixLibArticles = paramEditions.ChoixLibArticles;
        ImpressionOptions.ChoixLibDepots = paramEditions.ChoixLibDepots;
        ImpressionOptions.RuptureDepotSimplifie = paramEditions.RuptureDepot;
        ImpressionFiltres.VoirFamilleNonVisible = paramEditions.AfficherFamNonVisibles;
        ImpressionOptions.Valorisation = paramEditions.ChoixValorisation;
    }

    /// <summary>
    /// Resets the screen for the current tab and reloads criteria and options. It is called from
    /// the constructor and on every tab change.
    /// </summary>
    private void InitialiserVisuel()
    {
        // If the valuation line is shown but the gauge is not, the line is hidden.
        if(LigneValorisationStockRightType != RightType.NotVisible && JaugeValorisationStockVisibility != System.Windows.Visibility.Visible)
        {
            LigneValorisationStockRightType = RightType.NotVisible;
        }

        // Puts the module and its three sub-entities into edit mode, so the assignments below are
        // accepted.
        if(!IsEditing)
        {
            this.BeginEdit();
        }
        if (!ImpressionFiltres.IsEditing)
        {
            ImpressionFiltres.BeginEdit();
        }
        if (!ImpressionOptions.IsEditing)
        {
            ImpressionOptions.BeginEdit();
        }
        if (!ImpressionTris.IsEditing)
        {
            ImpressionTris.BeginEdit();
        }
        
        // Tab 0 selects the stock state and tab 1 the stock journal. Both default to viticole
        // articles only in viticole software that is not cuve software. Any other index keeps the
        // current edition and article types.
        if (IndexOngletSelectionne == 0)
        {
            TypeEditionSimplifiee = StockCst.TypeEditionSimplifieeStockEnum.EtatDeStock;
            ImpressionOptions.TypeEdition = TypeEditionSimplifiee;
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole;
            }
            else
            {
                TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle;
            }
        }
        else if (IndexOngletSelectionne == 1)
        {
            TypeEditionSimplifiee = StockCst.TypeEditionSimplifieeStockEnum.JournalMvtStock;
            ImpressionOptions.TypeEdition = TypeEditionSimplifiee;
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && !InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole;
            }
            else
            {
                TypeArticle = StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle;
            }
        }

        // Dates are cleared and the sort criteria reloaded directly, because during construction
        // the TypeArticle change handler is not yet attached.
        ImpressionFiltres.DateDebut = null;
        ImpressionFiltres.DateFin = null;
        ChargerVPDFiltres();

        // When no edition parameters exist, new ones are created in memory with a new Guid and
        // initialized. In cuve software, existing parameters are re-initialized on every call.
        // Either way they are then copied into the options.
        if (ParamStock != null)
        {
            if (ParamStock.ParamEditionSimpl == null)
            {
                ParamStock.ParamEditionSimpl = new ParamEditionSimpl();
                ParamStock.ParamEditionSimpl.Id = Guid.NewGuid();
                ParamStock.ParamEditionSimplId = ParamStock.ParamEditionSimpl.Id;
                ParamStockRules.InitialiserParamEditionSimpl(ParamStock.ParamEditionSimpl, InfosAppliUIContext.DefaultContext.EstLogicielCuve);
            }
            else if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                ParamStockRules.InitialiserParamEditionSimpl(ParamStock.ParamEditionSimpl, true);
            }
            TransfererParamEditionVersOptions(ParamStock.ParamEditionSimpl);
        }

    }

    /// <summary>
    /// Fills Tri1–Tri3 from the saved list when it applies and is not empty; otherwise it uses
    /// defaults for the software and article type.
    /// </summary>
    private void ChargerVPDFiltres()
	{
        // The saved list is used outside viticole software, or inside it only for viticole
        // articles, and only when it holds at least one notion.
        if ((!InfosAppliUIContext.DefaultContext.EstLogicielViticole || (InfosAppliUIContext.DefaultContext.EstLogicielViticole && TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole))
            && _listeTrisSauvegardesParUtilisateur.Count > 0)
        {
            // Count is at least 1 here, so Tri1 always comes from the list. Tri2 and Tri3 are null
            // when the list is shorter.
            if (_listeTrisSauvegardesParUtilisateur.Count >= 1)
                Tri1 = _listeTrisSauvegardesParUtilisateur[0];
            else
                Tri1 = null;

            if (_listeTrisSauvegardesParUtilisateur.Count >= 2)
                Tri2 = _listeTrisSauvegardesParUtilisateur[1];
            else
                Tri2 = null;
			    
		    if (_listeTrisSauvegardesParUtilisateur.Count >= 3)
		        Tri3 = _listeTrisSauvegardesParUtilisateur[2];
            else
                Tri3 = null;

            // Without cuvee handling, one Cuvee criterion is removed, checking slot 3, then 2,
            // then 1, and later slots move up. For example, Cuvee, Millesime, Conditionnement
            // become Millesime, Conditionnement, null.
            if (!GestionCuvees)
            {
                if (Tri3 == StockCst.ImpressionStockTriNotionEnum.Cuvee)
                {
                    Tri3 = null;
                }
                else if (Tri2 == StockCst.ImpressionStockTriNotionEnum.Cuvee)
                {
                    if (Tri3 != null)
                    {
                        Tri2 = Tri3;
                        Tri3 = null;
                    }
                    else
                        Tri2 = null;
                }
                else if (Tri1 == StockCst.ImpressionStockTriNotionEnum.Cuvee)
                {
                    if (Tri2 != null)
                    {
                        Tri1 = Tri2;
                        Tri2 = null;
                    }
                    else
                        Tri1 = null;

                    if (Tri3 != null)
                    {
                        Tri2 = Tri3;
                        Tri3 = null;
                    }
                }
            }
        }
        else if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
		{
			// Viticole defaults start with FamilleVA. Then come Cuvee and Millesime when cuvees
			// are managed, Millesime and Conditionnement when only vintages are, and
			// Conditionnement alone otherwise.
			if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
			{
                Tri1 = StockCst.ImpressionStockTriNotionEnum.FamilleVA;

				if (GestionCuvees)
				{
					Tri2 = StockCst.ImpressionStockTriNotionEnum.Cuvee;
					Tri3 = StockCst.ImpressionStockTriNotionEnum.Millesime;
				}
				else
				{
					if (GestionMillesimes)
					{
						Tri2 = StockCst.ImpressionStockTriNotionEnum.Millesime;
						Tri3 = StockCst.ImpressionStockTriNotionEnum.Conditionnement;
					}
					else
					{
						Tri2 = StockCst.ImpressionStockTriNotionEnum.Conditionnement;
						Tri3 = null;
					}
				}
			}
			else if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.AutreArticle)
			{
                Tri1 = StockCst.ImpressionStockTriNotionEnum.FamilleArticle;
                Tri2 = null;
                Tri3 = null;
			}
		}
		else
		{
            // Outside viticole software with no saved criteria, the only criterion is
            // FamilleArticle.
            Tri1 = StockCst.ImpressionStockTriNotionEnum.FamilleArticle;
            Tri2 = null;
            Tri3 = null;
		}
	}

    /// <summary>
    /// Builds the list of notions hidden from sort lookup numLkTri ("1", "2" or "3"). Aucun and
    /// Produit are always hidden, as are characteristics not visible, Cuvee or Millesime when not
    /// managed, and the family that does not match the article type.
    /// </summary>
    public void DefinirFilterLookupTri(InitializeLookupModuleEventArgs<ImpressionStockNotionTriLookupFilter> e, string numLkTri)
    {
        e.Params.NotionTriAExclure.Clear();
        e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Aucun);
        e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Produit);

        if (!_lstLib.Carac1.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac1);
        }
        if (!_lstLib.Carac2.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac2);
        }
        if (!_lstLib.Carac3.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac3);
        }
        if (!_lstLib.Carac4.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac4);
        }
        if (!_lstLib.Carac5.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac5);
        }
        if (!_lstLib.Carac6.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac6);
        }
        if (!_lstLib.Carac7.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac7);
        }
        if (!_lstLib.Carac8.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac8);
        }
        if (!_lstLib.Carac9.EstVisible)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Carac9);
        }
        
        if (!GestionCuvees)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Cuvee);
        }
        if (!GestionMillesimes)
        {
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.Millesime);
        }
		if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
		{
			if (TypeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.ArticleViticole)
			{
                e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.FamilleArticle);
			}
			else
			{
                e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.FamilleVA);
			}
		}
		else
		{
            e.Params.NotionTriAExclure.Add(StockCst.ImpressionStockTriNotionEnum.FamilleVA);
		}   

        // Values already chosen in the other two slots are also hidden, so one notion cannot be
        // picked twice. For example, lookup "2" with Tri1 FamilleVA and Tri3 Millesime hides both,
        // while the slot's own current value stays available.
        if (numLkTri != "1")
        {
            if (Tri1 != null && !e.Params.NotionTriAExclure.Contains(Tri1.Value))
            {
                e.Params.NotionTriAExclure.Add(Tri1.Value);
            }
        }
        if (numLkTri != "2")
        {
            if (Tri2 != null && !e.Params.NotionTriAExclure.Contains(Tri2.Value))
            {
                e.Params.NotionTriAExclure.Add(Tri2.Value);
            }
        }
        if (numLkTri != "3")
        {
            if (Tri3 != null && !e.Params.NotionTriAExclure.Contains(Tri3.Value))
            {
                e.Params.NotionTriAExclure.Add(Tri3.Value);
            }
        }

    }

    /// <summary>
    /// Passes the current family-visibility choice to the family lookup when it is set, and always
    /// includes VCI families.
    /// </summary>
    void ImpressionSimplifieeStockModule_Initialize(object sender, InitializeLookupModuleEventArgs<FamArtLookupFilter> e)
    {
        if (ImpressionFiltres.VoirFamilleNonVisible != null)
        {
            e.Params.VoirFamilleNonVisible = ImpressionFiltres.VoirFamilleNonVisible.Value;
        }
        e.Params.AfficherFamilleVCI = true;
    }

    /// <summary>
    /// Loads the characteristic labels and the code composition. The second call's out result
    /// replaces the first, so only the composition result is checked.
    /// </summary>
    private void ChargerCaracteristiques()
    {
        BusinessResult gestionErreurs;
        _lstLib = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out gestionErreurs);
        _lstCompoCodeElement = ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCode(out gestionErreurs);
		if (!gestionErreurs.IsSuccess)
		{
			ThrowBusinessResult(gestionErreurs);
		}
    }

    /// <summary>
    /// Label for the detail line. Produit, Conditionnement, both families and Millesime come from
    /// resources, and Cuvee uses TermeCuvee. Depot returns the literal "Dépôt", and any other value
    /// or null returns an empty string.
    /// </summary>
    private string RechercheLibelleCritere(StockCst.ImpressionStockTriNotionEnum? typeTri)
    {
        if(typeTri != null)
        {
            switch (typeTri)
            {
                case StockCst.ImpressionStockTriNotionEnum.Produit:
                    return ApplicationResources.Instance.GetString(ObtenirRessource("TriArticle"));
                case StockCst.ImpressionStockTriNotionEnum.Conditionnement:
                    return ApplicationResources.Instance.GetString(ObtenirRessource("TriConditionnement"));
                case StockCst.ImpressionStockTriNotionEnum.Cuvee:
                    return TermeCuvee;
                case StockCst.ImpressionStockTriNotionEnum.FamilleArticle:
                    return ApplicationResources.Instance.GetString(ObtenirRessource("TriFamilleAutreArt"));
                case StockCst.ImpressionStockTriNotionEnum.FamilleVA:
                    return ApplicationResources.Instance.GetString(ObtenirRessource("TriFamilleVA"));
                case StockCst.ImpressionStockTriNotionEnum.Millesime:
                    return ApplicationResources.Instance.GetString(ObtenirRessource("TriMillesime"));
                case StockCst.ImpressionStockTriNotionEnum.Depot:
                    return "Dépôt";
                default: 
                    return "";
            }
        }

        return "";
    }

    #region _lineValorisationStockRightType
    /// <summary>
    /// While no valuation runs it is NotVisible, and DemarrerValorisation sets it to NotAccessible.
    /// Together with the gauge visibility, Imprimer uses it to tell that a recomputation is already
    /// running.
    /// </summary>
    public RightType LigneValorisationStockRightType
    {
        get { return GetValue(LigneValorisationStockRightTypeProperty); }
        set { SetValue(LigneValorisationStockRightTypeProperty, value); }
    }
    public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ImpressionSimplifieeStockUI>.ViewValueProperty<ImpressionSimplifieeStockModule, RightType> LigneValorisationStockRightTypeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ImpressionSimplifieeStockUI>.ViewValueProperty<ImpressionSimplifieeStockModule, RightType>("LigneValorisationStockRightType");
    #endregion

    #region _jaugeValorisationStockVisibility
    /// <summary>
    /// Set to Visible when a valuation starts. Imprimer and InitialiserVisuel read it alongside
    /// LigneValorisationStockRightType.
    /// </summary>
    public Visibility JaugeValorisationStockVisibility
    {
        get { return GetValue(JaugeValorisationStockVisibilityProperty); }
        set { SetValue(JaugeValorisationStockVisibilityProperty, value); }
    }
	public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ImpressionSimplifieeStockUI>.ViewValueProperty<ImpressionSimplifieeStockModule, Visibility> JaugeValorisationStockVisibilityProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ImpressionSimplifieeStockUI>.ViewValueProperty<ImpressionSimplifieeStockModule, Visibility>("JaugeValorisationStockVisibility");
    #endregion

    #region UI_Utilitaires
    private WaitControllerAsync<ParamProgressValorisation> _waitControlerAsyncValorisation;
    /// <summary>
    /// Created on first read with its work, cancel and finish handlers attached once. Dispose
    /// releases it only if it was created.
    /// </summary>
    public WaitControllerAsync<ParamProgressValorisation> WaitControlerAsyncValorisation
    {
        get
        {
            if (_waitControlerAsyncValorisation == null)
            {
                _waitControlerAsyncValorisation = new WaitControllerAsync<ParamProgressValorisation>();
                _waitControlerAsyncValorisation.DoWork += _waitControlerAsyncValorisation_DoWork;
                _waitControlerAsyncValorisation.Canceled += _waitControlerAsyncValorisation_Canceled;
                _waitControlerAsyncValorisation.Finished += _waitControlerAsyncValorisation_Finished;
            }
            return _waitControlerAsyncValorisation;
        }
    }

    /// <summary>
    /// Hides the valuation line first. On cancel it stops the default wait service if active. On
    /// success it shows a completion message and runs Imprimer again, but only when the current
    /// form is this print form.
    /// </summary>
    private void _waitControlerAsyncValorisation_Finished(object sender, WaitFinishedEventArgs e)
    {
        LigneValorisationStockRightType = RightType.NotVisible;

        if (e.IsCanceled)
        {
            if (Wait.DefaultWaitService.Active)
            {
                Wait.DefaultWaitService.Stop();
            }
            return;
        }

        BusinessResult gestionErreurs = e.Result as BusinessResult;
        if (gestionErreurs != null)
        {
            if (CheckBusinessResult(gestionErreurs))
            {
                DialogBox.ShowMessage(ObtenirRessource("ValorisationTerminee"), MessageBoxButton.OK);
                ImpressionSimplifieeStockForm currentForm = UIManager.Instance.CurrentForm as ImpressionSimplifieeStockForm;
                if (currentForm != null)
                {
                    Imprimer();
                }
            }
        }
    }

    /// <summary>
    /// When the controller is no longer active, the default wait service is started with the
    /// valuation-in-progress message.
    /// </summary>
    private void _waitControlerAsyncValorisation_Canceled(object sender, EventArgs e)
    {
        if (!_waitControlerAsyncValorisation.IsActive)
        {
            Wait.DefaultWaitService.Start(WaitDialogMode.Normal, WaitOptions.None, 10, String.Empty, ObtenirRessource("AttenteValorisationEnCours"));
        }
    }
    #endregion

    #region Demarrer valorisation
    /// <summary>
    /// Asks the valuation service for the first date to recompute, for valued editions only. It
    /// returns null for other editions or when the call fails, and in both cases Imprimer goes
    /// straight to printing.
    /// </summary>
    private DateTime? DonnerDateValorisationNecessaire()
    {
        if ((TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ValorisationStock) || (TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.JournalMvtValorise))
        {
            var result = ServiceProviderHelper<IPmpaService>.Instance.DonnerPremiereDatePmpARecalculer();
            if (CheckBusinessResult(result))
            {
                return result.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// After the user confirms, shows the gauge and starts the background loop. The bar maximum is
    /// the number of days since dateDebut plus 5 percent, and it opens at that 5 percent. For 100
    /// days the maximum is 105 and it starts at 5; for 19 days integer division gives 0.
    /// </summary>
    private void DemarrerValorisation(DateTime dateDebut)
    {
        if (DialogBox.ShowMessage(ObtenirRessource("MsgValorisationNecessaire"), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
        {
            LigneValorisationStockRightType = RightType.NotAccessible;
            JaugeValorisationStockVisibility = System.Windows.Visibility.Visible;
            ParamProgressValorisation param = new ParamProgressValorisation(this.WaitControlerAsyncValorisation);
            param.DerniereDateTraitee = dateDebut;
            System.TimeSpan delta = DateTime.Now - dateDebut;
            int InitProgress = delta.Days * 5 / 100;
            WaitControlerAsyncValorisation.Start(WaitOptions.Determined, delta.Days + InitProgress, dateDebut.ToShortDateString(), param);
            WaitControlerAsyncValorisation.ProgressTo(InitProgress);
        }
    }

    /// <summary>
    /// Calls ValoriserStock repeatedly until the service reports EstTermine, a call fails, or the
    /// user cancels. Every result is merged into e.Result, which the Finished handler checks.
    /// </summary>
    private void _waitControlerAsyncValorisation_DoWork(object sender, WaitWorkEventArgs<ParamProgressValorisation> e)
    {
        DateTime dateDebut = e.Param.DerniereDateTraitee.Value;
        e.Result = new BusinessResult();
        ValorisationResult result = new ValorisationResult();
        result.DateTraitee = e.Param.DerniereDateTraitee;
        BusinessResult<ValorisationResult> apresResult = new BusinessResult<ValorisationResult>();
        apresResult.Value = result;
        e.Result.Merge(apresResult);
        while ((e.Result.IsSuccess) && (apresResult.Value.EstTermine != true))
        {
            if (e.Param.Controller.IsCanceled)
            {
                e.Cancel = true;
                return;
            }
            apresResult = ServiceProviderHelper<IPmpaService>.Instance.ValoriserStock();
            e.Result.Merge(apresResult);
            if (e.Result.IsSuccess == true)
            {
                if (apresResult.Value.EstTermine)
                {
                    e.Param.Controller.ProgressTo((dateDebut - DateTime.Now).Days, ObtenirRessource("ValorisationTerminee"));
                    apresResult.Value.EstTermine = true;
                }
                else
                {
                    // Progress is the number of days between dateDebut and the last date the
                    // service processed, so a date 10 days after dateDebut moves the bar to 10.
                    System.TimeSpan delta = (apresResult.Value.DateTraitee.Value - dateDebut);
                    e.Param.Controller.ProgressTo(delta.Days, apresResult.Value.DateTraitee.Value.ToShortDateString());
                }
            }
            else
            {
                apresResult.Value.EstTermine = false;
            }
        }

    }
    #endregion
    #endregion
    #region IDisposable
    /// <summary>
    /// Disposes the resources and stops the runtime from calling a finalizer for this object.
    /// </summary>
    public void Dispose() 
    {
		Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only managed cleanup is done, when disposing is true: the valuation controller is disposed
    /// and its field cleared, so a second Dispose call does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        //Nettoyage attendu
        if (disposing)
        {
            // Nettoyer les gar-objets
            if (_waitControlerAsyncValorisation != null)
            {
                _waitControlerAsyncValorisation.Dispose();
                _waitControlerAsyncValorisation = null;
            }
        }
    }
    #endregion //IDisposable
}
}
