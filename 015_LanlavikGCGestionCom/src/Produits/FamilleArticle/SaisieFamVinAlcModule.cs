/*
 * Drives the entry screen for wine and alcohol article families. It loads a family by code through
 * interop proxies and wraps it in a FamVinAlcVisuel. It builds a selectable list of customs duties
 * and taxes, sorted by category and grouped by duty type. Handlers on the VinAlc fields recompute
 * which duties are selected (DeterminerTaxe) and the fiscal label (MettreAJourLibelleFiscal), and
 * they copy the VinAlc code and label onto the FamArt. Saving runs Manager_SaveExecuted: a
 * confirmation check, then add or modify, stock-lot activation, cache invalidation and creation of
 * a commercial lot. The reference lists loaded in the constructor, and the stock and VCI flags
 * captured at load, are shared state that later handlers compare against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;



using Lanlavik.ServiceModel;


using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Interop;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Interop;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Stock.Interop;
using Lanlavik.GC.GestionCom.Tiers.Interop;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst; // a namespace, read from here through this alias
    using IEditableObject = System.ComponentModel.IEditableObject; // Lanlavik.Data.IEditableObject would make it ambiguous
    using SaisieVinAlc = Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc; // a namespace, read from here through this alias

	/// <summary>
	/// The module is passed to each VinAlc through AffecterInterface(this) after a new item is
	/// created, after a load and after a cancelled edit, so the VinAlc can reach the IVinAlc list
	/// methods implemented near the end of the class.
	/// </summary>
	public class SaisieFamVinAlcModule : UIItemModuleGC<FamVinAlcVisuel, SaisieFamArt.FamVinAlcVisuelView, FamArtListe,
																FamVinAlcNavigationModule>,
												 IVinAlc

    {

		#region Constantes

		/// <summary>
		/// Resource prefix used with the "DetailStock" key in DistinguerStockCuveeLib; it is read
		/// from the GestionCom resources, not the ComptaMat ones.
		/// </summary>
		private const string SAISIEFAMARTRESX = "GestionCom.Produits.SaisieFamArt"; //Resx spécifique GestionCom.

        #endregion

        #region Champs privés
        /// <summary>
        /// Bottled stock-lot flag as it was at the last load or the last stock activation;
        /// ModificationFamVinAlc compares it with the current StockDetailTireBouche to decide
        /// whether stock services must run.
        /// </summary>
        private bool _gereStockLotTireBouche = false;
        /// <summary>
        /// Bulk stock-lot flag captured at the same points as _gereStockLotTireBouche and compared
        /// with StockDetailLotVrac in the same way.
        /// </summary>
        private bool _gereStockLotVrac = false;
        /// <summary>
        /// Copy of VinAlc.GestionVCI taken at load and after a successful save; it decides whether
        /// CodeVCIRightType is read-only.
        /// </summary>
        private bool _gestionVCI = false;
        /// <summary>
        /// Copy of the VCI code taken at the same points; EnregistrerFamVinAl passes it to
        /// ModifierFamVinAlc, so the service receives the value from before the current edit.
        /// </summary>
        private string _codeVCI = "";
		/// <summary>
		/// Holds the list of family codes. It is filled in the constructor, reloaded after a
		/// successful add, and an entry is removed after a delete.
		/// </summary>
		private NavigationMemoire<string> _navigationMemoire; // Mémoire de navigation
        /// <summary>
        /// Full list of customs duties, filled once by ChargeListesParametres;
        /// AjouterDroitsTaxesDisponibles offers every entry that the family does not already carry.
        /// </summary>
        private List<DroitsTaxesDouane> _listeDroitsTaxesDouanes;
        /// <summary>
        /// Taxable product categories, used only to look up the category label shown on each duty
        /// line.
        /// </summary>
        private List<CategPdtImposable> _listeCategPdtImposables;
        /// <summary>
        /// Duty types, used only to look up the type label shown on each duty line and used for
        /// grouping.
        /// </summary>
        private List<DroitsTaxesDouaneType> _listeDroitsTaxesDouaneType;
        /// <summary>
        /// Cache of closing dematerialisation info keyed by VinAlc Id. OnInitialized fills it in
        /// bulk, and VinAlcViewInstance_Initialized adds single entries when an Id is missing.
        /// </summary>
        private Dictionary<Guid, VinAlcInfoDemat> _dicoInfoDematCloture;

        /// <summary>
        /// Created in the constructor with a kind id; ChargerListeEBacchusCommandExecuted clears
        /// its selection and shows it.
        /// </summary>
        private LookupHelper _listeEBAcchusLookupHelper;
		#endregion

        #region Surcharge

        /// <summary>
        /// In the cuve software, consultation, creation and modification all map to the same
        /// parameters feature code, while deletion (below) maps to a different one; otherwise each
        /// action has its own article-family feature code.
        /// </summary>
        public override string CodeFonctionnaliteConsultation 
        {             
            get 
            { 
                // This reads the EstLogicielCuve flag of the application context. It is a separate
                // test from the static EstEnCuve below, which compares the running product code.
                if(!Lanlavik.Windows.UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.General.ArticlesFamillesVinConsultation;
                }
                return IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools;
            } 
        }

        public override string CodeFonctionnaliteCreation 
        { 
            get 
            { 
                if (!Lanlavik.Windows.UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.General.ArticlesFamillesVinCreation; 
                }
                return IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools; 
            } 
        }

        public override string CodeFonctionnaliteModification 
        { 
            get 
            { 
                if(!Lanlavik.Windows.UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.General.ArticlesFamillesVinModification; 
                }
                return IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools; 
            } 
        }

        public override string CodeFonctionnaliteSuppression 
        { 
            get 
            { 
                if (!Lanlavik.Windows.UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.General.ArticlesFamillesVinSuppression; 
                }
                // Deletion in the cuve software is governed by the "other parameters" feature
                // code, unlike the three other actions.
                return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres; 
            } 
        }

        public List<QualiteAlc> ListeQualiteVinAlc
        {
            // The service is queried and the result copied into a new list on every read, and a
            // failed result is thrown. DeterminerTaxe reads ListeTypeVinAlc each time it runs, so
            // each call costs a service round trip.
            get { BusinessResult result; List<QualiteAlc> liste = ComptaMatProvider.QualiteAlcUIService.DonnerListe(out result).ToList(); ThrowBusinessResult(result); ; return liste; }
        }

        public List<TypeVinAlc> ListeTypeVinAlc
        {
            // Same pattern as ListeQualiteVinAlc: a fresh list on every read, and a failed result
            // is thrown.
            get { BusinessResult result; List<TypeVinAlc> liste = ComptaMatProvider.TypeVinAlcUIService.DonnerListe(out result).ToList(); ThrowBusinessResult(result); return liste; }
        }

        public List<DroitsTaxesDouane> ListeDroitsTaxesDouanes 
        {
            // Filled by ChargeListesParametres; the setter is public, so callers can replace the
            // list before AjouterDroitsTaxesDisponibles reads it.
            get { return _listeDroitsTaxesDouanes;}
            set { _listeDroitsTaxesDouanes = value;}
        }

        public List<Lanlavik.GC.ComptaMat.Parametre.CategPdtImposable> ListeCategPdtImposables 
        {
            get { return _listeCategPdtImposables; }
            set { _listeCategPdtImposables = value; }
        }

        public List<Lanlavik.GC.ComptaMat.Parametre.DroitsTaxesDouaneType> ListeDroitsTaxesDouaneType 
        {
            get { return _listeDroitsTaxesDouaneType; }
            set { _listeDroitsTaxesDouaneType = value; }
        }

        /// <summary>
        /// GetParameterCodeComptaMat
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatProvider
        {
            // Resolved through InstanceFor on every access; nothing is stored in a field.
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        /// <summary>
        /// Visibilité des tirés-bouchés
        /// </summary>
        public Rights.RightType TireBoucheVisible
        {
            // Hidden only when bottled stock is managed globally (GestStockTirBou true) but not
            // per article (UtilArtGererStockTirBou false); Active otherwise, including when no
            // stock parameters exist. Example: true and false gives Hidden; true and true gives
            // Active; false and anything gives Active. Each read calls the stock service, and
            // several change handlers read it.
            get
            { 
                ParamStock paramStock = StockDataProvider.ParamStockUIService.DonnerElement(out BusinessResult result); ThrowBusinessResult(result); 
                if (paramStock != null)
                {
                    if (paramStock.GestStockTirBou == true && paramStock.UtilArtGererStockTirBou == false)
                    {
                        return Rights.RightType.Hidden;
                    }
                    else
                    {
                        return Rights.RightType.Active;
                    }
                }
                else
                {
                    return Rights.RightType.Active;
                }
            }
        }

        /// <summary>
        /// Rtype suivant le contexte France (toujours actif en cuverie)
        /// </summary>
        public Rights.RightType EstAppliFranceRightType
        {
            // Active in the cuve product whatever the country. Elsewhere, the France flag goes
            // through BoolToVisibility and then VisibilityToRightType, so a non-France application
            // gets the right type that matches a non-visible element.
            get
            {
                if (EstEnCuve)
                {
                    return Rights.RightType.Active;
                }
                return Windows.Rights.RightTypeHelper.VisibilityToRightType(BoolToVisibility(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance));
            }
        }

        #region
        /// <summary>
        /// Rtype pour onglet VCI pour les expressions de la vue
        /// </summary>
        [DependOn("CurrentItem.FamilleArticle.VinAlc.EstConcerneeParVCI")]
        public Rights.RightType OngletVCIRightType
        {
            // Returns Active until the FamilleArticle and VinAlc chain exists, so bindings
            // evaluated before the view loads do not fail. The DependOn attribute re-evaluates it
            // when EstConcerneeParVCI changes.
            get 
            {
                // Pour contournement passage sur adresse courante alors que la vue n'est pas chargée
                if (CurrentItem != null && CurrentItem.FamilleArticle != null && CurrentItem.FamilleArticle.VinAlc != null)
                {
                    return Windows.Rights.RightTypeHelper.VisibilityToRightType(BoolToVisibility(CurrentItem.FamilleArticle.VinAlc.EstConcerneeParVCI));
                }
                return Rights.RightType.Active;
            }
        }
        /// <summary>
        /// Rtype pour étoile obligatoire VRAC
        /// </summary>
        [DependOn("CurrentItem.FamilleArticle.StockDetailLotVrac")]
        public Rights.RightType LotObligatoireVracRightType
        { 
            // The required-field star follows StockDetailLotVrac through ReadOnlyToRightType, and
            // it stays Hidden while no family is loaded.
            get 
            {
                // Pour contournement passage sur adresse courante alors que la vue n'est pas chargée
                if (CurrentItem != null && CurrentItem.FamilleArticle != null)
                {
                    return Windows.Rights.RightTypeHelper.ReadOnlyToRightType(CurrentItem.FamilleArticle.StockDetailLotVrac);
                }
                return Rights.RightType.Hidden;
            }
        }
        /// <summary>
        /// Rtype pour étoile obligatoire TIRE-BOUCHE
        /// </summary>
        [DependOn("CurrentItem.FamilleArticle.StockDetailTireBouche")]
        public Rights.RightType LotObligatoireTireBoucheRightType
        {
            // Same rule as the bulk star, driven by StockDetailTireBouche.
            get
            {
                // Pour contournement passage sur adresse courante alors que la vue n'est pas chargée
                if (CurrentItem != null && CurrentItem.FamilleArticle != null)
                {
                    return Windows.Rights.RightTypeHelper.ReadOnlyToRightType(CurrentItem.FamilleArticle.StockDetailTireBouche);
                }
                return Rights.RightType.Hidden;
            }
        }

        public Rights.RightType UniquementAcquittesRightType
        {
            // Hidden when a fiscal entity with the Acquittant declarant status exists and the
            // service call succeeded; Active when none exists or the call failed. The list is
            // fetched on every read.
            get { var entrFisc = ComptaMatProvider.EntrFiscUIService.DonnerListe(out BusinessResult result).FirstOrDefault(c => c.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Acquittant); if (CheckBusinessResult(result) && entrFisc != null) { return Rights.RightType.Hidden; } return (Rights.RightType.Active); }
        }

        public Dictionary<Guid, VinAlcInfoDemat> DicoInfoDematCloture
        {
            // Settable so that OnInitialized can replace the whole dictionary;
            // VinAlcViewInstance_Initialized reads it and adds to it.
            get { return _dicoInfoDematCloture; }
            set { _dicoInfoDematCloture = value; }
        }
        #endregion Fin region VCI pour la suite
        #region

        public static Rights.RightType CuveRightType
        {
            // Visible (Active) only in the cuve product and Hidden elsewhere; being static, it
            // depends on nothing in the current item.
            get
            {
                if (EstEnCuve)
                {
                    return Rights.RightType.Active;
                }
                return Rights.RightType.Hidden;
            }
        }

        public static bool EstEnCuve
        {
            // True when the running application's product code equals 45; CuveRightType and
            // EstAppliFranceRightType branch on it.
            get { return Lanlavik.Progiciel.Windows.Application.Current.ProductCode == 45; }
        }

        /// <summary>
        /// GetParameterCodeStock
        /// </summary>
        public StockDataProvider StockDataProvider
        {
            get { return InstanceFor<StockDataProvider>(); }
        }

        /// <summary>
        /// GetParameterCodeTiers
        /// </summary>
        public TiersDataProvider TiersDataProvider
        {
            get { return InstanceFor<TiersDataProvider>(); }
        }

        /// <summary>
        /// GetParameterCodeProduit
        /// </summary>
        public ProduitDataProvider ProduitDataProvider
        {
            get { return InstanceFor<ProduitDataProvider>(); }
        }

        [DependOnUICulture]
        public string DistinguerStockCuveeLib
        {
            // Builds the localized label from the resource prefix, the "DetailStock" key and the
            // folder's NotionCuvee setting. DependOnUICulture makes bindings read it again when
            // the UI culture changes, and a failed result is thrown.
            get { BusinessResult result; string distin = StockDataProvider.NotionCuveeUIService.GetNotionCuveeResLocale(SAISIEFAMARTRESX, "DetailStock", UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out result); ThrowBusinessResult(result); return distin; }
        }

        /// <summary>
        /// Set by the validation handler when an existing family moves from Autonome to Gerer. It
        /// is cleared when the user confirms the warning, when a VinAlc view initializes, or when
        /// the mode is set back to Autonome. VerifierAvertissementLotsAutomatique reads it before
        /// each save.
        /// </summary>
        private bool EstGestionLotsCommercialisablesDevenuAutomatique { get; set; }

        #endregion

        #endregion

        #region Constructeurs

        /// <summary>
        /// The order matters. ChargeListesParametres must run before any entity is built, because
        /// AjouterDroitsTaxesDisponibles reads its lists. The ComptaMat cache is emptied before the
        /// VinAlc and EntrFisc reference data are registered and loaded, and a failed load throws
        /// from the constructor.
        /// </summary>
        public SaisieFamVinAlcModule()
        {
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            Manager.SaveExecuted += Manager_SaveExecuted;
            // Restricts the navigation list to wine and alcohol families.
            Manager.ListeNavigation.TypeFamille = ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL;
            FamVinAlcVisuelView.FamVinAlcVisuelViewInstance.SetDefaultValues += FamVinAlcViewInstance_SetDefaultValues;
            DroitsTaxesDouaneVisuelView.SelectionneProperty.Changed += SelectionneProperty_Changed;
            VinAlcView.TypeVinAlcIdProperty.Changed += TypeVinAlcIdProperty_Changed;
            VinAlcView.QualiteAlcIdProperty.Changed += QualiteAlcIdProperty_Changed;
            VinAlcView.PaysIdProperty.Changed += PaysIdProperty_Changed;
            VinAlcView.SeparerVinCepageComptaMatProperty.Changed += SeparerVinCepageComptaMatProperty_Changed;
            VinAlcView.UniquementAcquittesProperty.Changed += UniquementAcquittesProperty_Changed;
            // The navigation memory is filled from the proxy here, before any handler can add to
            // it or remove from it.
            _navigationMemoire = new NavigationMemoire<string>(); _navigationMemoire.Liste = FamArtInteropServiceProxy.Instance.ChargeListeFamilleVinAlcParCode();  VinAlcView.CodeProperty.Changed += CodeProperty_Changed;
            VinAlcView.LibelleProperty.Changed += LibelleProperty_Changed; FamArtView.StockDetailLotVracProperty.Changed += StockDetailLotVracProperty_Changed;
            FamArtView.LotObligatoireVracProperty.Changed += LotObligatoireVracProperty_Changed;
            FamArtView.StockDetailTireBoucheProperty.Changed += StockDetailTireBoucheProperty_Changed;
            //Paramétrage du lookup EBacchus
            _listeEBAcchusLookupHelper = LookupHelper.CreateHelper(this);
            // This kind id selects which lookup the helper shows when the command runs.
            _listeEBAcchusLookupHelper.KindId = "GC.ComptaMat.EBacchus";
            ChargeListesParametres();
            //Pour que le chargedonnesref soit sûr d'avoir des infos à jour
            ComptaMatDataProvider.ViderRequetesCacheListe();
            // Registration has to happen after ViderRequetesCacheListe and before
            // ChargerDonneesRef, so the load fetches these two kinds of reference data again.
            ComptaMatProvider.VinAlcUIService.AjouterDonneesRefACharger(ComptaMatDataProvider); 
            ComptaMatProvider.EntrFiscUIService.AjouterDonneesRefACharger(ComptaMatDataProvider);
            // Only a failed load is thrown; a successful result that carries warnings is ignored.
            ComptaMatDataProvider.ChargerDonneesRef(out BusinessResult result); if (!result.IsSuccess) { ThrowBusinessResult(result); }
            Manager.OnNavigationChanged += NavigationListeManager_OnNavigationChanged;
            Manager.OnNeedSelection += NavigationListeManager_OnNeedSelection;
            VinAlcView.VinAlcViewInstance.Initialized += VinAlcViewInstance_Initialized;
            FamVinAlcVisuelView.FamVinAlcVisuelViewInstance.Initialized += FamVinAlcVisuelViewInstance_Initialized;
            VinAlcView.VinAlcViewInstance.Validating += VinAlcViewInstance_Validating;
            VinAlcView.NePasMontrerListeProperty.Changed += NePasMontrerListeProperty_Changed;
            VinAlcView.ModeGestionLotRegistreCaveProperty.Changed += ModeGestionLotRegistreCaveProperty_Changed;
            // The two INAO code lookups share one lookup module but are keyed by property, so each
            // gets its own filter initializer: the product code gets the variant and quality, the
            // VCI code gets only the VCI flag.
            DRMDematCodeINAOLookupModule.LookupEvents[VinAlcView.DematCodeINAOProperty].Initialize += SaisieFamVinAlcModule_Initialize;
            DRMDematCodeINAOLookupModule.LookupEvents[VinAlcView.CodeINAOVCIProperty].Initialize += SaisieFamVinAlcModule_CodeINAOVCIInitialize;
        }

        /// <summary>
        /// When bulk lots stop being mandatory, the bottled mandatory flag is cleared too, but only
        /// while the bottled options are visible. Example: bulk set to false, TireBoucheVisible
        /// Active and bottled true, so bottled becomes false; with TireBoucheVisible Hidden,
        /// bottled is left as it was.
        /// </summary>
        private void LotObligatoireVracProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FamArt, FamArtView, bool> e)
        {
			if (e.CurrentValue == false && TireBoucheVisible == Rights.RightType.Active && CurrentItem.FamilleArticle.LotObligatoireTireBouche)
			{
				CurrentItem.FamilleArticle.LotObligatoireTireBouche = false;
			}
		}

        private void StockDetailLotVracProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FamArt, FamArtView, bool> e)
        {
            // Turning off bulk lot detail also turns off bottled lot detail while bottled is
            // visible, so bottled detail never stays on without bulk detail.
            if (e.CurrentValue == false && TireBoucheVisible == Rights.RightType.Active && CurrentItem.FamilleArticle.StockDetailTireBouche)
            {
                CurrentItem.FamilleArticle.StockDetailTireBouche = false;                
            }
            // Turning bulk lot detail on forces bulk lots to be mandatory; turning it off leaves
            // the mandatory flag to the other handlers.
            if (e.CurrentValue == true)
            {
                CurrentItem.FamilleArticle.LotObligatoireVrac = true;
            }
        }

        private void StockDetailTireBoucheProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FamArt, FamArtView, bool> e)
        {
            // Turning bottled lot detail on forces bottled lots to be mandatory. Turning it off
            // changes nothing here.
            if (e.CurrentValue == true)
            {                
                CurrentItem.FamilleArticle.LotObligatoireTireBouche = true;
            }
        }

        #endregion

        #region Méthodes surchargées

        public override void OnInitialized()
        {
            // Loads the closing info of every VinAlc in one call. On failure, CheckBusinessResult
            // reports it and DicoInfoDematCloture keeps its previous value.
            var result = ServiceProviderHelper<IDRMService>.Instance.DonnerVinAlcInfoDematCloture();
            if (CheckBusinessResult(result))
            {
                DicoInfoDematCloture = result.Value;
            }
			// The screen starts on a new item, so SetDefaultValues builds an empty family before
			// any navigation loads an existing one.
			Manager.Add();
		}
        #endregion
        #region Handlers

        /// <summary>
        /// Change l'ensemble des droits taxes à false
        /// Extrait de SelectionneProperty_Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UniquementAcquittesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            // Only switching the option on acts: every duty line is unselected, with BeginEdit
            // first where a line is not already editing so the change can be cancelled, and then
            // the fiscal label is recomputed. Switching it off selects nothing back. The
            // validation handler rejects a save where the option is on and any line is still
            // selected.
            if (e.CurrentValue)
            {
                foreach (var item in CurrentItem.DroitsTaxesVisuels)
                {
                    if (!item.IsEditing)
                    {
                        item.BeginEdit();
                    }
                    item.Selectionne = false;
                }
                MettreAJourLibelleFiscal();
            }
        }

        /// <summary>
        /// Initialisation du filtre du DRMDematCodeINAO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieFamVinAlcModule_Initialize(object sender, InitializeLookupModuleEventArgs<DRMDematCodeINAOLookupFilter> e)
        {
            // The variant comes from the INAO product when one is set. For the VDT quality it is
            // replaced, because this assignment runs second, by the root code derived from the
            // colour. Quality and the per-grape split flag are always passed.
            if (CurrentItem.FamilleArticle.VinAlc.INAOProduit != null)
            {
                e.Params.Variante = CurrentItem.FamilleArticle.VinAlc.INAOProduit.InaoProduitVarianteVariante;
            }
            // Dans le cas des VDT : On ne prend que le code racine de la variante
            if (String.Equals(CurrentItem.FamilleArticle.VinAlc.QualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.CurrentCulture))
            {
                e.Params.Variante = VinAlcRules.DonnerCodeINAORacineVDT(CurrentItem.FamilleArticle.VinAlc.CouleurId);
            }
            e.Params.QualiteVinAlc = CurrentItem.FamilleArticle.VinAlc.QualiteAlcId;
            e.Params.FamilleSepareeParCepage = CurrentItem.FamilleArticle.VinAlc.SeparerVinCepageComptaMat;
        }

        /// <summary>
        /// Initialisation du filtre du VCI DRMDematCodeINAO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaisieFamVinAlcModule_CodeINAOVCIInitialize(object sender, InitializeLookupModuleEventArgs<DRMDematCodeINAOLookupFilter> e)
        {
            // The VCI code lookup only sets the VCI filter flag; the variant and quality used by
            // the product-code lookup are not applied here.
            e.Params.VCI = true;
        }

        public ViewCommand ChargerListeEBacchusCommand
        {
            get { return GetValue(ChargerListeEBacchusCommandProperty); }
        }

        /// <summary>
        /// Command qui permet d'ouvrir la fiche EBacchus
        /// </summary>
        public static readonly ViewCommandProperty<SaisieFamVinAlcModule> ChargerListeEBacchusCommandProperty =
            new ViewCommandProperty<SaisieFamVinAlcModule>(
            "ChargerListeEBacchusCommand",
            ChargerListeEBacchusCommandExecuted);

        private static void ChargerListeEBacchusCommandExecuted(object sender, ViewCommandExecutedEventArgs<SaisieFamVinAlcModule> e)
        {
            // Earlier keys are cleared so the lookup opens without a preselection.
            if (e.EntityView._listeEBAcchusLookupHelper.SelectedKeys != null)
            {
                e.EntityView._listeEBAcchusLookupHelper.SelectedKeys.Clear();
            }
            var result = e.EntityView._listeEBAcchusLookupHelper.Show();
            // Only a single non-null selected key is accepted. The key is cast to int to fetch the
            // element, and a failed fetch is thrown.
            if (result.Count == 1 && result[0] != null)
            {
                EBacchus eB = e.EntityView.ComptaMatProvider.EBacchusUIService.DonnerElement((int)result[0], out BusinessResult businessResult);
                e.EntityView.ThrowBusinessResult(businessResult);
                // An empty code leaves the current value untouched. Otherwise BeginEdit comes
                // first so the new code is part of the pending edit and can be cancelled.
                if (!string.IsNullOrEmpty(eB.Code))
                {
                    e.EntityView.CurrentItem.FamilleArticle.VinAlc.BeginEdit();
                    e.EntityView.CurrentItem.FamilleArticle.VinAlc.EBacchusCode = eB.Code;
                }
            }
        }

		/// <summary>
		/// Runs at VinAlc validation and adds to e.BusinessResult, in this order: a warning about
		/// the CRD capsule, the fiscal label against the degree range, the acquitted-only option
		/// against selected duties, and the portal-specific checks. It then records whether an
		/// existing family moves from autonomous lots to managed lots.
		/// </summary>
		void VinAlcViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<VinAlc, VinAlcView> e)
		{
            //Interdiction de modifier un article utilisé en capsule cpt ar en paramètre cuverie/mgx
            if (e.EntityView.UpdatingEntity.EstSansCapsuleCRD != e.EntityView.Entity.EstSansCapsuleCRD && e.EntityView.UpdatingEntity.EstSansCapsuleCRD == true)
            {
                string EstDeclareArticlePourAchatCapsuleCRD = "";
                BusinessResult result;
                // A non-empty return means the article is declared for capsule purchases. The
                // returned string becomes the argument of the message, and the violation is raised
                // as a warning, so it does not block the save by itself.
                EstDeclareArticlePourAchatCapsuleCRD = ArticleInteropServiceProxy.Instance.RetournerArticCapsuleCptAr(e.EntityView.UpdatingEntity.Code, out result);
                if (!string.IsNullOrEmpty(EstDeclareArticlePourAchatCapsuleCRD))
                {
                    result.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["EstSansCapsuleCRD"].Violations.Add(
                        BusinessErrorKindsComptaMat.VinAlc.ModifImpossibleArticCapsuleCptAr,
                        BusinessViolationLevel.Warning,
                        BusinessErrorResComptaMat.VinAlc.ModifImpossibleArticCapsuleCptAr,
                        EstDeclareArticlePourAchatCapsuleCRD);
                }
                // The proxy result is merged only when it carries violations, so a clean call adds
                // nothing to the validation result.
                if (result.HasViolations())
                {
                    e.BusinessResult.Merge(result);
                }
            }
            //Vérification de l'adéquation entre le code INAO pour la variante ET le libellé fiscal
            if (!string.IsNullOrWhiteSpace(e.EntityView.DematLibelleFiscal))
			{
                // Runs only when a fiscal label is set and it is found among the dematerialisation
                // labels. The degree range is looked up by the stored VinAlc Id, so a family that
                // has never been saved normally finds no range.
                var resultTypeLibelleFiscal = ComptaMatProvider.DRMDematLibelleFiscalUIService.DonnerElement(e.EntityView.DematLibelleFiscal);
                if (CheckBusinessResult(resultTypeLibelleFiscal) && resultTypeLibelleFiscal.Value != null)
                {
                    var resultIntervalleVinAlc = ComptaMatProvider.VinAlcIntervalleDegreUIService.DonnerElement(CurrentItem.FamilleArticle.VinAlc.Id);
                    if (CheckBusinessResult(resultIntervalleVinAlc) && resultIntervalleVinAlc.Value != null)
                    {
                        // The compatibility rule is skipped when neither a minimum nor a maximum
                        // degree is set. Example: min null and max 15 still runs the rule; both
                        // null skips it.
                        if (resultIntervalleVinAlc.Value.DegreMax != null || resultIntervalleVinAlc.Value.DegreMin != null)
                        {
                            VinAlc entiteMetier = e.EntityView.Entity;
                            // Contrôles de vérification uniquement si l'un des deux degrés est renseigné.
                                e.BusinessResult.Merge(VinAlcRules.ControlerCompatibiliteLibelleFiscalPourVinAlc(resultTypeLibelleFiscal.Value, entiteMetier, resultIntervalleVinAlc.Value));
                        }
                    }
                }
            }
            //Vérification qu'il n'y a aucune taxe de coché si l'on choisit l'option des alcools purs unqiuement
            if (e.EntityView.UniquementAcquittes)
			{
                // The check reads the edited duty lines (UpdatingEntity), not the last saved
                // state, so a selection made in this edit is caught.
                if (base.CurrentItem.UpdatingEntity.DroitsTaxesVisuels.Exists(d => d.Selectionne == true))
				{
                    e.BusinessResult.AddError<bool>(() => e.EntityView.UniquementAcquittes,
                                                    BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible,
                                                    BusinessErrorResComptaMat.VinAlc.ActivationUniquementAcquitteImpossibleDroitsTaxes);
				}
			}
            //Vérification spécificité portail démat
            e.BusinessResult.Merge(ControlerPortailDemat());

            #region Vérifeir passage en autonomie des lots automatiques lors d'un affichage en modification
            // Applies only to an already stored family whose saved mode is Autonome and whose
            // edited mode is Gerer. The flag only triggers the confirmation in
            // VerifierAvertissementLotsAutomatique; it does not block validation.
            if (!e.EntityView.IsAdded && !e.EntityView.IsAdding
                && e.EntityView.Entity.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Autonome
                && e.EntityView.UpdatingEntity.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Gerer)
            {
                EstGestionLotsCommercialisablesDevenuAutomatique = true;
            }
            #endregion Fin Vérifeir passage en autonomie des lots automatiques lors d'enregistrement d'un affichage en modification
        }

        /// <summary>
        /// Builds, for each fiscal entity, whether its last DRM was sent with a dematerialised
        /// balance, derives portal and declarant-status pairs from that, and checks the edited
        /// VinAlc against them. Any failed service call returns at once with what has been merged
        /// so far. Example: entities A and B, where A's parameters have EstDematDRM and A's last
        /// DRM has BalanceDematEnvoye, give {A: true, B: false}.
        /// </summary>
        private BusinessResult ControlerPortailDemat()
        {
            BusinessResult result = new BusinessResult();
            var listeEntrFisc = InstanceFor<EntrFiscUIService>().DonnerListe();
            result.Merge(listeEntrFisc);
            if (!result.IsSuccess)
            {
                return result;
            }
            var listeParamEntrFisc = InstanceFor<ParamEntrFiscUIService>().DonnerListe();
            result.Merge(listeParamEntrFisc);
            if (!result.IsSuccess)
            {
                return result;
            }

            Dictionary<Guid, ParamEntrFisc> dicoParametreEntreprise = new Dictionary<Guid, ParamEntrFisc>();
            Dictionary<Guid, bool> dicoDocument = new Dictionary<Guid, bool>();
            foreach (var entrFisc in listeEntrFisc.Value)
            {
                // Every fiscal entity starts at false. Dictionary.Add throws ArgumentException on
                // a repeated Id, so Ids must be unique.
                dicoDocument.Add(entrFisc.Id, false);
            }
            foreach (var param in listeParamEntrFisc.Value)
            {
                // Parameter Ids must also be unique for the same reason.
                dicoParametreEntreprise.Add(param.Id, param);
                if (param.EstDematDRM)
                {
                    // Only the first fiscal entity linked to this parameter record is used.
                    var entrFisc = listeEntrFisc.Value.ToList().Find(ef => ef.ParamEntrFiscId.IsEqual(param.Id));
                    if (entrFisc != null)
                    {
                        // Only the latest DRM of that entity is checked. A null DRM leaves the
                        // entity at false.
                        var drm = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(entrFisc.Id, out BusinessResult resDrm);
                        result.Merge(resDrm);
                        if (!result.IsSuccess)
                        {
                            return result;
                        }
                        if (drm != null)
                        {
                            if (drm.BalanceDematEnvoye)
                            {
                                dicoDocument[entrFisc.Id] = true;
                            }
                        }
                    }
                }
            }

            // The parameter dictionary and the per-entity flags built above are the inputs of the
            // pairing rule.
            var listeParamPortail = DematerialisationRules.DonnerCouplePortalStatutDeclarant(listeEntrFisc.Value, dicoParametreEntreprise, dicoDocument);

            var listVinAlc = new List<VinAlc>();
            // Only the edited state of the current VinAlc is checked, wrapped in a one-item list.
            listVinAlc.Add(base.CurrentItem.FamilleArticle.VinAlc.UpdatingEntity);
            result.Merge(DematerialisationRules.ControlerListeVinAlcPourPourSpecificitePortail(listeParamPortail, listVinAlc));
            return result;
        }

        /// <summary>
        /// Modification du NePasMontrerListeArticle dans l'entité métier FamArt pour la persistance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NePasMontrerListeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            // The flag is copied to the FamArt only during an edit, so a value pushed while
            // loading does not mark the family as modified.
            if (IsEditing)
            {
                CurrentItem.FamilleArticle.NePasMontrerListe = e.EntityView.NePasMontrerListe;
            }
        }

        /// <summary>
        /// Init Libellé sur FamArt pour persistance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LibelleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            // BeginEdit opens an edit on the FamArt so its label follows the VinAlc label. This is
            // the label saved with the family and shown in the navigation list.
            CurrentItem.FamilleArticle.BeginEdit();
            CurrentItem.FamilleArticle.Libelle = e.CurrentValue;
        }

        /// <summary>
        /// Init Code sur FamArt pour persistance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            // Same pattern for the code; the FamArt code is also what ChargerUneFamille and
            // navigation selection match on.
            CurrentItem.FamilleArticle.BeginEdit();
            CurrentItem.FamilleArticle.Code = e.CurrentValue;
        }

        private void NotifierChangementCache()
        {
            // Notifies four visibility channels and invalidates four cached lists so other screens
            // reload the families and wine/alcohol data. Called after a successful save and after
            // a successful delete.
            VisibiliteComptaMatUIService.NotifierChangementVisibilite(VisibiliteComptaMatEnum.VisiListeFavori);            
            VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.ListeArticleVin);
            VisibiliteComptaMatUIService.NotifierChangementVisibilite(VisibiliteComptaMatEnum.VisiListeVinAlc);
            VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.CuveeVin);            
            ParametreComptaMatDataProvider().VinAlcUIService.InvaliderListe();
            ProduitDataProvider.FamArtUIService.InvaliderListe();
            ProduitDataProvider.ProduitVracVinAlcUIService.InvaliderListe();
            ParametreComptaMatDataProvider().DRMDematLibelleCielUIService.InvaliderListe();
        }

		private BusinessResult SaveExecutedAjouterModifier(ExecutedEventArgs e)
		{
            BusinessResult result = new BusinessResult();
            // An added item goes through AjouterFamVinAlc, a modified one through
            // ModificationFamVinAlc, and an unchanged one does nothing. Errors on the add path are
            // thrown inside AjouterFamVinAlc, so the returned result only carries what the modify
            // path merged.
            if (CurrentItem.IsAdded)
			{
				AjouterFamVinAlc(e);

				if (e.Success == true)
				{
					// A new list entry is built from the saved code, label and Id. EnCreation is
					// then cleared so the VinAlc is treated as existing from now on.
					Manager.AjouterElement(new FamArtListe() { Code = CurrentEntity.FamilleArticle.Code, Libelle = CurrentEntity.FamilleArticle.Libelle, Id = CurrentEntity.FamilleArticle.Id });
					CurrentItem.FamilleArticle.VinAlc.EnCreation = false;
				}
			}
			else if (CurrentItem.IsModified)
			{
				result.Merge(ModificationFamVinAlc(e));
			}
            return result;
		}

        private BusinessResult SaveExecutedLotCommercialisable()
        {
            // When the VinAlc manages cave register lots (Gerer) and no lot exists yet with the
            // commercial lot code, a free lot is created with a new Guid and the commercialisable
            // type. If a lot already has that code, nothing is created. It is called whether or
            // not the add or modify succeeded.
            BusinessResult result = new BusinessResult();
            //Mise en place d'un lot commercialisable en mode libre si le code "lot commercialisable " n'est pas déjà pris par une cave
            if (CurrentItem.FamilleArticle.VinAlc.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Gerer)
            {
                var lotCommercialisable = InstanceFor<LotUIService>().DonnerElementParCode(StockCst.CodeLot_cst.Commerc, out BusinessResult businessResult);
                result.Merge(businessResult);
                if (result.IsSuccess && lotCommercialisable == null)
                {
                    ListeLotParam listeLotParam = new ListeLotParam();
                    listeLotParam.LotId = Guid.NewGuid();
                    listeLotParam.CodeLot = StockCst.CodeLot_cst.Commerc;
                    listeLotParam.TypeCommercialisation = ComptaMat.Declarations.TypeCommercialisationEnum.Commercialisable.GetNumericValue();
                    LotInteropServiceProxy.Instance.CreerLotLibre(listeLotParam, out BusinessResult loadResult);
                    result.Merge(loadResult);
                }
            }
            return result;
        }

		/// <summary>
		/// Evénement Manager_SaveExecuted. Permet la saisie Modification des familles vins/alcools et la navigation en mode affichage
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">Manager_SaveExecutedEventArgs - Entre autre E.Succes = true|false. Si E.Success = false l'entité métier familleArticle est null</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
            // If the user cancels the confirmation, e.Success becomes false and nothing below
            // runs, so no save happens.
            e.Success = VerifierAvertissementLotsAutomatique();
            if (e.Success)
            {
                BusinessResult result = new BusinessResult();
                //JIRA 504 : Si passage du typeVinAlc de biere <à> à une autre valeur, on propose à l'utilisateur de sélectionner le TypeBrasserie de son dossier.
                bool ExistVinAlcTypeBiere = false;
                // Read before the save, so it tells whether another beer VinAlc already existed.
                // Example: if this family becomes the first beer, ExistVinAlcTypeBiere stays false
                // and the brewery type choice is offered after the save.
                if (CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.Value == ComptaMat.Parametre.ParametreCst.TypeVinAlcCode.Biere)
                {
                    var resultExisVinAlcTypeBiere = ComptaMatProvider.VinAlcUIService.ExisteVinAlcBiere();
                    if (CheckBusinessResult(resultExisVinAlcTypeBiere))
                    {
                        ExistVinAlcTypeBiere = resultExisVinAlcTypeBiere.Value;
                    }
                }

                result.Merge(SaveExecutedAjouterModifier(e));
                if (e.Success)
                {
                    if (CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.Value == ComptaMat.Parametre.ParametreCst.TypeVinAlcCode.Biere && !ExistVinAlcTypeBiere)
                    {
                        //On modifie le type brasserie dans le cas où aucun article enregistré n'avait ce type de vin/alc avant la modification actuelle
                        ProposerModificationTypeBrasserie();
                    }
                    // After a successful save, in this order: caches are refreshed, the cuve
                    // movement rights are reloaded, the legends are notified, and the VCI copies
                    // and the VCI code's right type are refreshed from the saved values.
                    NotifierChangementCache();
                    GestionComDroit.Instance.ChargerFonction(GestionComDroitCst.MouvementCuveeFenetre);
                    NotifierModificationsLegende();
                    _gestionVCI = CurrentItem.FamilleArticle.VinAlc.GestionVCI;
                    _codeVCI = CurrentItem.FamilleArticle.VinAlc.CodeVCI;                    
                    CurrentItem.FamilleArticle.VinAlc.CodeVCIRightType = RightTypeHelper.ReadOnlyToRightType(this._gestionVCI);
                }
                // The result is collected and reported through CheckBusinessResult rather than
                // thrown, so lot creation errors do not undo the save.
                result.Merge(SaveExecutedLotCommercialisable());
                CheckBusinessResult(result);
            }
		}

        private bool VerifierAvertissementLotsAutomatique()
        {
            // The message appears only for an existing item with a pending move to managed lots.
            // OK clears the flag and allows the save. Any other answer, with Cancel as the
            // default, returns false and keeps the flag, so the question comes back at the next
            // save.
            if (!CurrentItem.IsAdded && !CurrentItem.IsAdding && EstGestionLotsCommercialisablesDevenuAutomatique)
            {
                // Avertissement lorsque l'on passe en mode de gestions des lots de manière autonome
                MessageBoxResult messageResult = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.AvertissementPassageLotsAutomatique"), MessageBoxButton.OKCancel, MessageBoxResult.Cancel);
                if (messageResult != MessageBoxResult.OK)
                {
                    return false;
                }
                EstGestionLotsCommercialisablesDevenuAutomatique = false;
            }
            return true;
        }

		private BusinessResult ModificationFamVinAlc(ExecutedEventArgs e)
		{
            BusinessResult result = new BusinessResult();
            bool estModifNePasMontrer = false;
			FamArt familleVinAlc = null;
			// Only a family now marked as not visible is reloaded from the store, to learn whether
			// it was visible before. estModifNePasMontrer is true only for a visible-to-hidden
			// change.
			if (CurrentEntity.FamilleArticle.Visibilite == false)
			{
				familleVinAlc = ProduitDataProvider.FamArtUIService.DonnerElement(CurrentEntity.FamilleArticle.Id, out BusinessResult resultLoad); result.Merge(resultLoad);
                estModifNePasMontrer = familleVinAlc != null && familleVinAlc.Visibilite && CurrentEntity.FamilleArticle.Visibilite == false;
			}

            // The save runs first; stock activation and the list update below depend on its
            // e.Success.
            EnregistrerFamVinAl(e);
			if (e.Success == true)
			{
				// The stock services run only when a lot flag differs from the copy taken at load
				// and the family has an Id.
				if (_gereStockLotVrac != CurrentItem.FamilleArticle.StockDetailLotVrac || _gereStockLotTireBouche != CurrentItem.FamilleArticle.StockDetailTireBouche)
				{
                    if (CurrentItem.FamilleArticle.Id.IsNullOrEmpty() == false)
                    {
                        result.Merge(ActivationsStockLotFamVinAlc());
                    }
				}
			}

			if (e.Success == true)
			{
                // The navigation entry is refreshed with the saved code and label.
                Manager.ModifierElement(new FamArtListe() { Code = CurrentEntity.FamilleArticle.Code, Libelle = CurrentEntity.FamilleArticle.Libelle, Id = CurrentEntity.FamilleArticle.Id });
                // After a visible-to-hidden change, the user can also hide the family's articles.
                // The dialog is shown only in that case, and only Yes calls the proxy.
                if (estModifNePasMontrer && DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Produits.SaisieFamArt.NePlusMonterArticle"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
				{
					ArticleInteropServiceProxy.Instance.NePlusMontrerArticleFamille(CurrentEntity.FamilleArticle.Id, out BusinessResult resultMtn); result.Merge(resultMtn);
                }
			}
            return result;
		}

		private BusinessResult ActivationsStockLotFamVinAlc()
		{
            BusinessResult result = new BusinessResult();
            // The product is found from the family Id. Everything below runs only when that load
            // succeeded, and this includes refreshing the flag copies at the end.
            var produit = ServiceProviderHelper<IProduitService>.Instance.ChargerProduitSuivantFamPdtId(CurrentItem.FamilleArticle.Id.Value, out BusinessResult resultLoadProd); result.Merge(resultLoadProd);

            if (result.IsSuccess)
			{
				// && binds tighter than ||: the bottled change only counts when bottled goods are
				// shown, whereas any bulk change always counts.
				if (TireBoucheVisible == Rights.RightType.Active && _gereStockLotTireBouche != CurrentItem.FamilleArticle.StockDetailTireBouche || _gereStockLotVrac != CurrentItem.FamilleArticle.StockDetailLotVrac)
				{
                    // The activation call chooses between both flags, bulk only and bottled only.
                    result.Merge(ActivationStockLotTireBoucheEtOuVrac(produit.Id));
                    if (result.IsSuccess)
					{
						// Deactivation follows only when a flag went from true to false. The
						// current flags are passed, so the service knows which lot kinds stay on.
						// Example: bottled true to false with bulk unchanged and true deactivates
						// with (vrac true, tireBouche false).
						if ((!CurrentItem.FamilleArticle.StockDetailTireBouche && _gereStockLotTireBouche != CurrentItem.FamilleArticle.StockDetailTireBouche)
							|| (!CurrentItem.FamilleArticle.StockDetailLotVrac && _gereStockLotVrac != CurrentItem.FamilleArticle.StockDetailLotVrac))
						{
							ServiceProviderHelper<IStockService>.Instance.DesactiverGestionStockLot(produit.Id, true, CurrentItem.FamilleArticle.StockDetailLotVrac, CurrentItem.FamilleArticle.StockDetailTireBouche, out BusinessResult resultDesac);
                            result.Merge(resultDesac);
						}
					}
				}

				// When any lot detail is now on, the user is offered the inventory form for this
				// single product.
				if (CurrentItem.FamilleArticle.StockDetailLotVrac || CurrentItem.FamilleArticle.StockDetailTireBouche)
				{
					if (DialogBox.ShowDeletingWarning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.SaisirInventaire")) == MessageBoxResult.Yes)
					{
						List<Guid> produitId = new List<Guid>();
						produitId.Add(produit.Id);
                        SaisieInventaireFormProxy.Instance.OuvrirAvecSelectionProduits(produitId);
					}
				}

				// The copies now match the saved flags, so the next save only reacts to new
				// changes.
				_gereStockLotVrac = CurrentItem.FamilleArticle.StockDetailLotVrac;
				_gereStockLotTireBouche = CurrentItem.FamilleArticle.StockDetailTireBouche;
			}
            return result;
		}

        /// <summary>
        ///  Active les options sur Lot et/ou Tirés bouchés
        /// </summary>
        /// <param name="produitId"></param>
        private BusinessResult ActivationStockLotTireBoucheEtOuVrac(Guid produitId)
        {
            BusinessResult result = new BusinessResult();
            // When both flags changed, the combined activation runs. When bulk was just turned on,
            // only bulk runs. Every other case, including a bulk flag turned off, falls to the
            // bottled call. Example: vrac false to true and bottled false to true takes the first
            // branch; vrac false to true with bottled unchanged takes the second.
            if (_gereStockLotTireBouche != CurrentItem.FamilleArticle.StockDetailTireBouche && _gereStockLotVrac != CurrentItem.FamilleArticle.StockDetailLotVrac)
			{
				// EstLogicielViticole is passed to each of the three activation calls, so the
				// service can adjust activation to the viticultural software.
				ServiceProviderHelper<IStockService>.Instance.ActiverProduitGestionStockLot(produitId, true, UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole, out BusinessResult resultStock);
                result.Merge(resultStock);
            }
			else if (result.IsSuccess && CurrentItem.FamilleArticle.StockDetailLotVrac && _gereStockLotVrac != CurrentItem.FamilleArticle.StockDetailLotVrac)
			{
				ServiceProviderHelper<IStockService>.Instance.ActiverProduitVracGestionStockLotVrac(produitId, UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole, out BusinessResult resultStock);
                result.Merge(resultStock);
            }
			else
			{
				ServiceProviderHelper<IStockService>.Instance.ActiverProduitVracGestionStockLotTireBouche(produitId, UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole, out BusinessResult resultStock);
                result.Merge(resultStock);
			}
            return result;
        }

        /// <summary>
        /// Méthode d'affichage de la modal de choix de TypeBrasserie si le vin/alc créé est une bière.
        /// </summary>
        private void ProposerModificationTypeBrasserie()
        {
            // The chosen brewery type is written to every fiscal entity, and each is saved with a
            // journal context built from the folder and client contexts.
            var typeBrasserie = SaisieSelectionTypeBrasserieFormProxy.Instance.ShowModal();
            var resultEntr = ComptaMatProvider.EntrFiscUIService.DonnerListe();
            if (CheckBusinessResult(resultEntr))
            {
                if (!EnumerableHelper.IsNullOrEmpty(resultEntr.Value))
                {
                    BusinessResult resultSave = new BusinessResult();
                    ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, Lanlavik.Progiciel.ServiceModel.ClientContext.Current);
                    foreach (var item in resultEntr.Value)
                    {
                        item.TypeBrasserie = typeBrasserie;
                        resultSave.Merge(ServiceProviderHelper<IEntrFiscService>.Instance.SauverEntrFisc(item, contexteJournal));
                        // The check runs on the accumulated result, so the first failed save stops
                        // the loop. Entities already saved keep the new type.
                        if (CheckBusinessResult(resultSave) == false)
                        {
                            break;
                        }
                    }
                    //JIRA 504 : On recharge la famille VinAlc
                    if (resultSave.IsSuccess)
                    {
                        // The family is reloaded only when all saves succeeded. The reload
                        // rebuilds the duty lines, so their visibility follows the new brewery
                        // types.
                        ChargerUneFamille(CurrentItem.FamilleArticle.Code);
                    }
                }
            }
        }

		private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
		{
			// The code is read before deletion so the navigation memory entry can still be found
			// afterwards.
			string codeFamille = CurrentEntity.FamilleArticle.Code;
			FamArtInteropServiceProxy.Instance.SupprimerFamilleVinAlc(CurrentEntity.FamilleArticle, out BusinessResult result);
			// Only a result without violations counts as a success. Any violation, warnings
			// included, is thrown and the item stays in the list.
			if (result.HasViolations() == false)
			{
				_navigationMemoire.Supprimer(codeFamille);
				Manager.SupprimerElementCourant();
				e.Success = true;
			}
			else
			{
				ThrowBusinessResult(result);
				e.Success = false;
			}
            if (e.Success)
            {
                NotifierChangementCache();
            }
		}

		private void FamVinAlcViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FamVinAlcVisuel, FamVinAlcVisuelView> e)
		{
            // A new family gets an empty VinAlc and an empty INAO product, so bindings on INAO
            // fields have an object to write into. It is typed as a wine/alcohol family and
            // stocked by volume.
            var familleArticle = new FamArt();
            familleArticle.VinAlc = new ComptaMat.Parametre.VinAlc();
            familleArticle.VinAlc.INAOProduit = new ComptaMat.Parametre.INAOProduit();
            familleArticle.TypeFamArt = ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL;
            familleArticle.UniteStockId = StockCst.UniteStockCode.Volume;

            e.NewEntity.FamilleArticle = familleArticle;
			// The duty list is built before the view uses the entity. Lines from the reference
			// list start unselected.
			AjouterDroitsTaxesDisponibles(e.NewEntity);
            e.EntityView.FamilleArticle.VinAlc.AffecterInterface(this);
            //Trie droits taxes
            TrierListeDroitsTaxes();
		}

        private void FamVinAlcVisuelViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<FamVinAlcVisuel, FamVinAlcVisuelView> e)
        {
            //Trie droits taxes
            TrierListeDroitsTaxes();
        }

        /// <summary>
        /// Selecting a line unselects every other line of the same duty type, so at most one stays
        /// selected per type. The label is recomputed for both selecting and unselecting. Example:
        /// selecting B unselects A when both are VIGNETTE_SECU lines; CIRCULATION lines are
        /// untouched.
        /// </summary>
        private void SelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView, bool> e)
        {
            if (e.CurrentValue)
            {
                foreach (var item in CurrentItem.DroitsTaxesVisuels.Where(d => d.DroitsTaxes.DroitsTaxesDouaneTypeId.Equals(e.EntityView.DroitsTaxes.DroitsTaxesDouaneTypeId) && !d.DroitsTaxes.Id.Equals(e.EntityView.DroitsTaxes.Id)))
                {
                    if (!item.IsEditing)
                    {
                        item.BeginEdit();
                    }
                    item.Selectionne = false;
                }
            }
            MettreAJourLibelleFiscal();
        }

        /// <summary>
        /// Met à jour le champ DematLibelleFiscal avec la taxe sélectionnée. (Le null est pris en compte)
        /// </summary>
        private void MettreAJourLibelleFiscal()
		{
			// The edited duty lines are read (UpdatingEntity), so selections changed in this edit
			// are included.
			List<DroitsTaxesDouane> lstDroitsTaxesDouanesVisuelsSelect = CurrentItem.UpdatingEntity.DroitsTaxesVisuels.Where(droitsTaxesVisuels => droitsTaxesVisuels.Selectionne).Select(droitsTaxesVisuels => droitsTaxesVisuels.DroitsTaxes).ToList();
			// The label is derived from quality, type, selected duties, country and the per-grape
			// split flag. Any of these changes calls this method again.
			string libelle = VinAlcRules.DonnerLibelleFiscal(CurrentItem.FamilleArticle.VinAlc.QualiteAlcId, CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId,
															 lstDroitsTaxesDouanesVisuelsSelect, CurrentItem.FamilleArticle.VinAlc.PaysId, CurrentItem.FamilleArticle.VinAlc.SeparerVinCepageComptaMat);
			// An empty or whitespace result leaves the current fiscal label unchanged; a label is
			// never cleared here.
			if (!string.IsNullOrWhiteSpace(libelle))
			{
                // The derived label must exist as a dematerialisation fiscal label; an unknown
                // label is not applied.
                var resultTypeLibelleFiscal = ComptaMatProvider.DRMDematLibelleFiscalUIService.DonnerElement(libelle);
                if (CheckBusinessResult(resultTypeLibelleFiscal) && resultTypeLibelleFiscal.Value != null)
                {
                    var resultIntervalleVinAlc = ComptaMatProvider.VinAlcIntervalleDegreUIService.DonnerElement(CurrentItem.FamilleArticle.VinAlc.Id);
                    if (CheckBusinessResult(resultIntervalleVinAlc))
                    {
                        // Contrôles de compatibilité uniquement utiles si on a pas encore de libellé fiscal pour ce Vin/Alc.
                        if (resultIntervalleVinAlc.Value == null || VinAlcRules.EstLibelleFiscalCompatiblePourVinAlc(resultIntervalleVinAlc.Value, resultTypeLibelleFiscal.Value))
                        {
                            if (!CurrentItem.FamilleArticle.VinAlc.IsEditing)
                            {
                                CurrentItem.FamilleArticle.VinAlc.BeginEdit();
                            }
                            CurrentItem.FamilleArticle.VinAlc.DematLibelleFiscal = libelle;
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Détermine la Taxe
		/// </summary>
		private void DeterminerTaxe()
		{
			// Runs only in a France application, with a type set, and not for an aperitif cider
			// that has no quality. In any other case the selection is left as it is.
			if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
			{
				if (CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.HasValue)
				{
					//Chercher dans la liste des types vins/alcools celui qui a été choisi par la famille
					if (CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.Value != ParametreCst.TypeVinAlcCode.APERITIF_Cidre || !string.IsNullOrEmpty(CurrentItem.FamilleArticle.VinAlc.QualiteAlcId)) // Un apéritif cidre sans qualité n'est pas traité ici.
					{
						TypeVinAlc typeVinAlc = null;
						// The type list is fetched from the service on each call, through
						// ListeTypeVinAlc.
						typeVinAlc = ListeTypeVinAlc.Find(tva => tva.Id == CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.Value);

						//S'il est dans la liste, désélectionner toutes les taxes sèlectionnées au départ
						if (typeVinAlc != null && CurrentItem.DroitsTaxesVisuels.IsEditing)
						{
							((IEditableObject)CurrentItem.DroitsTaxesVisuels).CancelEdit();
						}
						// The && operators short-circuit, so the Yes/No dialog appears only when
						// pure alcohol applies, the product is not exempt from the security stamp,
						// and the type is not automatically subject to it. Example: for a type
						// where EstAlcoolFortSoumisVignetteSecu is true, the result is true with
						// no dialog.
						bool estConcerneParAlcoolPur =
								VinAlcRules.EstConcerneParAlcoolPur(typeVinAlc.Id, CurrentItem.FamilleArticle.VinAlc.QualiteAlcId, CurrentItem.FamilleArticle.VinAlc.DematLibelleFiscal)
								&& !VinAlcRules.EstAlcoolFortNonSoumisVignetteSecu(typeVinAlc.Id, CurrentItem.FamilleArticle.VinAlc.QualiteAlcId)
								&& (VinAlcRules.EstAlcoolFortSoumisVignetteSecu(typeVinAlc.Id) || DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Produits.SaisieFamArt.VinAlcSoumisVignette"), MessageBoxButton.YesNo) == MessageBoxResult.Yes);

						// Cas spécifique au TypeVinAlc = APERITIF et au cidre
						// Si le cidre est une AOP, il faut lui attribuer directement les vignettes sécu en alcool intermédiaire.
						// Les autres cas seront traités par la qualitéAlcIDProperty_changed. (ou la fonction de chargement)
						string codeSRowCategPdtImpo;
						// An AOP aperitif cider is taxed under the intermediate category. Any
						// other type uses its own taxable category.
						if (typeVinAlc != null && typeVinAlc.Id == ParametreCst.TypeVinAlcCode.APERITIF_Cidre && Lanlavik.GC.Common.StringHelperGc.CompareNullable(CurrentItem.FamilleArticle.VinAlc.QualiteAlcId, ParametreCst.QualitesAlcCode.AOP)==0)
						{
							codeSRowCategPdtImpo = ParametreCst.CategPdtImposableCode.Intermediaire;
						}
						else
						{
							codeSRowCategPdtImpo = typeVinAlc.CategPdtImposableId;
						}

						//Sélectionner la taxe correspondante au type de VinAlc dans la liste de ceux déjà affichés
						foreach (var droitTaxeVisu in CurrentItem.DroitsTaxesVisuels)
						{
							//Tout désélectionner au départ
							droitTaxeVisu.Entity.Selectionne = false;
							//Si les droits et taxes correspondent au type de VinAlc sélectionné
							if (codeSRowCategPdtImpo == droitTaxeVisu.DroitsTaxes.CategPdtImposableId)
							{
								// For a VIN_TRANQUILLE type, only the CIRCULATION line of the
								// matching category can be selected; the other matching lines are
								// forced off.
								if ((CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.Value != ParametreCst.TypeVinAlcCode.VIN_TRANQUILLE || droitTaxeVisu.DroitsTaxes.DroitsTaxesDouaneTypeId == ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION))
								{
									if (droitTaxeVisu.DroitsTaxes.DroitsTaxesDouaneTypeId == ParametreCst.DroitsTaxesDouaneTypeCode.VIGNETTE_SECU)
									{
										// A security stamp line of the matching category is
										// selected only for these categories, and only when
										// estConcerneParAlcoolPur is true. For any other category
										// it stays off from the reset above.
										if (droitTaxeVisu.DroitsTaxes.CategPdtImposableId == ParametreCst.CategPdtImposableCode.VDN
                                                || droitTaxeVisu.DroitsTaxes.CategPdtImposableId == ParametreCst.CategPdtImposableCode.Intermediaire
                                                || droitTaxeVisu.DroitsTaxes.CategPdtImposableId == ParametreCst.CategPdtImposableCode.Rhum
                                                || droitTaxeVisu.DroitsTaxes.CategPdtImposableId == ParametreCst.CategPdtImposableCode.BiereSup18
                                                || droitTaxeVisu.DroitsTaxes.CategPdtImposableId == ParametreCst.CategPdtImposableCode.AUTRE)
										{
											droitTaxeVisu.Entity.Selectionne = estConcerneParAlcoolPur;
										}
									}
									else
									{
										// Every other matching line, such as the circulation or
										// excise duties of the category, is selected.
										droitTaxeVisu.Entity.Selectionne = true;
									}
								}
								else
								{
									droitTaxeVisu.Entity.Selectionne = false;
								}
							}
                            else if (codeSRowCategPdtImpo == ParametreCst.CategPdtImposableCode.BiereSup18 && DroitsTaxesDouaneRules.EstCategoriePdtImposableLieeTypeBrasserie(droitTaxeVisu.DroitsTaxes.CategPdtImposableId))
                            {
                                // Beer duty lines tied to a brewery type are selected only when
                                // the type's category is BiereSup18; DeterminerTaxeBiere chooses
                                // among them.
                                droitTaxeVisu.Entity.Selectionne = DeterminerTaxeBiere(droitTaxeVisu.Entity);
                            }
                            else if (typeVinAlc != null)
							{
								// S'il y a Alcool pure et que le droits et taxe sélectionné est la vignette sécu et si la tva est différente de alcool sup à 25°
								if (estConcerneParAlcoolPur
                                        && codeSRowCategPdtImpo != ParametreCst.CategPdtImposableCode.VDN
                                        && codeSRowCategPdtImpo != ParametreCst.CategPdtImposableCode.Intermediaire
                                        && codeSRowCategPdtImpo != ParametreCst.CategPdtImposableCode.Rhum
                                        && codeSRowCategPdtImpo != ParametreCst.CategPdtImposableCode.BiereSup18
                                        && droitTaxeVisu.DroitsTaxes.DroitsTaxesDouaneTypeId == ParametreCst.DroitsTaxesDouaneTypeCode.VIGNETTE_SECU
										&& droitTaxeVisu.DroitsTaxes.CategPdtImposableId == ParametreCst.CategPdtImposableCode.AlcSup25)
								{
									// Pure-alcohol products outside the listed categories also get
									// the stamp line of the AlcSup25 category. Example: a spirit
									// whose category is not VDN, Intermediaire, Rhum or BiereSup18
									// gets that line selected when estConcerneParAlcoolPur is
									// true.
									droitTaxeVisu.Entity.Selectionne = true;
								}
							}
						}
						if (typeVinAlc != null)
						{
							// Values were written to each line's Entity directly, so the
							// collection view is refreshed to show them.
							CurrentItem.DroitsTaxesVisuels.Refresh();
						}
					}
				}
			}
		}

        /// <summary>
        /// Méthode utilisée pour chaque droitsTaxesdouanevisueldont la catégory est liée à une bière.
        /// Le context apppli est France et qu'il y a au moins un EntrFisc
        /// </summary>
        /// <param name="droitsTaxesDouaneVisuel"></param>
        /// <returns>La valeur à attribuer au Selectionne du droitsTaxesDouaneVisuel envoyé en paramètre.</returns>
        private bool DeterminerTaxeBiere(DroitsTaxesDouaneVisuel droitsTaxesDouaneVisuel)
        {
            // With no fiscal entity, or a failed call, the line is selected. Otherwise the
            // candidates are the beer lines whose brewery type is used by some fiscal entity. The
            // rate is taken for today's date, only the highest rate is kept, and the volume rule
            // then picks one line. Only that line returns true. Example: candidates at 3.5, 7.0
            // and 7.0 keep the two 7.0 lines; the volume rule picks one of them.
            bool selectionne = false;
            // On passe par ici seulement si on est le context Appli est France, ce qui s'explique par le fait que CurrentItem.TypeVinAlcId != null
            var result = ComptaMatProvider.EntrFiscUIService.DonnerListe();
            if (CheckBusinessResult(result) && !EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                //On récupère la liste des TypeBrasserie pour tous les EntrFisc du dossier
                var listeTypeBrasserieUtilises = result.Value.Select(entrFisc => entrFisc.TypeBrasserie);
                // On récupère la liste des Droits et taxes pour tous les VinAlcs pour lesquels le TypeBrasserie est présent dans le dossier
                var listeDroitTaxeDouanes = CurrentItem.DroitsTaxesVisuels.Where(droit => listeTypeBrasserieUtilises.Contains(DroitsTaxesDouaneRules.DonnerTypeBrasseriePourCodeCategPdtImposable(droit.DroitsTaxes.CategPdtImposableId))).Select(droit => droit.Entity.DroitsTaxes);
                // With candidates but none matching a used brewery type, every beer line returns
                // false.
                if (!EnumerableHelper.IsNullOrEmpty(listeDroitTaxeDouanes))
                {
                    // DateTime.Now makes the choice depend on the rate in force on the day of
                    // entry.
                    decimal tauxMax = listeDroitTaxeDouanes.Select(droit => DroitsTaxesDouaneRules.DonnerMontantDroitTaxesDouanePourDate(droit, DateTime.Now)).Max();
                    listeDroitTaxeDouanes = listeDroitTaxeDouanes.Where(d => DroitsTaxesDouaneRules.DonnerMontantDroitTaxesDouanePourDate(d, DateTime.Now) == tauxMax);
                    var droitTaxe = DroitsTaxesDouaneRules.DonnerDroitsTaxesDouaneAvecLePlusGrandVolume(listeDroitTaxeDouanes);
                    if (droitsTaxesDouaneVisuel.DroitsTaxes.Id == droitTaxe.Id)
                    {
                        selectionne = true;
                    }
                }
            }
            else
            {
                selectionne = true;
            }
            return selectionne;
        }

		void TypeVinAlcIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, int?> e)
		{
			// Clearing the type unselects every line and refreshes the view. The fiscal label is
			// not recomputed, so it keeps its previous value.
			if(e.CurrentValue == null)
			{
				foreach (var item in CurrentItem.DroitsTaxesVisuels)
				{
					item.Entity.Selectionne = false;
				}
				CurrentItem.DroitsTaxesVisuels.Refresh();
			}
			else
			{
                // The duties are set first, because the fiscal label is derived from the selected
                // lines.
                DeterminerTaxe();				
                MettreAJourLibelleFiscal();
			}
        }

        /// <summary>
        /// Event des changements de pays.
        /// </summary>
        /// <param name="sender">.</param>
		/// <param name="e">évènement d'update.</param>
        void PaysIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
        {
            // The country is one input of the fiscal label rule.
            MettreAJourLibelleFiscal();
        }

        void SeparerVinCepageComptaMatProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
        {
            // The per-grape split flag is another input of the fiscal label rule.
            MettreAJourLibelleFiscal();
        }

		/// <summary>
		/// Event QualiteAlcIdProperty_Changed
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">UpdatablePropertyChangedEventArgs / VinAlc, VinAlcView, string</param>
		void QualiteAlcIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
		{
			if (CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.HasValue)
			{
				// Only the aperitif cider type depends on quality for its taxes (an AOP cider
				// moves to the intermediate category), so only it recomputes duties here. The
				// label is recomputed for every type.
				if (CurrentItem.FamilleArticle.VinAlc.TypeVinAlcId.Value == ParametreCst.TypeVinAlcCode.APERITIF_Cidre)
				{
					DeterminerTaxe(); //Il faut mettre à jour les taxes de l'alcool adéquat (refaire la traduction entre la qualité pdt saisi et la categ pdt imposable)
				}
			}	
            MettreAJourLibelleFiscal();		
        }

        void VinAlcViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<VinAlc, VinAlcView> e)
		{
			BusinessResult result;
			//Chargement des communes de production
			var ResultCommunesProduction = ComptaMatProvider.CommuneProductionUIService.DonnerListeCommunesProduction();
			// The list is assigned only on success. The result is then thrown whatever it holds,
			// so a failure stops the rest of the initialization.
			if (ResultCommunesProduction.IsSuccess)
			{
				e.EntityView.ListeCommunesProduction = ResultCommunesProduction.Value;
			}
			ThrowBusinessResult(ResultCommunesProduction);

			//Affiche message si aucune commune de production trouvée
			var EntreFiscTeneurGestion = ComptaMatProvider.EntrFiscUIService.DonnerListe(out result).FirstOrDefault(c => c.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Acquittant);
			ThrowBusinessResult(result);
            var listeVinsAlc = ComptaMatProvider.VinAlcUIService.DonnerListe(out result).Count();
            ThrowBusinessResult(result);
            //Si aucune commune de production ET context appli est France ET Dossier est Teneur de gestion ET aucun vin/alcool existant
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance && EntreFiscTeneurGestion != null && e.EntityView.ListeCommunesProduction.Any() == false && listeVinsAlc == 0)
			{
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieVinAlc.ConseilCommune"), MessageBoxButton.OK);
			}

            // S'il y a un nombre maxi associé au code cpt Articles Famille VinAlcool, il applique ce nombre max sur le code famille article vin
            //On conserve le même nombre de caractères en affichage
            bool noMaxCharacterCodeArticle = ProduitDataProvider.CompoCodeUIService.EstNotionDansCompCode(ProduitCst.CompoCodeNotion.CpArticleFamilleVinAlc, out BusinessResult rslt);
            ThrowBusinessResult(rslt);
            // When the code composition contains the family-code notion, its character count
            // becomes the maximum length of both the code and the VCI code; otherwise both are
            // limited to 15. Example: NbCar 8 gives a maximum of 8 for both.
            if (noMaxCharacterCodeArticle)
            {
                var code = ProduitDataProvider.CompoCodeUIService.DonnerElementSuivantNotion(ProduitCst.CompoCodeNotion.CpArticleFamilleVinAlc, out BusinessResult br);
                ThrowBusinessResult(br);
                if (br.IsSuccess && code != null)
                {
                    // MaxLength is set on the shared property descriptors, so the limit applies to
                    // every view using them.
                    VinAlcView.CodeProperty.MaxLength = code.NbCar;
                    VinAlcView.CodeVCIProperty.MaxLength = code.NbCar;
                }
            }
            else
            {
                VinAlcView.CodeProperty.MaxLength = 15;
                VinAlcView.CodeVCIProperty.MaxLength = 15;
            }

            if (!e.EntityView.Id.IsNullOrEmpty())
            {
                // Ids missing from the bulk cache are fetched one at a time and added, so the next
                // display of the same VinAlc does not call the service. Add cannot collide here,
                // because TryGetValue just missed that key.
                if (DicoInfoDematCloture.TryGetValue(e.EntityView.Id, out VinAlcInfoDemat infoDemat))
                {
                    e.EntityView.InfoDematCloture = infoDemat;
                }
                else
                {
                    var resultDico = ServiceProviderHelper<IDRMService>.Instance.DonnerVinAlcInfoDematCloturePourListeVinAlcId(new List<Guid>() { e.EntityView.Id });
                    if (CheckBusinessResult(resultDico) && resultDico.Value != null && resultDico.Value.TryGetValue(e.EntityView.Id, out VinAlcInfoDemat infoVinAlc))
                    {
                        e.EntityView.InfoDematCloture = infoVinAlc;
                        DicoInfoDematCloture.Add(e.EntityView.Id, infoVinAlc);
                    }
                }                
            }
            // A new VinAlc, or one without closing info, gets an empty info object, so bindings
            // never see null.
            if (e.EntityView.InfoDematCloture == null)
            {
                e.EntityView.InfoDematCloture = new VinAlcInfoDemat();
            }

            // Reset on each load, so a pending move to managed lots from a previously shown family
            // does not trigger the warning.
            EstGestionLotsCommercialisablesDevenuAutomatique = false;
        }

        private void ModeGestionLotRegistreCaveProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, Lanlavik.GC.ComptaMat.Parametre.ModeGestionLotRegistreCaveEnum> e)
        {
            // Going back to Autonome cancels the pending warning. Switching to Gerer only sets it
            // during validation.
            if(e.CurrentValue == ModeGestionLotRegistreCaveEnum.Autonome)
            {
                EstGestionLotsCommercialisablesDevenuAutomatique = false;
            }
        }
		#endregion

		#region UI Form : InterfaceIVinAlc

		/// <summary>
		/// Chargement d'une famille
		/// </summary>
		/// <param name="codeACharger">Code famille à charger</param>
		/// <returns>
		///		-True si succès
		///		-False si chargement inexistant ou erreur
		/// </returns>
		public bool ChargerUneFamille(string codeACharger)
		{
			BusinessResult businessResult;
			FamArt familleArticle = FamArtInteropServiceProxy.Instance.ChargerFamVinAlcParCode(codeACharger, out businessResult);
			// Any violation, warnings included, is thrown and reported as false. A missing family,
			// or one without a VinAlc, returns false without a message.
			if (businessResult.HasViolations() == true)
            {
                ThrowBusinessResult(businessResult);
                return (false);
            }
			if (familleArticle != null && familleArticle.VinAlc != null)
			{
                // Chargement du cache avant d'ouvrir la liste dépendante
                ParametreComptaMatRequetesCache compteMatRequetesCache = new ParametreComptaMatRequetesCache();
                // The cache is loaded from the VinAlc's references before CurrentEntity is set, so
                // dependent lists in the view find their data already loaded.
                VinAlcRules.RemplirRequeteCache(familleArticle.VinAlc, compteMatRequetesCache);
                ComptaMatProvider.ChargerCache(compteMatRequetesCache, out BusinessResult cacheBusinessResult);
                ThrowBusinessResult(cacheBusinessResult);

                FamVinAlcVisuel famVinAlcVisuel = new FamVinAlcVisuel();
				// Traite le cas où le gestionnaire de mot-clé est null pour édition
				if (familleArticle.VinAlc.INAOProduit == null)
				{
					familleArticle.VinAlc.INAOProduit = new INAOProduit();
				}
				famVinAlcVisuel.FamilleArticle = familleArticle;
				AjouterDroitsTaxesDisponibles(famVinAlcVisuel);
				// Setting CurrentEntity is what makes CurrentItem point to this family; the lines
				// below rely on it.
				CurrentEntity = famVinAlcVisuel;
                CurrentItem.FamilleArticle.VinAlc.AffecterInterface(this);
                CurrentItem.FamilleArticle.VinAlc.EnCreation = false;
				//Trie droits taxes
				TrierListeDroitsTaxes();
				// These copies are the baseline that ModificationFamVinAlc and the save handler
				// compare against.
				_gereStockLotTireBouche = CurrentItem.FamilleArticle.StockDetailTireBouche;
				_gereStockLotVrac = CurrentItem.FamilleArticle.StockDetailLotVrac;
				_gestionVCI = CurrentItem.FamilleArticle.VinAlc.GestionVCI;
				_codeVCI = CurrentItem.FamilleArticle.VinAlc.CodeVCI;
				CurrentItem.FamilleArticle.VinAlc.CodeVCIRightType = RightTypeHelper.ReadOnlyToRightType(this._gestionVCI);
				return (true);
			}
			return (false);
		}

        /// <summary>
        /// Chargement d'une famille
        /// </summary>
        /// <param name="familleArticle">Famille à charger</param>
        /// <returns>
        ///		-True si succès
        ///		-False si chargement inexistant ou erreur
        /// </returns>
        public bool ChargerUneFamilleSuivantFamArt(ref FamArt familleArticle)
        {
            // Unlike ChargerUneFamille, nothing is fetched or cached. The family is treated as new
            // (EnCreation true), and the stock and VCI copies are not refreshed. VinAlc must not
            // be null.
            if (familleArticle!=null)
            {
                FamVinAlcVisuel famVinAlcVisuel = new FamVinAlcVisuel();
                // Traite le cas où le gestionnaire de mot-clé est null pour édition
                if (familleArticle.VinAlc.INAOProduit == null)
                {
                    familleArticle.VinAlc.INAOProduit = new INAOProduit();
                }
                famVinAlcVisuel.FamilleArticle = familleArticle;
                AjouterDroitsTaxesDisponibles(famVinAlcVisuel);
                CurrentEntity = famVinAlcVisuel;
                CurrentItem.FamilleArticle.VinAlc.AffecterInterface(this);
                CurrentItem.FamilleArticle.VinAlc.EnCreation = true;
                //Trie droits taxes
                TrierListeDroitsTaxes();
                return (true);
            }            
            return (false);
        }

		/// <summary>
		/// Ajouter famille
		/// </summary>
		/// <param name="e">ExecutedEventArgs</param>
		private void AjouterFamVinAlc(ExecutedEventArgs e)
		{
			// The selected duty lines are copied into the VinAlc before the data controls run, so
			// the controls see the chosen duties.
			RecupererDroitsTaxesSelectionnes(CurrentEntity.FamilleArticle.VinAlc);
            if (CurrentItem.FamilleArticle.VinAlc.ControlerDonnees(out BusinessResult resultControle))
            {
                // codeINAOExiste and libelleExiste report duplicates found by the service. They
                // are turned into field errors below, after the violations of the call itself.
                e.Success = FamArtInteropServiceProxy.Instance.AjouterFamilleVinAlc(CurrentEntity.FamilleArticle, out BusinessResult result, out bool codeINAOExiste, out bool libelleExiste);
                if(e.Success)
                {
                    // After a successful add, the navigation memory is reloaded in full and the
                    // VinAlc and family lists are invalidated, so other screens see the new
                    // family.
                    _navigationMemoire.Liste = FamArtInteropServiceProxy.Instance.ChargeListeFamilleVinAlcParCode();
                    VisibiliteComptaMatUIService.NotifierChangementVisibilite(VisibiliteComptaMatEnum.VisiListeVinAlc);
                    ComptaMatProvider.VinAlcUIService.InvaliderListe();
                    ProduitDataProvider.FamArtUIService.InvaliderListe();
                }
                // Violations from the add are thrown and end the method, so the duplicate flags
                // are not reported in that case.
                if (result.HasViolations())
                {
                    ThrowBusinessResult(result);
                    return;
                }
                BusinessResult resultGlobal = new BusinessResult();
                if(codeINAOExiste)
                {
                    // The path runs from the visual entity through its FamilleArticle property and
                    // the FamArt, then the VinAlc property and the VinAlc, down to the INAO
                    // appellation field, so the error shows on that field.
                    resultGlobal.EntitiesRef[CurrentEntity]
                                .PropertiesRef[FamVinAlcVisuelView.FamilleArticleProperty.Name]
                                .EntityChildRef[CurrentItem.Entity.FamilleArticle]
                                .PropertiesRef[SaisieFamArt.FamVinAlcView.VinAlcProperty.Name]
                                .EntityChildRef[CurrentEntity.FamilleArticle.VinAlc]
                                .PropertiesRef[SaisieVinAlc.VinAlcView.InaoAppelationIdProperty.Name]
                                .Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessViolationLevel.Error, "GestionCom.Produits.SaisieFamArt.AutreProduitINAOVinAlcExiste");
                }
                if (libelleExiste)
                {
                    // Same path, ending on the label field, for a duplicate label.
                    resultGlobal.EntitiesRef[CurrentEntity]
                                .PropertiesRef[FamVinAlcVisuelView.FamilleArticleProperty.Name]
                                .EntityChildRef[CurrentEntity.FamilleArticle]
                                .PropertiesRef[SaisieFamArt.FamVinAlcView.VinAlcProperty.Name]
                                .EntityChildRef[CurrentEntity.FamilleArticle.VinAlc]
                                .PropertiesRef[VinAlcView.LibelleProperty.Name]
                                .Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessViolationLevel.Error, "ComptaMat.Parametre.SaisieVinAlc.AutreLibelleVinAlcExiste");
                }
                if (resultGlobal.HasViolations())
                {
                    ThrowBusinessResult(resultGlobal);
                }
            }
			else
			{
				// Failed controls report a failed save without calling the service.
				e.Success = false;
			}
		}

		/// <summary>
		/// Récupérer la famille article avec les droits taxes associés
		/// </summary>
		/// <param name="famArt">famille article</param>
		public void RecupererFamArt(out FamArt famArt)
		{
            // famArt stays null when the controls fail. When they pass, it is the live
            // FamilleArticle of the current entity, and a result with violations is then thrown.
            famArt = null;
			RecupererDroitsTaxesSelectionnes(CurrentEntity.FamilleArticle.VinAlc);
			if (CurrentItem.FamilleArticle.VinAlc.ControlerDonnees(out BusinessResult result))
			{
				famArt = CurrentEntity.FamilleArticle;	
                if (result.HasViolations())
				{
					ThrowBusinessResult(result);
				}
			}
		}

		/// <summary>
		/// Enregistrer la modification d'une famille
		/// </summary>
		/// <param name="e">ExecutedEventArgs</param>
		private void EnregistrerFamVinAl(ExecutedEventArgs e)
		{
            // Here the controls run before the duties are copied, unlike AjouterFamVinAlc; the
            // copy only happens when the controls pass.
            if (CurrentItem.FamilleArticle.VinAlc.ControlerDonnees(out BusinessResult result) && result.IsSuccess)
            {
                RecupererDroitsTaxesSelectionnes(CurrentEntity.FamilleArticle.VinAlc);
                // The VCI code captured at load is passed, so the service receives the value from
                // before this edit.
                e.Success = FamArtInteropServiceProxy.Instance.ModifierFamVinAlc(CurrentEntity.FamilleArticle, out result, out bool codeINAOExiste, out bool libelleExiste, _codeVCI);
                if (result.HasViolations())
                {
                    BusinessResult resultXX = new BusinessResult();
                    // The service reports violations rooted at the FamArt. They are moved under
                    // the visual entity's path, with the VinAlc-level properties first and the
                    // FamArt-level properties second, so they attach to fields on this screen.
                    foreach (var prop in result.EntitiesRef[CurrentItem.Entity.FamilleArticle].PropertiesRef[SaisieFamArt.FamVinAlcView.VinAlcProperty.Name].EntityChildRef[CurrentEntity.FamilleArticle.VinAlc].PropertiesRef)
                    {
                        resultXX.EntitiesRef[CurrentEntity].PropertiesRef[FamVinAlcVisuelView.FamilleArticleProperty.Name].EntityChildRef[CurrentItem.Entity.FamilleArticle].PropertiesRef[SaisieFamArt.FamVinAlcView.VinAlcProperty.Name].EntityChildRef[CurrentEntity.FamilleArticle.VinAlc].PropertiesRef.Add(prop);
                    }
                    foreach (var prop in result.EntitiesRef[CurrentItem.Entity.FamilleArticle].PropertiesRef)
                    {
                        resultXX.EntitiesRef[CurrentEntity].PropertiesRef[FamVinAlcVisuelView.FamilleArticleProperty.Name].EntityChildRef[CurrentItem.Entity.FamilleArticle].PropertiesRef.Add(prop);
                    }
                    // The FamArt-rooted entries are cleared before merging, so each violation is
                    // held once, at its new path.
                    result.EntitiesRef[CurrentItem.Entity.FamilleArticle].PropertiesRef.Clear();
                    result.Merge(resultXX);
                }

                // The cache is refreshed only after a successful modification.
                if (result.IsSuccess)
                {   //pour refresh des infos sur l'écran en cuve en actualisant le cache
                    VisibiliteComptaMatUIService.NotifierChangementVisibilite(VisibiliteComptaMatEnum.VisiListeVinAlc);
                    ComptaMatProvider.VinAlcUIService.InvaliderListe();
                    ProduitDataProvider.FamArtUIService.InvaliderListe();
                }
                if (result.HasViolations())
                {
                    ThrowBusinessResult(result);
                }
                // The duplicate flags are turned into errors only when the save itself succeeded.
                if (result.IsSuccess)
                {
                    BusinessResult resultGlobal = new BusinessResult();
                    if (codeINAOExiste)
                    {
                        resultGlobal.EntitiesRef[CurrentEntity]
                                    .PropertiesRef[FamVinAlcVisuelView.FamilleArticleProperty.Name]
                                    .EntityChildRef[CurrentItem.Entity.FamilleArticle]
                                    .PropertiesRef[SaisieFamArt.FamVinAlcView.VinAlcProperty.Name]
                                    .EntityChildRef[CurrentEntity.FamilleArticle.VinAlc]
                                    .PropertiesRef[SaisieVinAlc.VinAlcView.InaoAppelationIdProperty.Name]
                                    .Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessViolationLevel.Error, "GestionCom.Produits.SaisieFamArt.AutreProduitINAOVinAlcExiste");
                    }
                    if (libelleExiste)
                    {
                        resultGlobal.EntitiesRef[CurrentEntity]
                                    .PropertiesRef[FamVinAlcVisuelView.FamilleArticleProperty.Name]
                                    .EntityChildRef[CurrentEntity.FamilleArticle]
                                    .PropertiesRef[SaisieFamArt.FamVinAlcView.VinAlcProperty.Name]
                                    .EntityChildRef[CurrentEntity.FamilleArticle.VinAlc]
                                    .PropertiesRef[VinAlcView.LibelleProperty.Name]
                                    .Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessViolationLevel.Error, "ComptaMat.Parametre.SaisieVinAlc.AutreLibelleVinAlcExiste");
                    }
                    if (resultGlobal.HasViolations())
                    {
                        ThrowBusinessResult(resultGlobal);
                    }
                }
            }
            else
			{
				e.Success = false;
			}
		}

		/// <summary>
		/// Trie la collection réprésentant les droits et taxes
		/// </summary>
		private void TrierListeDroitsTaxes()
		{
			// Nothing is done while no item is loaded or the duty list is being edited; a WPF
			// collection view throws InvalidOperationException if its sorting changes during an
			// edit. DeferRefresh applies the sort and the grouping in a single refresh.
			if (CurrentItem != null && !CurrentItem.DroitsTaxesVisuels.IsEditing)
			{
				using (CurrentItem.DroitsTaxesVisuels.DeferRefresh())
				{
					CurrentItem.DroitsTaxesVisuels.SortDescriptions.Clear();
					CurrentItem.DroitsTaxesVisuels.SortDescriptions.Add(new SortDescription("CategPdtImposableLibelle", ListSortDirection.Ascending));
					CurrentItem.DroitsTaxesVisuels.GroupDescriptions.Clear();
					CurrentItem.DroitsTaxesVisuels.GroupDescriptions.Add(new PropertyGroupDescription("DroitTaxeDouaneTypeLibelle"));
				}
			}
		}

		protected override void CancelEditInternal()
		{
			// After the base cancel, the module is handed to the VinAlc again and the sort is
			// applied again.
			base.CancelEditInternal();
			if (CurrentItem != null && CurrentItem.FamilleArticle != null && CurrentItem.FamilleArticle.VinAlc != null)
			{
                CurrentItem.FamilleArticle.VinAlc.AffecterInterface(this);
			}

			//Trie droits taxes
			TrierListeDroitsTaxes();
		}

		/// <summary>
		/// Crée la liste des droits taxes disponibles
		/// </summary>
		/// <param name="familleVinAlcVisu">FamVinAlcVisuel</param>
		private void AjouterDroitsTaxesDisponibles(FamVinAlcVisuel familleVinAlcVisu)
		{
			// There are two passes. The family's own duties are copied first, selected and
			// visible. Then every reference duty whose Id is not already present is added
			// unselected, with a visibility computed per duty. The lines are copies, and
			// RecupererDroitsTaxesSelectionnes rebuilds the VinAlc's list from them.
			DroitsTaxesDouaneVisuel droitTaxesVisuel;			
			//Ajoute tous les droits et taxes qui sont traités pour l'article concerné
			foreach (DroitsTaxesDouane droitTaxe in familleVinAlcVisu.FamilleArticle.VinAlc.DroitsTaxes)
			{
				droitTaxesVisuel = new DroitsTaxesDouaneVisuel();
				droitTaxesVisuel.DroitsTaxes = new DroitsTaxesDouane();
				droitTaxesVisuel.DroitsTaxes.CategPdtImposableId = droitTaxe.CategPdtImposableId;
				droitTaxesVisuel.DroitsTaxes.CodeDouane = droitTaxe.CodeDouane;
				droitTaxesVisuel.DroitsTaxes.Commentaire = droitTaxe.Commentaire;
				droitTaxesVisuel.DroitsTaxes.Id = droitTaxe.Id;
				droitTaxesVisuel.DroitsTaxes.DroitsTaxesDouaneTypeId = droitTaxe.DroitsTaxesDouaneTypeId;
				droitTaxesVisuel.DroitsTaxes.Dt = droitTaxe.Dt;
				droitTaxesVisuel.Selectionne = true;
				CategPdtImposable categPdtImpo = ListeCategPdtImposables.Find(categ => categ.Id == droitTaxesVisuel.DroitsTaxes.CategPdtImposableId);
				if (categPdtImpo != null)
				{
					droitTaxesVisuel.CategPdtImposableLibelle = categPdtImpo.Libelle;
				}
				DroitsTaxesDouaneType droitsTaxesDouaneType = ListeDroitsTaxesDouaneType.Find(droit => droit.Id == droitTaxesVisuel.DroitsTaxes.DroitsTaxesDouaneTypeId);
				if (droitsTaxesDouaneType != null)
				{
					droitTaxesVisuel.DroitTaxeDouaneTypeLibelle = droitsTaxesDouaneType.Libelle;
				}

				// The label joins the type label and the category label; a missing label becomes
				// an empty string. Example: type "T" and category "C" give "T - C"; a missing type
				// gives " - C".
				droitTaxesVisuel.Libelle = droitTaxesVisuel.DroitTaxeDouaneTypeLibelle + " - " + droitTaxesVisuel.CategPdtImposableLibelle;
                droitTaxesVisuel.Visibilite = Visibility.Visible;
                //Ajout à la collection de la vue
                familleVinAlcVisu.DroitsTaxesVisuels.Add(droitTaxesVisuel);
			}
			//Ajoute tous droits et taxes disponibles
			foreach (DroitsTaxesDouane droitTaxe in ListeDroitsTaxesDouanes)
			{
				//Chercher dans la liste des droits taxes visuels s'il y a un item qui correspond
				droitTaxesVisuel = familleVinAlcVisu.DroitsTaxesVisuels.Find(dt => dt.DroitsTaxes.Id == droitTaxe.Id);
				//S'il n'y en a pas, alors on le créé
				if (droitTaxesVisuel == null)
				{
					droitTaxesVisuel = new DroitsTaxesDouaneVisuel();
					droitTaxesVisuel.DroitsTaxes = new DroitsTaxesDouane();
					droitTaxesVisuel.DroitsTaxes.CategPdtImposableId = droitTaxe.CategPdtImposableId;
					droitTaxesVisuel.DroitsTaxes.CodeDouane = droitTaxe.CodeDouane;
					droitTaxesVisuel.DroitsTaxes.Commentaire = droitTaxe.Commentaire;
					droitTaxesVisuel.DroitsTaxes.Id = droitTaxe.Id;
					droitTaxesVisuel.DroitsTaxes.DroitsTaxesDouaneTypeId = droitTaxe.DroitsTaxesDouaneTypeId;
					droitTaxesVisuel.DroitsTaxes.Dt = droitTaxe.Dt;
					droitTaxesVisuel.Selectionne = false;
					CategPdtImposable categPdtImpo = ListeCategPdtImposables.Find(categ => categ.Id == droitTaxesVisuel.DroitsTaxes.CategPdtImposableId);
					if (categPdtImpo != null)
					{
						droitTaxesVisuel.CategPdtImposableLibelle = categPdtImpo.Libelle;
					}
					DroitsTaxesDouaneType droitsTaxesDouaneType = ListeDroitsTaxesDouaneType.Find(droit => droit.Id == droitTaxesVisuel.DroitsTaxes.DroitsTaxesDouaneTypeId);
					if (droitsTaxesDouaneType != null)
					{
						droitTaxesVisuel.DroitTaxeDouaneTypeLibelle = droitsTaxesDouaneType.Libelle;
					}
					droitTaxesVisuel.Libelle = droitTaxesVisuel.DroitTaxeDouaneTypeLibelle + " - " + droitTaxesVisuel.CategPdtImposableLibelle;
                    // Only added reference lines go through the visibility rule, which makes two
                    // service calls per line.
                    droitTaxesVisuel.Visibilite = DonnerVisibiliteDroitTaxeDouane(droitTaxe);
                    //Ajout à la collection de la vue
                    familleVinAlcVisu.DroitsTaxesVisuels.Add(droitTaxesVisuel);
				}
			}
		}

        private Visibility DonnerVisibiliteDroitTaxeDouane(DroitsTaxesDouane droitTaxe)
        {
            // A line is collapsed only when its category is linked to a brewery type, and either
            // no beer VinAlc exists or no fiscal entity uses that brewery type. Any failed call
            // leaves it visible. Example: a brewery-linked category whose type no entity uses is
            // collapsed even when a beer VinAlc exists.
            Visibility visibilite = Visibility.Visible;
            //JIRA 504 : GESTION des visibilité des droitsTaxesDouanes
            //Si le champ bière est coché ET qu'il est lié Bière> 18, alors la visibilité du droitsTaxesDouane dépend du typeBrasserie
            var resultExisVinAlcTypeBiere = ComptaMatProvider.VinAlcUIService.ExisteVinAlcBiere();
            if (!CheckBusinessResult(resultExisVinAlcTypeBiere))
            {
                return visibilite;
            }
            //On obtient la liste des TypeBrasseries par entrFisc trouvé dans la société
            var listEntrFisc = ComptaMatProvider.EntrFiscUIService.DonnerListe();
            if (!CheckBusinessResult(listEntrFisc))
            {
                return visibilite;
            }
            var ListeTypeBrasserieUtilises = listEntrFisc.Value.Select(entrFisc => entrFisc.TypeBrasserie);
            visibilite = DroitsTaxesDouaneRules.EstCategoriePdtImposableLieeTypeBrasserie(droitTaxe.CategPdtImposableId)
                         && (!resultExisVinAlcTypeBiere.Value
                         || !ListeTypeBrasserieUtilises.Contains(DroitsTaxesDouaneRules.DonnerTypeBrasseriePourCodeCategPdtImposable(droitTaxe.CategPdtImposableId)))
                         ? Visibility.Collapsed
                         : Visibility.Visible;

            return visibilite;
        }

		/// <summary>
		/// Récupère les droits et taxes douanes sélectionnés dans la liste visuelle
		/// Et les met dans le vinalc pour sauvegarde
		/// </summary>
		/// <param name="vinAlc">Vin alcool</param>
		internal void RecupererDroitsTaxesSelectionnes(VinAlc vinAlc)
		{
			// The VinAlc list is replaced by new copies of every selected line, in collection
			// order. The lines are always read from CurrentEntity, whatever VinAlc is passed.
			vinAlc.DroitsTaxes.Clear();
			foreach (DroitsTaxesDouaneVisuel droitTaxe in CurrentEntity.DroitsTaxesVisuels)
			{
				if (droitTaxe.Selectionne)
				{
					DroitsTaxesDouane droitsTaxesDouanes = new DroitsTaxesDouane();
					droitsTaxesDouanes.CategPdtImposableId = droitTaxe.DroitsTaxes.CategPdtImposableId;
					droitsTaxesDouanes.CodeDouane = droitTaxe.DroitsTaxes.CodeDouane;
					droitsTaxesDouanes.Commentaire = droitTaxe.DroitsTaxes.Commentaire;
					droitsTaxesDouanes.Id = droitTaxe.DroitsTaxes.Id;
					droitsTaxesDouanes.DroitsTaxesDouaneTypeId = droitTaxe.DroitsTaxes.DroitsTaxesDouaneTypeId;
					droitsTaxesDouanes.Dt = droitTaxe.DroitsTaxes.Dt;
					vinAlc.DroitsTaxes.Add(droitsTaxesDouanes);
				}
			}
		}

		/// <summary>
		/// Charge la liste des droits taxes, les catégories de produits imposables et les types de droits et taxes.
		/// </summary>
		private void ChargeListesParametres()
		{
			BusinessResult result = new BusinessResult();
			BusinessResult resultsatus = new BusinessResult();

			// The three loads reuse one result variable; each load's result is merged into
			// resultsatus at once, before the next call overwrites it.
			this._listeDroitsTaxesDouanes = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitsTaxesDouane(ref result);
			resultsatus.Merge(result);

			this.ListeDroitsTaxesDouaneType = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeTypeDroitTaxe(out result);
			resultsatus.Merge(result);

			this.ListeCategPdtImposables = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeCategPdtImposable(out result);
			resultsatus.Merge(result);
			// Violations from all three loads are thrown together, after all three lists have been
			// assigned.
			if (resultsatus.HasViolations())
			{
				ThrowBusinessResult(resultsatus);
			}
		}
		#endregion

		/// <summary>
		/// Visibilité de la gestion des stocks lots d'après les choix de la gestion paramétrée pour les stocks lots automatiques et ceux de l'appellation d'ostentation en champagne
		/// </summary>
		[DependOn("CurrentItem.FamilleArticle.StockDetailLot")]
		[DependOn("CurrentItem.FamilleArticle.VinAlc.InaoAppelationId")]
		[DependOn("CurrentItem.IsInitialized")]
		public Visibility VisibiliteGestionStocksLotsAutomatiquePersonnalisee
		{
			get
			{
				// Visible only when the VinAlc is in the Champagne RCA context and the family has
				// lot detail. The three DependOn attributes re-evaluate it when the item, the lot
				// flag or the appellation changes.
				if (CurrentItem != null && CurrentItem.FamilleArticle.VinAlc != null && CurrentItem.FamilleArticle.VinAlc.EstContexteChampagneRCA && CurrentItem.FamilleArticle.StockDetailLot)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		#region Implentation de l'interface IVinAlc
		/// <summary>
		/// Chargement de la liste des qualité vin alc
		/// </summary>
		/// <returns>Liste des qualité vin alc</returns>
		IEnumerable<QualiteAlc> IVinAlc.ListeQualiteVinAlc()
		{
            // Unlike the public properties, these explicit implementations return the service
            // enumerable as it is, without copying it into a list. Failures are thrown in the same
            // way.
            IEnumerable<QualiteAlc> listeQualite = ComptaMatProvider.QualiteAlcUIService.DonnerListe(out BusinessResult result);
            ThrowBusinessResult(result);
            return listeQualite;
		}

		/// <summary>
		/// Chargement de la liste des types vin alc
		/// </summary>
		/// <returns>Liste des types vin alc</returns>
		IEnumerable<TypeVinAlc> IVinAlc.ListeTypeVinAlc()
		{
            IEnumerable<TypeVinAlc> listeType = ComptaMatProvider.TypeVinAlcUIService.DonnerListe(out BusinessResult result);
            ThrowBusinessResult(result);
            return listeType;
		}
		#endregion Fin de l'interface IVinAlc
		#region ComptaMatProvider

        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider()
        {
            // Public method form of the private provider property; NotifierChangementCache calls
            // it.
            return ComptaMatProvider;
        }

        /// <summary>
        /// GetParameterCodeComptaMat
        /// </summary>
        private ComptaMatDataProvider ComptaMatDataProvider
        {
            // Resolved on each access; the constructor uses it to empty, register and load the
            // reference data.
            get { return InstanceFor<ComptaMatDataProvider>(); }
        }

        #endregion

        /// <summary>
        /// Event NavigationChanged sur NavigationListeManager (En fin d'exécution charge une famille vin alc)
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">NavigationListeManagerEventArgs / FamArtListe, EntityViewBase</param>
        private void NavigationListeManager_OnNavigationChanged(object sender, NavigationListeEventArgs<FamArtListe, EntityViewBase<FamArtListe>> e)
        {
            // The navigation outcome is the load result. The lines that follow still read
            // CurrentItem, which keeps the previous family when the load returned false.
            e.Sucess = ChargerUneFamille(e.Entity.Code);
            var battese = ServiceProviderHelper<IProtectionService>.Instance.EstDossierChampenois();
            CheckBusinessResult(battese);
            // Reserve visibility depends on the appellation and on whether the standard or the
            // autonomous cave register module is active.
            CurrentItem.FamilleArticle.VinAlc.VisibiliteEstReserve = VinAlcRules.EstReserveVisible(CurrentItem.FamilleArticle.VinAlc.InaoAppelationId, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void NavigationListeManager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<FamArtListe, EntityViewBase<FamArtListe>> e)
        {
            // string.Equals is an ordinal, case-sensitive comparison, so only an exact code match
            // marks the entry as selected.
            if (e.Entity.Code.Equals(this.CurrentItem.FamilleArticle.Code))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Notifie le changement de légendes
        /// </summary>
        private void NotifierModificationsLegende()
        {
            ModificationsLegendesNotifierEventArgs args = new ModificationsLegendesNotifierEventArgs();
            // Only the family legends are signalled; listeners filter on LegendeRefId.
            args.LegendeRefId = CuverieCst.LegendesRef.Famille;

            InstanceFor<UINotifier<ModificationsLegendesNotifierEventArgs>>(NotifierDescriptions.ModificationsLegendesNotifierDescription).Notify(args);
        }

        public ViewCommand EnSavoirPlusCommand
        {
            get { return GetValue(SaisieFamVinAlcModule.EnSavoirPlusCommandProperty); }
        }

        public static readonly ViewCommandProperty<SaisieFamVinAlcModule> EnSavoirPlusCommandProperty =
            new ViewCommandProperty<SaisieFamVinAlcModule>(
            "EnSavoirPlusCommand",
            EnSavoirPlusCommandProperty_Execute);

        private static void EnSavoirPlusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieFamVinAlcModule> e)
        {
            // Opens the help topic on acquitted-only families.
            AideContextuelleHelper.OuvrirAide(Lanlavik.GC.Common.AideContextuelle.Default.EnSavoirPlus.GestionFamilleAcquittes);
        }

        // Aide + lien formule VCI
        public ViewCommand EnSavoirPlusVCICommand
        {
            get { return GetValue(SaisieFamVinAlcModule.EnSavoirPlusVCICommandProperty); }
        }

        public static readonly ViewCommandProperty<SaisieFamVinAlcModule> EnSavoirPlusVCICommandProperty =
            new ViewCommandProperty<SaisieFamVinAlcModule>(
            "EnSavoirPlusVCICommand",
            EnSavoirPlusVCICommandProperty_Execute);

        private static void EnSavoirPlusVCICommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieFamVinAlcModule> e)
        {
            // Opens the help topic on VCI management for families.
            AideContextuelleHelper.OuvrirAide(Lanlavik.GC.Common.AideContextuelle.Default.EnSavoirPlus.GestionFamilleVCI);
        }
    }
}
