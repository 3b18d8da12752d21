namespace Lanlavik.GC.ComptaMat.Parametre
{
	using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;
	
    using Lanlavik.CFGIP.General.Parametres;
    using Lanlavik.CFGIP.General.Produits;
    using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Divers;
	using Lanlavik.GC.Common.Protection;
	using Lanlavik.GC.Common.Tiers;
	using Lanlavik.GC.ComptaMat;
	using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Registres;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Alsace;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RhoneProvence;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.SudOuestArmagnac;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Centre;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bergerac;
    using Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional;
    using Lanlavik.GC.ComptaMat.Stock;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
	using Lanlavik.GC.GestionCom.Stock;
	using ParamRegionRules = Lanlavik.GC.ComptaMat.Stock.ParamRegionRules;

    public partial class SaisieParametrageRegionalModule : UIItemModuleGC<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView, EntrFiscLookup, EntrFiscListeNavigationModule>, IParamRegionRulesDataProvider
	{
        /// <summary>
        /// Counts the regional presets applied since the last load. ChargerParametresParEntrFisc
        /// and CancelEditInternal reset it to 0, ModifRegionViticoleDansCurrentItem adds one, and a
        /// successful save sets it to 1. ShowMessageBoxFirstModif asks the user to confirm only
        /// while it is 0.
        /// </summary>
        private int _nbChangementsParamRegion;
        /// <summary>
        /// Presets offered to the user. ChargerListeParamRegion clears it, then swaps in a new list
        /// instance, so the old reference stays empty if loading reports violations.
        /// </summary>
        private List<ParamRegion> _listeParamRegion = new List<ParamRegion>();
        /// <summary>
        /// Set once in the constructor from the visibility service. The fallback is Hidden rather
        /// than Collapsed, so WPF keeps the description's layout space when it is not shown.
        /// </summary>
        private readonly Visibility _visibDescripEntrFisc;
        /// <summary>
        /// These three are fixed in the constructor from the application context and are not
        /// recomputed afterwards.
        /// </summary>
        private readonly Visibility _visibleSiLogicielEspagnol;
        private readonly Visibility _visibleSiLogicielHorsFrance;
        private readonly Visibility _visibleSiLogicielFrancais;

        /// <summary>
        /// Filled by ChargerParametresParEntrFisc each time a warehouse loads. Until then they keep
        /// the enum's default value.
        /// </summary>
        private RightType _periodDeclarImpotRightType;
        private RightType _periodPaieTaxeRightType;

        #region Property Description

        #region OngletSelectionne
        /// <summary>
        /// Backs OngletSelectionne. The constructor sets it to Recapitulatif, and
        /// OuvrirSaisieDepuisImpressionDRM can switch it to the tab passed in by the caller.
        /// </summary>
        public static readonly ViewValueProperty<SaisieParametrageRegionalModule, ParametreCst.OngletParametreRegionalSelectionne> OngletSelectionneProperty = new ViewValueProperty<SaisieParametrageRegionalModule, ParametreCst.OngletParametreRegionalSelectionne>("OngletSelectionne");

        #endregion OngletSelectionne

		#region CopierListeAppellationCommand
		/// <summary>
		/// The execute handler is static. It reaches this module through e.EntityView rather than
		/// through instance state.
		/// </summary>
		public static readonly ViewCommandProperty<SaisieParametrageRegionalModule> CopierListeAppellationCommandProperty = new ViewCommandProperty<SaisieParametrageRegionalModule>("CopierListeAppellationCommand", CopierListeAppellationCommandProperty_Execute);
		#endregion
		#endregion Property Description

		#region Champs privés
		/// <summary>
		/// Created on first use by FournisseurDonnee. It is built with this module, so each module
		/// instance has its own provider.
		/// </summary>
		private DematerialisationManagerDataProviderUI _fournisseurDonnee;
		#endregion
		#region Commandes
		/// <summary>
		/// Both commands get their handlers only when the manager raises NeedCommandBindings;
		/// Manager_NeedCommandBindings adds the bindings.
		/// </summary>
		public static RoutedCommand CaracProduit = new RoutedCommand("CaracProduit", typeof(SaisieParametrageRegionalModule));
		public static RoutedCommand CaracProduitLigne = new RoutedCommand("CaracProduitLigne", typeof(SaisieParametrageRegionalModule));
		#endregion
		#region Getteurs / Setteurs
        /// <summary>
        /// Permet de connaître les droits du logiciel sur le code activité
        /// </summary>
        public override string CodeFonctionnaliteConsultation { get { return string.Empty; } }

        /// <summary>
        /// Permet de connaître les droits du logiciel sur le code activité
        /// </summary>
        public override string CodeFonctionnaliteCreation { get { return string.Empty; } }

        /// <summary>
        /// Permet de connaître les droits du logiciel sur le code activité
        /// </summary>
        public override string CodeFonctionnaliteModification { get { return string.Empty; } }

        /// <summary>
        /// Permet de connaître les droits du logiciel sur le code activité
        /// </summary>
        public override string CodeFonctionnaliteSuppression { get { return string.Empty; } }

        /// <summary>
        /// Resolved through InstanceFor on every access, with the same description as the private
        /// ParamComptaMatDataProvider property near the end of the class.
        /// </summary>
        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider { get { return InstanceFor<ParametreComptaMatDataProvider>(DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription); } }
        [DependOn("CurrentItem.ParamEntrFisc.EstDematDRM")]
        public string LibelleExemplaireDeclarant
        {
            get
            {
                // A null EstDematDRM counts as not dematerialised. Only an explicit true switches
                // the label to the dematerialised balance text.
                if (!CurrentItem.ParamEntrFisc.EstDematDRM.HasValue || !CurrentItem.ParamEntrFisc.EstDematDRM.Value)
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.ExemplaireDeclarant");
                }
                return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BalanceDemat");
            }
        }
        /// <summary>
        /// Returns the field itself. ChargerListeParamRegion replaces the field's reference, so
        /// callers must read this property again to see a reload.
        /// </summary>
        public List<ParamRegion> listeParamRegionAAfficher { get { return _listeParamRegion; } }

        public Visibility VisibDescripEntrFisc
        {
            get { return _visibDescripEntrFisc; }
        }

        public Visibility VisibleSiLogicielEspagnol { get { return _visibleSiLogicielEspagnol; } }
        public Visibility VisibleSiLogicielHorsFrance { get { return _visibleSiLogicielHorsFrance; } }
        public Visibility VisibleSiLogicielFrancais { get { return _visibleSiLogicielFrancais; } }

        #region Portail DRM Demat Bordeaux
        /// <summary>
        /// Compares the portal enum directly, so only the Bordeaux value shows these fields.
        /// VisibleSiDRMChampagne below does the same for Champagne.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.PortailDematDRM")]
        public Visibility VisibleSiDRMBordeaux { get { return BoolToVisibility(CurrentItem.ParamEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Bordeaux); } }
        #endregion
        #region Portail DRM Demat Champagne
        [DependOn("CurrentItem.ParamEntrFisc.PortailDematDRM")]
        public Visibility VisibleSiDRMChampagne { get { return BoolToVisibility(CurrentItem.ParamEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Champagne); } }
        #endregion
        #region Onglets licences CIEL
        /// <summary>
        /// Static, and reads only the dossier context. It shows the tab only when
        /// PossedeModuleRegistreDeCaveAutonomeActif compares equal to false.
        /// </summary>
        public static Visibility OngletTitreMouvementVisibilite
		{
			get
			{
				return (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif == false ? Visibility.Visible : Visibility.Collapsed);
			}
		}

		/// <summary>
		/// With the stamping system set to Machine and CptTitreEmpreinte at 0, the field is
		/// editable. With a non-zero counter it is read-only. With any other validation system, or
		/// no EntrFisc, it is hidden. A null ParamDomaine also gives read-only under Machine.
		/// </summary>
		[DependOn("CurrentItem.EntrFisc.SystemeValidationTitre")]
		public RightType MachineATimbrerRightType { get { return ((this.CurrentItem.EntrFisc != null) && (this.CurrentItem.EntrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.Machine) ? (((this.CurrentItem.ParamDomaine != null) && (this.CurrentItem.ParamDomaine.CptTitreEmpreinte == 0)) ? RightType.ReadWrite : RightType.ReadOnly) : RightType.Hidden); } }
        #endregion

        #region Demat
        #region DRM Demat Balance
        /// <summary>
        /// The opposite of AccessibiliteParamDrmDemat. Tax payment periodicity is editable only
        /// while DRM dematerialisation is off or unset, and it locks once dematerialisation is on.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.EstDematDRM")]
        public RightType AccessibilitePeriodicitePaiementTaxes 
        { 
            get 
            {
                if (!CurrentItem.ParamEntrFisc.EstDematDRM.HasValue || !CurrentItem.ParamEntrFisc.EstDematDRM.Value)
                {
                    return RightType.ReadWrite;
                }
                return RightType.ReadOnly;
            }
        }
        /// <summary>
        /// Paper balance copies are shown only when dematerialisation is off or null. This matches
        /// LibelleExemplaireDeclarant, which switches to the dematerialised balance label in the
        /// same case.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.EstDematDRM")]
        public Visibility ExemplairesBalanceVisibilite 
        { 
            get 
            {
                if (!CurrentItem.ParamEntrFisc.EstDematDRM.HasValue || !CurrentItem.ParamEntrFisc.EstDematDRM.Value)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            } 
        }
        #endregion
        #region DRM Demat WebService
        /// <summary>
        /// Name, first name and mail fields are visible only for portals that
        /// DematerialisationRules classes as Helix.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.PortailDematDRM")]
        public Visibility VisibiliteChampsNomPrenomMail
        {
            get
            {
                if (!DematerialisationRules.EstPortailHelix(CurrentItem.ParamEntrFisc.PortailDematDRM))
                {
                    return Visibility.Collapsed;   
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible for any FranceLink portal. For an Actualys portal, the fields are visible only
        /// when it is not Castillon, Duras, SaintAstier, SaintEmilion or Pomerol. For example, an
        /// Actualys portal other than those five shows the fields, while SaintEmilion hides them.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.PortailDematDRM")]
        public Visibility VisibiliteDRMDematWebService
        {
            get
            {
                if (!DematerialisationRules.EstPortailFranceLink(CurrentItem.ParamEntrFisc.PortailDematDRM))
                {
                    if (!(DematerialisationRules.EstPortailActualys(CurrentItem.ParamEntrFisc.PortailDematDRM) &&
                        (CurrentItem.ParamEntrFisc.PortailDematDRM != ParametreCst.TypeDRMPortailDemat.Castillon) &&
                        (CurrentItem.ParamEntrFisc.PortailDematDRM != ParametreCst.TypeDRMPortailDemat.Duras) &&
                        (CurrentItem.ParamEntrFisc.PortailDematDRM != ParametreCst.TypeDRMPortailDemat.SaintAstier) &&
                        (CurrentItem.ParamEntrFisc.PortailDematDRM != ParametreCst.TypeDRMPortailDemat.SaintEmilion) &&
                        (CurrentItem.ParamEntrFisc.PortailDematDRM != ParametreCst.TypeDRMPortailDemat.Pomerol)))
                    {
                        return Visibility.Collapsed;
                    }
                }
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// The read-only flag is the negation of DRMDematUtiliserWebService. Its .Value is read
        /// directly, so the getter expects the nullable to hold a value.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.DRMDematUtiliserWebService")]
        public RightType AccessibiliteDRMDematWebService
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(!CurrentItem.ParamEntrFisc.DRMDematUtiliserWebService.Value);
            }
        }
        #endregion
        /// <summary>
        /// Parameters tied to dematerialisation stay read-only until EstDematDRM is explicitly
        /// true.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.EstDematDRM")]
        public RightType AccessibiliteParamDrmDemat
        {
            get
            {
                if (!CurrentItem.ParamEntrFisc.EstDematDRM.HasValue || !CurrentItem.ParamEntrFisc.EstDematDRM.Value)
                {
                    return RightType.ReadOnly;
                }
                return RightType.ReadWrite;
            }
        }
        /// <summary>
        /// Five portals each get the Actualys resource formatted with their own regional web
        /// service label. The order matters: they are tested before the generic FranceLink check.
        /// Any other portal gets an empty string.
        /// </summary>
        [DependOn("CurrentItem.ParamEntrFisc.PortailDematDRM")]
        public string LibelleUtilisationWebService
        {
            get
            {
                if (CurrentItem.ParamEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Castillon)
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.UtiliserWebServiceActualys", DRMDematAlsaceCst.WebService.LibelleWebService);
                }
                if (CurrentItem.ParamEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Paulliac)
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.UtiliserWebServiceActualys", DRMDematRhoneProvenceCst.WebService.LibelleWebService);
                }
                if (CurrentItem.ParamEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.SaintEmilion)
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.UtiliserWebServiceActualys", DRMDematSudOuestArmagnacCst.WebService.LibelleWebService);
                }
                if (CurrentItem.ParamEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Pomerol)
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.UtiliserWebServiceActualys", DRMDematCentreCst.WebService.LibelleWebService);
                }
                if (CurrentItem.ParamEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Duras)
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.UtiliserWebServiceActualys", DRMDematBergeracCst.WebService.LibelleWebService);
                }
                if (DematerialisationRules.EstPortailFranceLink(CurrentItem.ParamEntrFisc.PortailDematDRM))
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.UtiliserWebService");
                }
                return string.Empty;
            }
        }
        #endregion Demat

        /// <summary>
        /// Both values are computed in ChargerParametresParEntrFisc from the application country
        /// and the warehouse's declarant status.
        /// </summary>
        public RightType PeriodDeclarImpotRightType { get { return _periodDeclarImpotRightType; } }
        public RightType PeriodPaieTaxeRightType { get { return _periodPaieTaxeRightType; } }

		#region Caosules et Banderoles
		/// <summary>
		/// Des capsules personnalisées ont-elles été achetées dans le logicielle?
		/// </summary>
		public RightType CochePasDeCapsuleRightType
		{
			get
			{
				BusinessResult br;
				// Unlike the three getters below, this one does not report the service result. A
				// failed load, a null list or any capsule not marked Inutilisable all make the
				// read-only flag true.
				List<Capsule> listeCapBanal = ParamComptaMatDataProvider.CapsuleUIService.DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum.CochePasDeCapsule, out br);
				return RightTypeHelper.ReadOnlyToRightType(br.IsSuccess == false || listeCapBanal == null || listeCapBanal.Exists(c => c.Inutilisable == false));
			}
		}

		/// <summary>
		/// Des capsules personnalisées ont-elles été achetées dans le logicielle?
		/// </summary>
		public RightType CapsPersoUtiliseeRightType
		{
			get
			{
				BusinessResult br;
				// The read-only flag is true when the load fails, or when a usable personalised
				// capsule exists and CapsPersoUtilisee is set. Failures are also reported through
				// CheckBusinessResult.
				List<Capsule> listeCapPerso = ParamComptaMatDataProvider.CapsuleUIService.DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum.Personalisee, out br);
				CheckBusinessResult(br); //BR.ChargerListeParType
				return RightTypeHelper.ReadOnlyToRightType(br.IsSuccess == false || (listeCapPerso.Exists(c => c.Inutilisable == false) && CurrentItem.EntrFisc.CapsPersoUtilisee.Value));
			}
		}

		/// <summary>
		/// Des capsules banal CIEL ont-elles été achetées dans le logiciel?
		/// </summary>
		public RightType CapsBanacUtiliseeRightType
		{
			get
			{
				BusinessResult br;
				// Same rule as the personalised capsules, applied to the CIEL list and the
				// CapsBanacUtilisee flag.
				List<Capsule> listeCapCIEL = ParamComptaMatDataProvider.CapsuleUIService.DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum.CIEL, out br);
				CheckBusinessResult(br); //BR.ChargerListeParType
				return RightTypeHelper.ReadOnlyToRightType(br.IsSuccess == false || (listeCapCIEL.Exists(c => c.Inutilisable == false) && CurrentItem.EntrFisc.CapsBanacUtilisee.Value));
			}
		}

		/// <summary>
		/// Des capsules banal CIVC ont-elles été achetées dans le logiciel?
		/// </summary>
		public RightType CapsBanalUtiliseeRightType
		{
			get
			{
				BusinessResult br;
				// Same rule again, applied to the CIVC list and the CapsBanalUtilisee flag.
				List<Capsule> listeCapCIVC = ParamComptaMatDataProvider.CapsuleUIService.DonnerListeParType(CapsuleListeCst.TypeCapsuleListeEnum.CIVC, out br);
				CheckBusinessResult(br); //BR.ChargerListeParType
				return RightTypeHelper.ReadOnlyToRightType(br.IsSuccess == false || (listeCapCIVC.Exists(c => c.Inutilisable == false) && CurrentItem.EntrFisc.CapsBanalUtilisee.Value));
			}
		}
		#endregion

		#region Onglets générale impôt
        /// <summary>
        /// Static, so the value comes only from the dossier context. The DependOn on the EntrFisc
        /// Id asks the binding to re-read it whenever another warehouse is loaded.
        /// </summary>
        [DependOn("CurrentItem.EntrFisc.Id")]
        public static Visibility PeriodDeclarImpotVisibilite
        {
            get
            {
                return (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleAdministratifViticoleActif ? Visibility.Visible : Visibility.Collapsed);
            }
        }
		#endregion
		#region Onglets général viti
		///<summary>CRD forcé</summary>
		[DependOn("CurrentItem.EntrFisc.CapsCRDForce")]
		public RightType CRDForceRightType { get { return (CurrentItem.EntrFisc.CapsCRDForce.GetValueOrDefault() ? RightType.ReadWrite : RightType.ReadOnly); } }

		///<summary>CRD forcé</summary>
		[DependOn("CurrentItem.EntrFisc.Id")]
		public static Visibility CRDForceVisibilite
		{
			// Shown only for the French application in viticultural mode. Both context flags must
			// be true.
			get
			{
				return (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole ? Visibility.Visible : Visibility.Collapsed);
			}
		}

		/// <summary>
		/// Produces the resource FaitGenerateur followed by a parenthesised detail. The detail
		/// depends on which of the three capsule kinds are used and on the payment modes of banal
		/// and personalised capsules. When no capsule flag is true, the result is the label
		/// followed by empty parentheses.
		/// </summary>
		[DependOn("CurrentItem.EntrFisc.CapsBanalUtilisee")]
		[DependOn("CurrentItem.EntrFisc.ModePaieCapsBanal")]
		[DependOn("CurrentItem.EntrFisc.CapsBanacUtilisee")]
		[DependOn("CurrentItem.EntrFisc.CapsPersoUtilisee")]
		[DependOn("CurrentItem.EntrFisc.ModePaieCapsPerso")]
		public string LibelleFaitGenerateur
		{
			get
			{
				// Both modes are read once up front. Every branch below compares against these
				// locals.
				ParametreCst.ModePaieCapsEnum modePaiementCapsPerso = CurrentItem.EntrFisc.ModePaieCapsPerso;
				ParametreCst.ModePaieCapsEnum modePaiementCapsBanal = CurrentItem.EntrFisc.ModePaieCapsBanal;
				StringBuilder stb = new StringBuilder();
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.FaitGenerateur"));
				stb.Append(" (");
				// The branches run from most to least specific. All three kinds go first, then
				// each pair, then each single kind. Each else-if is reached only if every earlier
				// combination failed.
				if (CurrentItem.EntrFisc.CapsPersoUtilisee == true
					&& CurrentItem.EntrFisc.CapsBanalUtilisee == true
					&& CurrentItem.EntrFisc.CapsBanacUtilisee == true)
				{
					stb.Append(DonnerLibelleTousTypesCapsulesUtilises(modePaiementCapsBanal, modePaiementCapsPerso));
				}
				else if (CurrentItem.EntrFisc.CapsBanacUtilisee == true && CurrentItem.EntrFisc.CapsBanalUtilisee == true)
				{
					// Banal and CIEL capsules used together: with banal Apposition, the text names
					// the suspended and the paid banal capsules separately. Otherwise it says only
					// Commercialisation.
					if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Apposition)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeSuspension"));
						stb.Append(" : ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
						stb.Append(", ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeAcquittes"));
						stb.Append(" : ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
					}
					else
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
					}
				}
				else if (CurrentItem.EntrFisc.CapsPersoUtilisee == true && CurrentItem.EntrFisc.CapsBanacUtilisee == true)
				{
					// Here the test is on the personalised mode, because the CIEL capsules in this
					// pair are always described as paid at Commercialisation.
					if (modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Apposition)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeAcquittes"));
						stb.Append(" : ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
						stb.Append(", ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Personnalisee"));
						stb.Append(": ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
					}
					else
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
					}
				}
				else if (CurrentItem.EntrFisc.CapsPersoUtilisee == true && CurrentItem.EntrFisc.CapsBanalUtilisee == true)
				{
					// Each of the four explicit mode pairs gets its own text. A pair matching none
					// of them appends nothing, which leaves empty parentheses.
					if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Apposition && modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Commercialisation)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeSuspension"));
						stb.Append(" : ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
						stb.Append(", ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Personnalisee"));
						stb.Append(": ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
					}
					else if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Commercialisation && modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Apposition)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeSuspension"));
						stb.Append(" : ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
						stb.Append(", ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Personnalisee"));
						stb.Append(": ");
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
					}
					else if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Apposition && modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Apposition)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
					}
					else if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Commercialisation && modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Commercialisation)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
					}
				}
				else if (CurrentItem.EntrFisc.CapsBanalUtilisee == true)
				{
					// Only banal capsules are used: the text follows their payment mode. Any mode
					// other than Apposition gives Commercialisation.
					if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Apposition)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
					}
					else
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
					}
				}
				else if (CurrentItem.EntrFisc.CapsPersoUtilisee == true)
				{
					// Only personalised capsules are used: same rule as the banal branch, applied
					// to the personalised mode.
					if (modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Apposition)
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
					}
					else
					{
						stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
					}
				}
				else if (CurrentItem.EntrFisc.CapsBanacUtilisee == true)
				{
					// Only CIEL capsules are used: there is no mode to check, so the text is
					// always Commercialisation.
					stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
				}
				// The closing parenthesis is appended on every path, including the one where
				// nothing was added.
				stb.Append(")");

				return stb.ToString();
			}
		}

		/// <summary>
		/// Builds the detail for when all three capsule kinds are in use. Three mode pairs get a
		/// combined text. Every other pair, including both modes at Commercialisation, gives plain
		/// Commercialisation.
		/// </summary>
		private static string DonnerLibelleTousTypesCapsulesUtilises(ParametreCst.ModePaieCapsEnum modePaiementCapsBanal, ParametreCst.ModePaieCapsEnum modePaiementCapsPerso)
		{
			StringBuilder stb = new StringBuilder();
			if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Apposition && modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Apposition)
			{
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeSuspension"));
				stb.Append(", ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Personnalisee"));
				stb.Append(" : ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
				stb.Append(", ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeAcquittes"));
				stb.Append(" : ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
			}
			else if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Commercialisation && modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Apposition)
			{
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Banalisee"));
				stb.Append(" : ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
				stb.Append(", ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Personnalisee"));
				stb.Append(" : ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
			}
			else if (modePaiementCapsBanal == ParametreCst.ModePaieCapsEnum.Apposition && modePaiementCapsPerso == ParametreCst.ModePaieCapsEnum.Commercialisation)
			{
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeSuspension"));
				stb.Append(" : ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Apposition"));
				stb.Append(", ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.BanaliseeAcquittes"));
				stb.Append(", ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Personnalisee"));
				stb.Append(" : ");
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
			}
			else
			{
				stb.Append(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Commercialisation"));
			}
			return stb.ToString();
		}
		#endregion

		#region Onglet récapitulatif
        /// <summary>
        /// Adds the campaign's first and last month names to the register title. If either month
        /// cannot be resolved, the plain title is returned.
        /// </summary>
        [DependOn("CurrentItem.EntrFisc.Id")]
        [DependOn("CurrentItem.EntrFisc.PeriodiciteCampagne")]
        [DependOn("CurrentItem.EntrFisc.MoisDebutCampagne")]
		public string IntituleRegistreAgriculture
		{
			get
			{
                string premierMois = string.Empty;
                string dernierMois = string.Empty;

                // The periodicity selects where the months come from: fixed months for viticole
                // and calendaire, the last fiscal year for fiscale, and the start month for
                // specifique.
                switch (CurrentItem.EntrFisc.PeriodiciteCampagne)
                {
                    // A viticole campaign runs August to July. These are resource ids that are
                    // later prefixed with Common.Commun.
                    case ParametreCst.PeriodiciteCampagneEnum.viticole:
                        premierMois = EnumHelper.GetResourceId(CommonCst.MoisEnum.Aout);
                        dernierMois = EnumHelper.GetResourceId(CommonCst.MoisEnum.Juillet);
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.calendaire:
                        premierMois = EnumHelper.GetResourceId(CommonCst.MoisEnum.Janvier);
                        dernierMois = EnumHelper.GetResourceId(CommonCst.MoisEnum.Decembre);
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.fiscale:
                        BusinessResult br;
                        // Loads the company's last fiscal year. A failed call throws through
                        // ThrowBusinessResult. If no year is returned, both months stay empty and
                        // the plain title is used.
                        ExoComptaSocie exoActif = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.DonnerDernierExercice(CurrentItem.EntrFisc.SocieteId, out br);
                        ThrowBusinessResult(br); //BR.DonnerDernierExercice
                        if (exoActif != null)
                        {
                            premierMois = ConversionMoisEntierVersChaine(exoActif.DtDebut.Month);
                            dernierMois = ConversionMoisEntierVersChaine(exoActif.DtFin.Month);
                        }
                        break;
                    case ParametreCst.PeriodiciteCampagneEnum.specifique:
                        if (CurrentItem.EntrFisc.MoisDebutCampagne.HasValue)
                        {
                            // The last month is the month before the start month, wrapping around
                            // the year. A start of 8 gives (8+11)%12 = 7, so July. A start of 1
                            // gives 12%12 = 0, which is mapped to 12, so December. If no start
                            // month is set, both months stay empty.
                            premierMois = ConversionMoisEntierVersChaine(CurrentItem.EntrFisc.MoisDebutCampagne.Value);
                            dernierMois = ConversionMoisEntierVersChaine(((CurrentItem.EntrFisc.MoisDebutCampagne.Value + 11) % 12 == 0 ? 12 : (CurrentItem.EntrFisc.MoisDebutCampagne.Value + 11) % 12));
                        }
                        break;
                }
                // Both months must be present. One empty name, for example from a month number
                // outside 1 to 12, falls back to the bare title.
                if(!(string.IsNullOrEmpty(premierMois) || string.IsNullOrEmpty(dernierMois)))
                {
                    return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.RegistreAgriculture") + " - " 
                        + ApplicationResources.Instance.GetString("Common.Commun." + premierMois) + "/"
                        + ApplicationResources.Instance.GetString("Common.Commun." + dernierMois);
                }
				return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.RegistreAgriculture");
			}
		}
		#endregion
		#endregion Getteurs / Setteurs

		#region Getters/Setters

		/// <summary>
		/// Détermine l'onglet de detail paramètre régionaux sélectionné
		/// </summary>
		public ParametreCst.OngletParametreRegionalSelectionne OngletSelectionne
		{
			// Reads and writes through OngletSelectionneProperty, so the framework's view value
			// system holds the state instead of a field.
			get { return GetValue(OngletSelectionneProperty); }
			set { SetValue(OngletSelectionneProperty, value); }
		}

		#endregion Getters/Setters

		static SaisieParametrageRegionalModule()
		{
		}

		#region Constructeurs

		public SaisieParametrageRegionalModule()
		{
            // The country visibilities are taken once, here. Changing the application context
            // later does not refresh them.
            _visibleSiLogicielEspagnol = BoolToVisibility(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne);
			_visibleSiLogicielFrancais = BoolToVisibility(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance);
            _visibleSiLogicielHorsFrance = BoolToVisibility(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliHorsFrance);
            
			// Subscribes to the shared static view instance's Validating event. This routes every
			// validation of ParamGenerauxRegionauxUI through
			// ParamGenerauxRegionauxUIViewInstance_Validating.
			ParamGenerauxRegionauxUIView.ParamGenerauxRegionauxUIViewInstance.Validating += ParamGenerauxRegionauxUIViewInstance_Validating;

			// A static property event: each change of EstDematDRM is first checked by
			// EstDematDRMProperty_Changing, which can cancel the change.
			ParamEntrFiscView.EstDematDRMProperty.Changing += EstDematDRMProperty_Changing;

            ((UIModuleManager)Manager).SaveExecuted += Manager_SaveExecuted;

            // These handlers are attached before PositionnerPremier runs below.
            // OnNavigationChanged is the handler that loads the selected warehouse into
            // CurrentEntity.
            Manager.OnNavigationChanged += NavigationListeManager_OnNavigationChanged;
            Manager.OnNeedSelection += NavigationListeManager_OnNeedSelection;

			((UIModuleManager)Manager).NeedCommandBindings += Manager_NeedCommandBindings;

			// The preset list is loaded before any warehouse is positioned, so it is already in
			// place when the first item is shown.
			ChargerListeParamRegion();
			// The description comment is visible only when the visibility service enables
			// CommentaireParametreRegional. Otherwise it is Hidden.
			if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.CommentaireParametreRegional).Visible)
			{
				_visibDescripEntrFisc = Visibility.Visible;
			}
			else
			{
				_visibDescripEntrFisc = Visibility.Hidden;
			}
            BusinessResult br;
            // A failed warehouse list load throws here. The manager is positioned on the first
            // entry only when at least one warehouse exists.
            var listeEntrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out br);
            ThrowBusinessResult(br);
            if (listeEntrFisc.Any())
            {
                Manager.PositionnerPremier();
            }
            // The summary tab is always selected when the module is built.
            OngletSelectionne = ParametreCst.OngletParametreRegionalSelectionne.Recapitulatif;
		}

        #endregion Constructeurs

        private void EstDematDRMProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamEntrFisc, ParamEntrFiscView, bool?> e)
        {
            // Guards the EstDematDRM change. Errors added to br are reported through
            // CheckBusinessResult, and any error left in br cancels the change at the end.
            BusinessResult br = new BusinessResult();
            //Si la propriété passe à false, il faut vérifier qu'on peut
            if (e.ProposedValue.HasValue)
            {
                // Turning dematerialisation off is refused in two cases: a closed dematerialised
                // DRM exists for this warehouse, or an inventory exists that is incompatible with
                // leaving dematerialisation. The inventory is checked only when there is no closed
                // DRM.
                if (!e.ProposedValue.Value)
                {
                    #region Verification DRM demat
                    // The service's result is merged into br. CheckBusinessResult gates the use of
                    // its Value, so a failed call does not go on to read Value.
                    var brExisterDRMClosturee = ServiceProviderHelper<IDRMService>.Instance.ExisterDRMDematClotureePourEntrFiscId(CurrentItem.EntrFisc.Id);
                    br.Merge(brExisterDRMClosturee);
                    if (CheckBusinessResult(br))
                    {
                        if (brExisterDRMClosturee.Value)
                        {
                            br.AddError(BusinessErrorKindsComptaMat.ParamRegion.DesactivationDematImpossibleDRMCloture, BusinessErrorResComptaMat.ParamRegion.DesactivationDematImpossibleDRMCloture);
                        }
                        else
                        {
                            //en plus des drm demat clotées non modifiables, il faut également verifier qu'il n'existe pas d'inventaire avec
							// des VinAlc dont la variante douanière est gérée et la variante componente est vide
							var brExisteInventairesVAIncompatiblesAvecArret = ServiceProviderHelper<IMvtComptaMatService>.Instance.ExisteInvIncomptatiblePourChangementEtatDemat(base.CurrentItem.EntrFisc.Id, false);
							br.Merge(brExisteInventairesVAIncompatiblesAvecArret);
							// The false argument asks about the change towards stopping
							// dematerialisation, which matches the ProposedValue false branch
							// above.
							if(CheckBusinessResult(br) && brExisteInventairesVAIncompatiblesAvecArret.Value)
                            {
								br.AddError(BusinessErrorKindsComptaMat.ParamRegion.DesactivationDematImpossibleInvDouane, BusinessErrorResComptaMat.ParamRegion.DesactivationDematImpossibleInvDouane);
                            }
						}
                    }
                    #endregion
                }
            }
            // The activation check runs only for dossiers without the active cellar register
            // module, and only when the earlier checks left no error.
            if (CheckBusinessResult(br)&& !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif)
            {
                // CurrentValue.Value is read directly. This block then handles only the change
                // from false to an explicit true.
                if (!e.CurrentValue.Value)
                {
                    if (e.ProposedValue.HasValue)
                    {
                        if (e.ProposedValue.Value)
                        {
                            // For a Champenois dossier, activation is refused when the option
                            // modules list contains the RegistreDeCave code, matched without
                            // regard to case. The error quotes the sales contact resource.
                            var brEstChampenois = ServiceProviderHelper<IProtectionService>.Instance.EstDossierChampenois();
                            br.Merge(brEstChampenois);
                            if (CheckBusinessResult(br) && brEstChampenois.Value)
                            {
                                var br2 = ServiceProviderHelper<IProtectionService>.Instance.ChargerListeModuleOptions();
                                br.Merge(br2);
                                if (CheckBusinessResult(br) && br2.Value != null)
                                {
                                    if (br2.Value.Exists(module => string.Equals(module.Code, CommonCst.Protection2013.ModulesNonLibres.RegistreDeCave, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        br.AddError(BusinessErrorKindsCommon.Protection2013.ActivationRegistreDeCaveNecessaire, BusinessErrorResCommon.Protection2013.ActivationRegistreDeCaveNecessaire, ApplicationResources.Instance.GetString("Common.Contacts.NrServiceCommercial"));
                                        CheckBusinessResult(br);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The change is cancelled only through this flag. Any error gathered above, including
            // failed service calls, keeps the old value.
            if (!br.IsSuccess)
            {
                e.CancelValue = true;
            }
        }

        private void ParamGenerauxRegionauxUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamGenerauxRegionauxUI, ParamGenerauxRegionauxUIView> e)
		{
			// The dispensed-caution check runs only in the French application, and only when the
			// EntrFisc part of the view is not being edited.
			if (e.EntityView.EntrFisc.IsEditing == false)
			{
				if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
				{
					EntrFiscRules.ControlerDispenseCaution(e.EntityView.EntrFisc.UpdatingEntity, e.BusinessResult);
				}
			}

            #region Contrôle TypeBrasserie
            // Loads every warehouse. If another warehouse, identified by a different Id, has a
            // different TypeBrasserie, the user is warned. Answering No marks the event handled
            // and stops validation there.
            BusinessResult<IEnumerable<EntrFisc>> br = InstanceFor<EntrFiscUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<EntrFiscUIService, Guid, EntrFisc>.DefaultDescription).DonnerListe();
            CheckBusinessResult(br);
            if (br.Value.Where(entrFisc => entrFisc.TypeBrasserie != CurrentItem.EntrFisc.TypeBrasserie && !Lanlavik.GuidHelper.IsEqual(entrFisc.Id, CurrentItem.EntrFisc.Id)).Select(entrFisc => entrFisc.Id).Any())
            {
                if (DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.MsgAvertissementTypeBrasserieDiff"), MessageBoxButton.YesNo, MessageBoxResult.Yes) == MessageBoxResult.No)
                {
                    e.Handled = true;
                    return;
                }
            }
            #endregion

            #region Contrôle stock entrée, Vincit/INAO
            // Reloads the stored warehouse. Its result is merged into the event's result, so a
            // failed load makes the checks below skip.
            BusinessResult<EntrFisc> brEntrFisc = InstanceFor<EntrFiscUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<EntrFiscUIService, Guid, EntrFisc>.DefaultDescription).DonnerElement(e.EntityView.EntrFisc.Id);
            e.BusinessResult.Merge(brEntrFisc);
            CheckBusinessResult(brEntrFisc);
            if (e.BusinessResult.IsSuccess)
            {
                // Compares the edited ParamEntrFisc against the stored EstDematDRM and the stored
                // warehouse. This module is passed in as the IParamRegionRulesDataProvider.
                e.BusinessResult.Merge(ParamRegionRules.ControlerParametresRegionaux(e.EntityView.UpdatingEntity.ParamEntrFisc, e.EntityView.Entity.ParamEntrFisc.EstDematDRM, brEntrFisc.Value, this));

                // RegionCentreDisponible is not a final verdict. It becomes a Yes/No question.
                // Answering No stops validation as handled, and the violation is cleared further
                // down so it does not block the save.
                BusinessViolation businessViolationRegionCentre = e.BusinessResult.Violations.FirstOrDefault(v => v.ErrorKind == BusinessErrorKindsComptaMat.ParamRegion.RegionCentreDisponible);
                if (businessViolationRegionCentre == null || DialogBox.Warning(businessViolationRegionCentre.Message, MessageBoxButton.YesNo, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    if (e.BusinessResult.IsSuccess)
                    {
                        if (CurrentItem.ParamEntrFisc.EstDematDRM.HasValue)
                        {
                            // The full dematerialisation check runs only when EstDematDRM is now
                            // true and either it was false in the stored entity or the portal
                            // changed. A save that changes nothing about dematerialisation skips
                            // it.
                            if (CurrentItem.ParamEntrFisc.EstDematDRM.Value && (!CurrentItem.ParamEntrFisc.Entity.EstDematDRM || CurrentItem.ParamEntrFisc.Entity.PortailDematDRM != CurrentItem.ParamEntrFisc.PortailDematDRM))
                            {
                                e.BusinessResult.Merge(ControlerDematerialisation());
                                if (e.BusinessResult.IsSuccess)
                                {
                                    // After a successful check, the four paper balance flags are
                                    // turned off and the edition portal is reset to Vide.
                                    e.EntityView.ParamEntrFisc.EditerBalanceDouane = false;
                                    e.EntityView.ParamEntrFisc.EditerBalanceInterprof1 = false;
                                    e.EntityView.ParamEntrFisc.EditerBalanceInterprof2 = false;
                                    e.EntityView.ParamEntrFisc.EditerBalanceDemat = false;
                                    e.EntityView.ParamEntrFisc.PortailEditionDematDRM = ParametreCst.TypeDRMPortailDemat.Vide;
                                }
                            }
                        }
                    }
                }
                else
                {
                    e.Handled = true;
                    return;
                }

                #region DRM Demat VinAlc
                // Clears only this violation kind from the event's result. Every other error found
                // above remains.
                if (businessViolationRegionCentre != null)
                {
                    e.BusinessResult.Clear(BusinessErrorKindsComptaMat.ParamRegion.RegionCentreDisponible);
                }
                #endregion
            }
            #endregion
        }

		/// <summary>
		/// Prefixes a short key with the SaisieControlesParamGenerauxRegionaux resource path. For
		/// example, CopiePressePapierEffectuee becomes
		/// ComptaMat.Parametre.SaisieControlesParamGenerauxRegionaux.CopiePressePapierEffectuee.
		/// </summary>
		private static string ObtenirCheminCompletRessourceId(string ressourceId)
		{
			return ("ComptaMat.Parametre.SaisieControlesParamGenerauxRegionaux." + ressourceId);
		}

        #region Demat
        /// <summary>
		/// Initialiser tous les champs libellés cibles/piste Dematérialisation nécessaires
		/// </summary>
        private BusinessResult ControlerDematerialisationVinAlcInitialiserLibelleCIEL()
		{
            BusinessResult br = new BusinessResult();
			ParamEntrFisc oldParamEntrFisc = null;

			// The stored ParamEntrFisc is loaded only for an existing record with
			// dematerialisation on. For a new record, oldParamEntrFisc stays null.
			if (this.CurrentItem.ParamEntrFisc.EstDematDRM.GetValueOrDefault() && !Lanlavik.GuidHelper.IsNullOrEmpty(this.CurrentItem.ParamEntrFisc.Id))
			{
				BusinessResult br2;
				oldParamEntrFisc = ServiceProviderHelper<IParamEntrFiscService>.Instance.ChargerParamEntrFiscParId(this.CurrentItem.ParamEntrFisc.Id, out br2);
				br.Merge(br2);
				if (br.IsSuccess == false)
				{
					return br;
				}
			}

            if (this.CurrentItem.ParamEntrFisc.EstDematDRM.GetValueOrDefault())
            {
				// CIEL labels are initialised when dematerialisation is newly on: no stored
				// record, a stored record with it off, or a portal different from the stored one.
				// Saving again on the same portal skips the step.
				if (oldParamEntrFisc == null
                || oldParamEntrFisc.EstDematDRM == false
                || this.CurrentItem.ParamEntrFisc.PortailDematDRM != oldParamEntrFisc.PortailDematDRM)
                {
                    br.Merge(this.InitialiserLibelleCIEL());
					if (!br.IsSuccess)
					{
						return br;
					}
                }
			}
			return br;
		}

		/// <summary>
		/// Contrôler les VinAlc pour la dématérialisation.
		/// </summary>
		/// <remarks>
		/// Il s'agit de la logique principale des paramètres régionaux concernant VinAlc. Elle sera appelée à la fois avant l'activation d'une dématérialisation et la sauvegarde 
		/// des modifications dans l'onglet Récapitulatif des paramètres généraux.
		/// </remarks>
        private BusinessResult ControlerDematerialisationVinAlc(DematerialisationManager manager, DateTime dateDebutMoisDeclaration)
		{
            // A failure at any step returns at once with the merged result. The later steps depend
            // on the VinAlc data that the earlier ones update.
            BusinessResult br = new BusinessResult();
            br.Merge(ControlerDematerialisationVinAlcInitialiserLibelleCIEL());
            if (br.IsSuccess == false)
            {
                return br;
            }

            // First load of the VinAlc list, made before INAO data is filled, so it can record
            // which entries had no appellation.
            BusinessResult<IEnumerable<VinAlc>> brVinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe();
            br.Merge(brVinAlc);
            if (br.IsSuccess == false)
            {
                return br;
            }
            // This query is lazy. It is enumerated only at the AddRange further down, and it reads
            // InaoAppelationId on the objects of this first list.
            IEnumerable<Guid> IDVinAlcSansAppelationInao = brVinAlc.Value.Where(x => x.InaoAppelationId == null).Select(x => x.Id);
            // Does work only for an existing dematerialised ParamEntrFisc. It invalidates the
            // VinAlc cache and asks the service to fill the missing INAO values.
            br.Merge(this.InitialiserDonneesInao());
            if (br.IsSuccess == false)
            {
                return br;
            }

            // Second load, taken after INAO filling. The portal checks and the correction dialog
            // use this list.
            BusinessResult<IEnumerable<VinAlc>> brVinAlc2 = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe();
            br.Merge(brVinAlc2);
            if (br.IsSuccess == false)
            {
                return br;
            }

            var PremiereDRMDemat = false;
            // The first-DRM flag is computed only when the portal has a manager. Otherwise it
            // stays false.
            if (DematerialisationRules.ExisteManagerPourPortail(this.CurrentItem.ParamEntrFisc.PortailDematDRM))
            {
                BusinessResult br1;
                DRM oldDrm = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(this.CurrentItem.EntrFisc.Id, out br1);
                br.Merge(br1);
                if (br.IsSuccess == false)
                {
                    return br;
                }
                PremiereDRMDemat = DRMRules.EstPremiereDRMDemat(oldDrm);
            }

            //Cas 1 : Appel du contrôle demat spé dispenseCaution
            //      Ne contrôle que les VinAlc dont la date de fin d'utilisation n'est pas déaisse
            var brControleVA = manager.ControlerListeVinAlcPourSpecificitePortail(brVinAlc2.Value.Where(x => !DRMRules.EstDtFinUtilisationDepassee(dateDebutMoisDeclaration, x.ListeVinAlcEntrFisc, this.CurrentItem.EntrFisc.UpdatingEntity.Id)));
			
			// Cas 2 : Appel du contrôle demat 
            //        Ne contrôle que les VinAlc dont le lib est remplit (Inutile de contrôler si il est vide cela sera contrôler plus haut)
            //        Ne contrôle que les VinAlc contrôlés par le manager (equivalent au traitement du BR contrôle demat spé dispense caution ici je rexecute le control par contre j'ai le resulat valide)
            //        Ne contrôle que les VinAlc qui n'ont pas encore été ajouté
            //        Ne contrôle que les VinAlc dont la date de fin d'utilisation n'est pas déaisse
            brControleVA.Merge(ParamRegionRules.ControlerDonneesObligatoiresDematDRM(brVinAlc2.Value, this.CurrentItem.ParamEntrFisc.PortailDematDRM, ((EditableAdapterBase<ParamGenerauxRegionauxUI>)CurrentItem).UpdatingEntity.EntrFisc, dateDebutMoisDeclaration, PremiereDRMDemat, true));

			//Cas 3 : Affichage
			if (brControleVA.HasViolations(BusinessErrorKindsComptaMat.DRMDematerialisee.FamilleVinAlcIncompatible))
			{
				//si il y a des familles incompatible on les remonte
				br.Merge(brControleVA);
			}
			else if (brControleVA.HasViolations())
			{
				//sinon on les corrige ou on les ajoute
				ControlesParamGenerauxRegionauxUI param = new ControlesParamGenerauxRegionauxUI
				{
					EntrFisc = this.CurrentItem.EntrFisc.UpdatingEntity,
					Portail = this.CurrentItem.ParamEntrFisc.PortailDematDRM,
				};
				// Keeps a VinAlc when its fiscal label is blank, or the manager's portal check
				// reports violations, or its id is in brControleVA's value and not yet in
				// param.VinAlcs. In each case, its end-of-use date must not be past. The dialog
				// edits deep copies, not the cached objects.
				param.VinAlcs.AddRange(brVinAlc2.Value.Where(
						vinAlc => (string.IsNullOrWhiteSpace(vinAlc.DematLibelleFiscal)
								|| manager.ControlerVinAlcPourPourSpecificitePortail(vinAlc).HasViolations()
								|| brControleVA.Value.Contains(vinAlc.Id, new GuidEqualityComparer())
								&& !param.VinAlcs.Exists(x => Lanlavik.GuidHelper.IsEqual(vinAlc.Id, x.Id)))
							&& !DRMRules.EstDtFinUtilisationDepassee(dateDebutMoisDeclaration, vinAlc.ListeVinAlcEntrFisc, param.EntrFisc.Id))
					.Select(vinAlc => Lanlavik.Data.CloneableManager.DeepCopy(vinAlc)));
				// The ids recorded before INAO filling go to the dialog, so it can show which
				// entries lacked an appellation.
				param.ListeIDVinAlcSansAppelation.AddRange(IDVinAlcSansAppelationInao);
                // INAO codes are put onto the copies before the dialog opens. If that fails,
                // CheckBusinessResult reports it and the dialog is not shown.
                if (CheckBusinessResult(InitialiserCodeINAO(param.VinAlcs)))
                {
                    br.Merge(OuvrirControlesParamGenerauxRegionaux(param));
                }
			}
			return br;
		}

		/// <summary>
		/// Ouvrir la fenêtre de contrôles des paramètres régionaux avec les spécifités d'un portail particulier
		/// </summary>
        /// <param name="param">les paramètres du contrôles</param>
		private BusinessResult OuvrirControlesParamGenerauxRegionaux(ControlesParamGenerauxRegionauxUI param)
		{
            // Opens the correction dialog, then copies back onto the current warehouse the
            // TypeBrasserie, excise number and interprofession number that the dialog may have
            // changed.
            BusinessResult br = new BusinessResult();

            // A true result from ShowModal means some entries remain incomplete, so an error is
            // recorded. Otherwise, the stored warehouse is reloaded to pick up the interprofession
            // number that the dialog saved.
            if (UIFormProxy<SaisieControlesParamGenerauxRegionauxProxy>.Instance.ShowModal(param))
			{
				//des vinAlc qui ne sont pas correctement paramétrés restent -> erreur car VinAlc non obligatoires en saisie de mouvement
				br.AddError(BusinessErrorKindsComptaMat.ParamRegion.DonneesObligatoireDematNonRenseignees, BusinessErrorResComptaMat.ParamRegion.DonneesObligatoireDematNonRenseignees);
			}
			else
			{
				//les données obligatoires ont été remplient -> mise à jour du currentItem
                BusinessResult<EntrFisc> brEntrFisc = InstanceFor<EntrFiscUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<EntrFiscUIService, Guid, EntrFisc>.DefaultDescription).DonnerElement(this.CurrentItem.EntrFisc.Id);
				br.Merge(brEntrFisc);
				if (br.IsSuccess && brEntrFisc.Value != null)
				{
					// Edit mode is opened before the assignment, and again below if needed, so
					// that the changes are recorded as pending edits of the current item.
					if (!this.CurrentItem.EntrFisc.IsEditing)
					{
						this.CurrentItem.EntrFisc.BeginEdit();
					}
					this.CurrentItem.EntrFisc.NrIdentInterProf = brEntrFisc.Value.NrIdentInterProf;
				}
			}
			//mise à jour de l'EntrFisc avec lequelle on a travaillé dans le contrôle
			//[Plus ou moins droit d'accés] -> changement du type brasserie
			if (!this.CurrentItem.EntrFisc.IsEditing)
			{
				this.CurrentItem.EntrFisc.BeginEdit();
			}
			// Each field is written only when it differs, so unchanged values do not mark the item
			// as modified.
			if (this.CurrentItem.EntrFisc.TypeBrasserie != param.EntrFisc.TypeBrasserie)
			{
				this.CurrentItem.EntrFisc.TypeBrasserie = param.EntrFisc.TypeBrasserie;
			}
			//changement du N.Accise
			if (!string.Equals(this.CurrentItem.EntrFisc.NrAccise, param.EntrFisc.NrAccise, StringComparison.Ordinal))
			{
				this.CurrentItem.EntrFisc.NrAccise = param.EntrFisc.NrAccise;
				// A changed excise number also rebuilds the displayed description. The leading
				// space matches the format used in ChargerParametresParEntrFisc.
				this.CurrentItem.DescriptionEntrFisc = " " + EntrFiscRules.EntrFiscLib(param.EntrFisc);
			}
			//changement du N.IdentInterProf
			if (!string.Equals(this.CurrentItem.EntrFisc.NrIdentInterProf, param.EntrFisc.NrIdentInterProf, StringComparison.Ordinal))
			{
				this.CurrentItem.EntrFisc.NrIdentInterProf = param.EntrFisc.NrIdentInterProf;
			}
            return br;
        }

		/// <summary>
		/// Permet d'initialiser les données INAO nécessaire pour les DRMdemat
		/// </summary>
		/// <returns></returns>
        private BusinessResult InitialiserDonneesInao()
		{
            BusinessResult br = new BusinessResult();
            // Acts only for an existing ParamEntrFisc with dematerialisation on. Otherwise it
            // returns an empty, successful result.
            if (this.CurrentItem.ParamEntrFisc.EstDematDRM.GetValueOrDefault() && !Lanlavik.GuidHelper.IsNullOrEmpty(this.CurrentItem.ParamEntrFisc.Id))
            {
                ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
                br = ServiceProviderHelper<IVinAlcService>.Instance.RemplirInaoNulVinAlc();
            }

            return br;
        }

        /// <summary>
        /// Indique si un autre entrepot fiscal partage le même N° d'agrément INAO ou n° d'entrepot Ciel
        /// </summary>
        /// <returns></returns>
        private bool ExisteParamDematSurLibelleCIEL()
        {
            // Returns true when any other visible ParamEntrFisc is dematerialised and its
            // warehouse's manager handles CIEL labels. The current record is skipped by Id.
            BusinessResult br = new BusinessResult();

            BusinessResult<IEnumerable<ParamEntrFisc>> brListeParamEntrFisc = this.ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerListeVisible();
            br.Merge(brListeParamEntrFisc);

            if (br.IsSuccess)
            {
                //On ne récupère les ParamEntrFisc que s'il y en a un qui concerne un Demat.
                if (brListeParamEntrFisc.Value.Any(w => w.EstDematDRM == true))
                {
                    BusinessResult<IEnumerable<EntrFisc>> brListeEntrFisc = this.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListeVisible();
                    br.Merge(brListeEntrFisc);

                    if (br.IsSuccess)
                    {
                        foreach (ParamEntrFisc paramEntrFisc in brListeParamEntrFisc.Value)
                        {
                            //Parmi ces ParamEntrFisc on ne regarde ceux qui concerne une dématérialisation
                            //et que l'on exclut le paramEntrFisc de l'EntrFisc en cours de traitement.
                            if (paramEntrFisc.EstDematDRM == true && !object.Equals(paramEntrFisc.Id, this.CurrentItem.ParamEntrFisc.Id))
                            {
                                //On récupère l'entrFisc associé
                                EntrFisc entrFiscDemat = brListeEntrFisc.Value.ToList().Find(ef => Lanlavik.GuidHelper.IsEqual(ef.ParamEntrFiscId, paramEntrFisc.Id));
                                // A ParamEntrFisc with no linked warehouse is skipped, because the
                                // manager needs that warehouse's declarant status.
                                if (entrFiscDemat != null)
                                {
                                    // The manager is built with the first-DRM flag false, which is
                                    // enough to ask whether CIEL labels are handled.
                                    IDematerialisationManager managerDemat = DematerialisationRules.InstancierDRMDematManager(paramEntrFisc.PortailDematDRM, entrFiscDemat.StatutDeclarant, false);
                                    if (managerDemat.EstGereLibelleCiel())
                                    {
                                        return true;
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Reached only when no match was found. Service failures are reported here, and the
            // method still answers false.
            this.CheckBusinessResult(br);

            return false;
        }

		/// <summary>
		/// Permet d'initialiser les libelles CIEL nécessaire pour les DRMdemat
		/// </summary>
        /// <returns></returns>
        private BusinessResult InitialiserLibelleCIEL()
		{
            // Default CIEL labels are computed and saved only when no other dematerialised
            // warehouse handles CIEL labels. This keeps them from overwriting labels already in
            // use.
            BusinessResult br = new BusinessResult();

            //Si il n'y pas d'EntrFisc qui utilise la demat Bordeaux
            if (br.IsSuccess && !this.ExisteParamDematSurLibelleCIEL())
            {
                //Récupérer la liste des VinAlc
                ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
                // The cache was invalidated just before, so this list reflects the stored data.
                BusinessResult<IEnumerable<VinAlc>> brListeVinAlc = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe();
                br.Merge(brListeVinAlc);

                if (!br.IsSuccess)
                {
                    return br;
                }

                //Calculer les listes de VinAlc
                BusinessResult<List<VinAlc>> brResultat = VinAlcRules.DonnerLibelleCielParDefautPourListeFamille(brListeVinAlc.Value, this.FournisseurDonnee, this.CurrentItem.ParamEntrFisc.UpdatingEntity.PortailDematDRM);
                br.Merge(brResultat);
                // Computed from the VinAlc list, the data provider and the portal being edited.
                // The service is called only when some VinAlc needs a new label.
                if (brResultat.Value.Any())
                {
                    // Appeler le service
                    ContexteJournal contexte = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);
                    // Saves the labels and writes the journal with the dossier and client context.
                    // The four caches below are invalidated only when the save succeeds.
                    br = ServiceProviderHelper<IVinAlcService>.Instance.ModifierListeVinAlcsEtTracerLibelleDemat(brResultat.Value, contexte);
                    if (br.IsSuccess)
                    {
                        this.ParametreComptaMatDataProvider.VinAlcUIService.InvaliderListe();
                        this.ProduitDataProvider.FamArtUIService.InvaliderListe();
                        this.ProduitDataProvider.ProduitVracVinAlcUIService.InvaliderListe();
                        this.ParametreComptaMatDataProvider.DRMDematLibelleCielUIService.InvaliderListe();
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Permet d'initialiser les codes INAO des VinAlc
        /// </summary>
        /// <param name="listeVinAlcINAO"></param>
        /// <returns></returns>
        private BusinessResult InitialiserCodeINAO(List<VinAlc> listeVinAlcINAO)
        {
            // Fills DematCodeINAO on the VinAlc objects passed in, which are the dialog's copies.
            // It does so only when no other warehouse uses INAO or CIEL dematerialisation and the
            // portal's manager handles INAO codes.
            BusinessResult br = new BusinessResult();

            BusinessResult<bool> brExisteDematINAO = this.ParametreComptaMatDataProvider.ParamEntrFiscUIService.ExisteParamDematINAOOuCielPourAutreEntrFisc(true, this.CurrentItem.ParamEntrFisc.Id);
            br.Merge(brExisteDematINAO);
            if (br.IsSuccess == false)
            {
                return br;
            }

            BusinessResult brDrm;

            // The last DRM decides whether this is the first dematerialised DRM, and the manager
            // instance depends on that flag.
            DRM oldDrm = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(this.CurrentItem.EntrFisc.Id, out brDrm);
            br.Merge(brDrm);
            if (br.IsSuccess == false)
            {
                return br;
            }

            var PremiereDRMDemat = DRMRules.EstPremiereDRMDemat(oldDrm);
            var managerDemat = DematerialisationRules.InstancierDRMDematManager(this.CurrentItem.ParamEntrFisc.PortailDematDRM, this.CurrentItem.EntrFisc.StatutDeclarant, PremiereDRMDemat);
            //Si il n'y a pas d'EntrFisc qui utilise la demat Bordeaux et que le manager utilise le code INAO
            if (br.IsSuccess && !brExisteDematINAO.Value && managerDemat.EstGestionCodeINAO)
            {
                //Initialiser les codes INAO des VinAlc nouvellement Demat
                foreach (VinAlc vinAlc in listeVinAlcINAO)
                {
                    // Entries without an INAO product keep their current code. A failed product
                    // load stops the loop and returns the error.
                    if (vinAlc.InaoProduitId.HasValue)
                    {
                        //Charger le code INAO depuis la BDD
                        BusinessResult<INAOProduit> brInaoProduit = this.ParametreComptaMatDataProvider.INAOProduitUIService.DonnerElement(vinAlc.InaoProduitId.Value);
                        br.Merge(brInaoProduit);

                        if (br.IsSuccess == false)
                        {
                            return br;
                        }

                        vinAlc.DematCodeINAO = brInaoProduit.Value.InaoProduitVarianteVariante;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Validates enabling or changing DRM dematerialisation. It checks the warehouse status for
        /// the portal, prepares and corrects the VinAlc data, refuses a warehouse saved without a
        /// ParamEntrFisc link, then simulates a DRM balance and runs the alcohol inventory check.
        /// Each failure returns at once, before the later, costlier steps.
        /// </summary>
        private BusinessResult ControlerDematerialisation()
		{
            BusinessResult br = new BusinessResult();
			BusinessResult br1;
			//Récupérer la dernière DRM
			DRM drmDernier = ServiceProviderHelper<IDRMService>.Instance.ChargerDernier(CurrentItem.EntrFisc.Id, out br1);
            br.Merge(br1);
            if (br.IsSuccess == false)
            {
                return br;
            }
            // The first-DRM flag comes from the last DRM and shapes the manager.
            // ControlerDematerialisationVinAlc below works with this same manager.
            var PremiereDRMDemat = DRMRules.EstPremiereDRMDemat(drmDernier);
            var managerDemat = DematerialisationRules.InstancierDRMDematManager(this.CurrentItem.ParamEntrFisc.PortailDematDRM, this.CurrentItem.EntrFisc.StatutDeclarant, PremiereDRMDemat);

			// Checks the stored warehouse entity, not the edited one, against the portal's status
			// rules.
			BusinessResult brControleEtatEntrFiscal = managerDemat.ControlerStatutEntrepotFiscal(CurrentItem.EntrFisc.Entity);
			br.Merge(brControleEtatEntrFiscal);
			if (br.IsSuccess == false)
			{
				return br;
			}
			//Si oui -> ControlerDematerialisationVinAlc
			DateTime dateDeclaration;
			// Without any DRM, the declaration month comes from the first stock movement's date,
			// or from today when there is no movement.
			if (drmDernier == null)
			{
				DateTime? date = ServiceProviderHelper<IMvtComptaMatService>.Instance.PremiereDt(CurrentItem.EntrFisc.Id, out br1);
                br.Merge(br1);
				if (!(br.IsSuccess))
				{
					return br;
				}
				if (date == null)
				{
					date = DateTime.Now;
				}
				dateDeclaration = new DRM { MoisDeclaration = DateTimeHelper.DonnerDateFinMois(date.Value) }.MoisDeclaration;
			}
			else
			{
				// With an earlier DRM, the month after its declaration month is used. A last DRM
				// for March gives April.
				dateDeclaration = DateTimeHelper.DonnerDateFinMois(drmDernier.MoisDeclaration.AddMonths(1));
			}
			// VinAlc checks are made against the first day of that declaration month. In the April
			// example, that is April 1 of the same year.
			BusinessResult brResultatControlVinAlc = ControlerDematerialisationVinAlc(managerDemat, new DateTime(dateDeclaration.Year, dateDeclaration.Month, 1));
			br.Merge(brResultatControlVinAlc);
			if (!(br.IsSuccess))
			{
				return br;
			}
			// A ParamEntrFisc that is not yet linked in the database cannot be switched to
			// dematerialisation in the same save. The error is attached to EstDematDRM.
			if (CurrentItem.ParamEntrFisc.EstDematDRM.GetValueOrDefault())
			{
				EntrFisc entrFiscEnBdd = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(CurrentItem.EntrFisc.Id, out br1);
				br.Merge(br1);
				if (!(br.IsSuccess))
				{
					return br;
				}
				if (Lanlavik.GuidHelper.IsNullOrEmpty(entrFiscEnBdd.ParamEntrFiscId))
				{
					ParamEntrFisc paramEntrFisc = this.CurrentItem.ParamEntrFisc.Entity;
					br.AddError(() => paramEntrFisc.EstDematDRM, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, ObtenirCheminCompletRessourceId("DematEtCreationParamEntrFisc"));
				}
			}

			//Si oui -> simulation DRM -> voir si toutes les données sont là
			if (!(br.IsSuccess))
			{
				return br;
			}

			//Création du BR pour le contrôle des paramètres
			RapportErreurDematerialisation brControlerDRMDemat = new RapportErreurDematerialisation();
			// Marks the report as a parameter check before it goes to the simulation and the
			// report step.
			brControlerDRMDemat.EstControleParametres = true;

			//Création des listes vides pour l'appel du mode manager

			List<DRMBalanceIterationBALAN> iterationBALAN = null;
			// The ref lists start null and receive what ChargerDRMIterations loads. Only BALAN,
			// CAPSUDemat, NAPUR, TITREMVT and CONTRAT are used afterwards.
			List<DRMBalanceIterationCAPSU> iterationCAPSU = null;
			List<CritereTriIterationRG> critereTriCAPSU = null;
			List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat = null;
			List<DRMBalanceIterationLIQUID> iterationLIQUID = null;
			List<DRMBalanceIterationCONTRAT> iterationCONTRAT = null;
			List<DRMBalanceIterationVINBQ> iterationVINBQ = null;
			List<CritereTriIterationRG> critereTriVINBQ = null;
			List<DRMBalanceIterationNAPUR> iterationNAPUR = null;
			List<DRMListeTitreIterationTITREMVT> iterationTITREMVT = null;
			List<DRMAnivinIterationANIVIN> iterationANIVIN = null;
			List<ImpressionMvtComptaMatDetail> liste9DECLADETAIL = null;
			List<DRMLiquidation> liquidationDRM = null;
			DRMPlageTitreMouvement plageTitreMouvement = null;

			BusinessResult brControlerParametres = null;
			// Loads the Balance iterations for the declaration date, using the ParamEntrFisc being
			// edited. Parameter errors come back in brControlerParametres and stop the method.
			new ImpressionDRMUIService().ChargerDRMIterations(DeclarationCst.ImpressionsDRMEnum.Balance,
				this.ExerciceComptaNegociant,
				this.CurrentItem.EntrFisc.Id,
				dateDeclaration,
				Guid.Empty,
				false,
				ref iterationBALAN,
				ref iterationCAPSU,
				ref critereTriCAPSU,
				ref iterationCAPSUDemat,
				ref iterationLIQUID,
				ref liquidationDRM,
				ref iterationCONTRAT,
				ref iterationVINBQ,
				ref critereTriVINBQ,
				ref iterationNAPUR,
				ref iterationTITREMVT,
				ref iterationANIVIN,
				ref liste9DECLADETAIL,
				false,
				new List<string>(), false, new List<Guid>(), ref plageTitreMouvement, ref brControlerParametres, CurrentItem.ParamEntrFisc.UpdatingEntity);
            br.Merge(brControlerParametres);
			if (!(br.IsSuccess))
			{
				return br;
			}

			// Simulates the dematerialised DRM from the loaded iterations. Problems are written
			// into brControlerDRMDemat rather than stopping the method here.
			BusinessResult<byte[]> brSimulationDRM = managerDemat.TraiterDRMDematerialisee(
					this.FournisseurDonnee,
					this.CurrentItem.EntrFisc.Id,
					dateDeclaration, 
					iterationBALAN, 
					iterationCAPSUDemat, 
					iterationNAPUR, 
					iterationTITREMVT, 
					iterationCONTRAT, 
					brControlerDRMDemat,
					false,
					true);

			//Si oui -> simulation OK
            BusinessResult<IEnumerable<VinAlc>> brListeVinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe();
            br.Merge(brListeVinAlc);
            if (br.IsSuccess)
            {
                // The alcohol inventory check runs when the VinAlc list reloads without error and
                // the projection over it yields any element.
                if (brListeVinAlc.Value.Select(x => VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(x.DematLibelleFiscal)).Any())
                {
                    br.Merge(this.GererAlcoolActivationDemat(iterationBALAN));
                }
            }

			BusinessResult brTraitementRapport = new BusinessResult();
            // Turns the simulation result and the report into violations in brTraitementRapport. A
            // true return flags that dematerialisation cannot go ahead, which adds
            // DematerialisationImpossible.
            bool bypass = DematerialisationUIRules.TraiterRapportErreur(brTraitementRapport, brSimulationDRM, brControlerDRMDemat, false, true);//@DRM Dematerialisee => erreur pour les demat Bordeaux
			
			br.Merge(brTraitementRapport);
			if (bypass)
			{
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible, BusinessErrorResComptaMat.DRMDematerialisee.DematerialisationImpossible);
			}
            return br;
        }

        /// <summary>
        /// Permet de vérifier que les alcools et spiritueux ont un inventaire. Dans le cas contraire proposer d'en faire un
        /// </summary>
        /// <param name="iterationBALAN">la balance</param>
        /// <returns></returns>
        private BusinessResult GererAlcoolActivationDemat(List<DRMBalanceIterationBALAN> iterationBALAN)
        {
            BusinessResult br = new BusinessResult();
            // The flag is reset first, so it is true only when this run finds alcohol with an
            // inventory. SauverParamRegionaux later receives it.
            CurrentItem.RegularisationDematAlcoolNecessaire = false;

            bool aucunAlcool = true;

            // Alcohol is present when a balance line with an alcohol label is an initial movement
            // with a non-zero entry volume. Failing that, an initial inventory line of the same
            // type also counts.
            if (iterationBALAN.Where(x => !string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(x.LibFiscal))
                                        && string.Equals(x.TypeMvtProduit, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Initial), StringComparison.OrdinalIgnoreCase)
                                        && x.NatureLigne == DeclarationCst.NatureLigneDRMBalance.PRODUIT_INIT_MVT_INI
                                        && x.VolAPEntree != 0).Any())
            {
                aucunAlcool = false;
            }
            if (aucunAlcool)
            {
                if (iterationBALAN.Where(x => !string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(x.LibFiscal))
                                            && string.Equals(x.TypeMvtProduit, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Initial), StringComparison.OrdinalIgnoreCase)
                                            && x.NatureLigne == DeclarationCst.NatureLigneDRMBalance.PRODUIT_INIT_INV).Any())
                {
                    aucunAlcool = false;
                }
            }
            // No alcohol line means no inventory is needed and nothing is flagged.
            if (aucunAlcool)
            {
                return br;
            }

            BusinessResult<DateTime?> brdt = ServiceProviderHelper<IInventaireServices>.Instance.DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(this.CurrentItem.EntrFisc.Id);
            br.Merge(brdt);
            if (br.IsSuccess == false)
            {
                return br;
            }
            // Without a start or end-of-campaign inventory, activation is refused. The error lists
            // every alcohol line.
            if (brdt.Value == null)
            {
                StringBuilder ListeInvManquants = new StringBuilder();
                foreach (DRMBalanceIterationBALAN dRMBalanceIterationBALAN in iterationBALAN)
                {
                    if (!string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(dRMBalanceIterationBALAN.LibFiscal)))
                    {
                        // Entries are joined with a semicolon and a space. For example, two lines
                        // with codes C1 and C2 give C1 - lib1; C2 - lib2.
                        if (ListeInvManquants.Length != 0) { ListeInvManquants.Append("; "); }
                        ListeInvManquants.Append(dRMBalanceIterationBALAN.VinAlcCode + " - " + dRMBalanceIterationBALAN.VinAlcLib);
                    }
                }
                // The error returns before the flag is set, so no regularisation is requested when
                // inventories are missing.
                br.AddError(BusinessErrorKindsComptaMat.ParamRegion.ManqueInventairePourDematAlcool, BusinessErrorResComptaMat.ParamRegion.ManqueInventairePourDematAlcool, ListeInvManquants.ToString());
                return br;
            }
            //on lèvera le warning après avoir fait la vraie sauvegarde
            this.CurrentItem.RegularisationDematAlcoolNecessaire = true;
            return br;
        }

        /// <summary>
        /// Passes the warehouse and the application country to the service. This public method is
        /// presumably part of the data provider interface given to ParamRegionRules.
        /// </summary>
        public BusinessResult ControlerActivationDRMDematerialisation(EntrFisc entrFisc)
		{
            return ServiceProviderHelper<IParamGenerauxComptaMatService>.Instance.ControlerActivationDRMDematerialisation(entrFisc, UIContextBase<InfosAppliUIContext>.DefaultContext.PaysAppli);
        }
        #endregion Demat

		/// <summary>
		/// Permet de basculer sur l'onglet récapitulatif des paramètres et de sélectionner l'entrepote souhaité.
		/// A déstination de l'impression de la DRM pour amener l'utilisateur sur l'onglet de choix des documents à produire à la dématérialisation.
		/// </summary>
		/// <param name="arguments">Les paramètres d'entré contenant l'entrepot à sélectionner et l'onglet détail à sélectionner par défaut.</param>
		public void OuvrirSaisieDepuisImpressionDRM(ParametreCst.ArgumentsOuvertureFenetreParametreRegional arguments)
		{
			// Selects the requested warehouse in the navigation list first, then switches the
			// detail tab to the one passed in by the caller.
			this.Manager.ListeNavigation.MoveToEntrepot(arguments.EntrepotFiscalId);

			this.OngletSelectionne = arguments.OngletSelectionneParDefaut;
		}

		/// <summary>
		/// Convertir un chiffre entier en son libellé associé. Si mois inexistant, retourne string.Empty.
		/// </summary>
		/// <param name="mois">Entier représentant le mois</param>
		/// <returns></returns>
		private static string ConversionMoisEntierVersChaine(int mois)
		{
			// Only 1 to 12 are converted, through the invariant string form of the number into
			// MoisEnum. Any other value gives an empty string, which IntituleRegistreAgriculture
			// treats as missing.
			if ((mois > 0) && (mois < 13))
			{
				return EnumHelper.GetResourceId(EnumHelper.GetValueOfEnum<CommonCst.MoisEnum>(mois.ToString(CultureInfo.InvariantCulture)));
			}
			return string.Empty;
		}

		#region gestion des commandes
		/// <summary>
		/// Binds both routed commands to this instance's handlers. Their CanExecute handlers always
		/// allow execution.
		/// </summary>
		private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
		{
			e.CommandBindings.Add(new CommandBinding(CaracProduit, CaracProduitExecute, CaracProduitCanExecute));
			e.CommandBindings.Add(new CommandBinding(CaracProduitLigne, CaracProduitLigneExecute, CaracProduitLigneCanExecute));
		}
		#endregion
		#region Ouvrir aide en ligne
		/// <summary>
		/// Ouvrir aide en ligne. ASPR-8829
		/// </summary>
		public static Visibility EnSavoirPlusVisibilite
		{
			get
			{
				// Shown only in the French application.
				return (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance ? Visibility.Visible : Visibility.Collapsed);
			}
		}
		#endregion
		#region Copier liste appellation dans le presse papier
		#region CopierListeAppellationCommand

		/// <summary>
		/// Obtenir la propriété de description de la commande CopierListeAppellationCommand
		/// </summary>
		public ViewCommand CopierListeAppellationCommand { get { return GetValue(CopierListeAppellationCommandProperty); } }

		private static void CopierListeAppellationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParametrageRegionalModule> e)
		{
			// The appellation list is always taken from the France parameters, and the clipboard
			// content depends on the current warehouse's declarant status. Nothing is copied when
			// no parameters are returned.
			BusinessResult<DRMDematParam> brCharger = ServiceProviderHelper<IDematerialisationService>.Instance.ChargerDRMDematParam(CommonCst.Pays.France);
			if (e.EntityView.CheckBusinessResult(brCharger))
			{
				if (brCharger.Value != null)
				{
					// The confirmation message is shown only after the clipboard step reports
					// success.
					BusinessResult br = DematerialisationBourgogneUIRules.ChargerListeAppellationDansPressePapier(brCharger.Value, e.EntityView.CurrentItem.EntrFisc.StatutDeclarant);

					if (e.EntityView.CheckBusinessResult(br))
					{
						DialogBox.ShowInformation(ObtenirCheminCompletRessourceId("CopiePressePapierEffectuee"));
					}
				}
			}
		}
		#endregion
		#endregion
		#region Portail DRM Demat France Demat
		///<summary>
		///à Vrai si on charge la page paramétrage générale avec le soft valorisé
		///et que le portail de télédéclaration est France demat</summary>
		[DependOn("CurrentItem.ParamEntrFisc.EstDematDRM")]
		[DependOn("CurrentItem.ParamEntrFisc.PortailDematDRM")]
		public RightType DRMDematBourgogneRightType
		{
			// Editable only when the current item and its ParamEntrFisc exist, dematerialisation
			// is on and the portal is a Helix portal.
			get { return RightTypeHelper.VisibilityToRightType((this.CurrentItem != null) && (this.CurrentItem.ParamEntrFisc != null) && (this.CurrentItem.ParamEntrFisc.EstDematDRM.GetValueOrDefault() && DematerialisationRules.EstPortailHelix(this.CurrentItem.ParamEntrFisc.PortailDematDRM)) ? true : false); }
		}
		#endregion
		#region Détail revendeur CarPro
		/// <summary>
		/// Permet d'ajouter un tag dans les champs détail résumé dans les paramètres généraux
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CaracProduitExecute(object sender, ExecutedRoutedEventArgs e)
		{
			// Opens edit mode so that the rebuilt summary is a pending edit of the ParamEntrFisc.
			if (CurrentItem.ParamEntrFisc.IsEditing == false)
			{
				CurrentItem.ParamEntrFisc.BeginEdit();
			}
            // The stored caret position tells ConstruireLibelle where to insert the command's
            // parameter text. It returns the new position after the insertion.
            Int32 focus = CurrentItem.ParamEntrFisc.FocusDetail;
            int focusOut;
            // e.Parameter is converted with ToString, so the command must be raised with a
            // parameter.
            CurrentItem.ParamEntrFisc.DetailResumCenti = Lanlavik.GC.ComptaMat.Parametre.ParamEntrFiscRules.ConstruireLibelle(CurrentItem.ParamEntrFisc.DetailResumCenti, e.Parameter.ToString(), focus, out focusOut);
            CurrentItem.ParamEntrFisc.FocusDetail = focusOut;
			// Pushes the new caret position to the form, so further insertions continue from
			// there.
			Lanlavik.Windows.UIFormProxy<SaisieParametrageRegionalFormProxy>.Instance.SetFocusDetail(CurrentItem.ParamEntrFisc.FocusDetail);
		}

        /// <summary>
        /// Permet de savoir si la commande peut être effectuée ou pas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaracProduitCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

        /// <summary>
        /// Permet d'ajouter un tag dans les champs ligne résumé dans les paramètres généraux
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaracProduitLigneExecute(object sender, ExecutedRoutedEventArgs e)
		{
			if (CurrentItem.ParamEntrFisc.IsEditing == false)
			{
				CurrentItem.ParamEntrFisc.BeginEdit();
			}
            // Same steps as CaracProduitExecute, applied to the line summary and its FocusLigne
            // caret position.
            int focus = CurrentItem.ParamEntrFisc.FocusLigne;
            int focusOut;
            CurrentItem.ParamEntrFisc.LigneResumCenti = Lanlavik.GC.ComptaMat.Parametre.ParamEntrFiscRules.ConstruireLibelle(CurrentItem.ParamEntrFisc.LigneResumCenti, e.Parameter.ToString(), focus, out focusOut);
            CurrentItem.ParamEntrFisc.FocusLigne = focusOut;
            Lanlavik.Windows.UIFormProxy<SaisieParametrageRegionalFormProxy>.Instance.SetFocusLigne(CurrentItem.ParamEntrFisc.FocusLigne);
		}

        /// <summary>
        /// Permet de savoir si la commande peut être effectuée ou pas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaracProduitLigneCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		#endregion
		#region Ouvrir aide portail

        /// <summary>
        /// Registered as a static view command. Its handler opens the contextual help page for DRM
        /// dematerialisation.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParametrageRegionalModule> OuvrirAidePortailCommandProperty = new ViewCommandProperty<SaisieParametrageRegionalModule>("OuvrirAidePortailCommand", OuvrirAidePortailCommandProperty_Execute);

		/// <summary>
		/// Obtenir la propriété de description de la commande OuvrirAidePortailCommand
		/// </summary>
        public ViewCommand OuvrirAidePortailCommand { get { return GetValue(OuvrirAidePortailCommandProperty); } }

        private static void OuvrirAidePortailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParametrageRegionalModule> e)
        {
			AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.DRMDemat);
        }
		#endregion
        #region Changer mot de passe

        /// <summary>
        /// Password change for DRM dematerialisation. The entered value is stored encoded on the
        /// ParamEntrFisc being edited.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParametrageRegionalModule> ChangerMotDePasseCommandProperty = new ViewCommandProperty<SaisieParametrageRegionalModule>("ChangerMotDePasseCommand", ChangerMotDePasseCommandProperty_Execute);

        /// <summary>
        /// Obtenir la propriété de description de la commande ChangerMotDePasseCommand
        /// </summary>
        public ViewCommand ChangerMotDePasseCommand { get { return GetValue(ChangerMotDePasseCommandProperty); } }

        private static void ChangerMotDePasseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParametrageRegionalModule> e)
        {
			BusinessResult BR = new BusinessResult();
			using (ChangementMotDePasseForm dlg = new ChangementMotDePasseForm())
			{
				// The dialog accepts an empty password, does not ask for the old one and limits
				// the length to the shared password size.
				MotPasseParam motPasse = new MotPasseParam
				{
					AutoriseMotDePasseVide = true,
					AfficheAncienMotDePasse = false,
					TailleMotDePasse = CommonCst.TailleDonnees.MOT_DE_PASSE
				};

				// Only an OK result changes anything. BeginEdit is called before the assignment,
				// so the new password is a pending edit saved with the rest.
				if (dlg.ShowDialog(motPasse) == Windows.DialogResult.OK)
				{
					InfosChangementMotDePasse Contexte = motPasse.Contexte;
					e.EntityView.CurrentItem.ParamEntrFisc.BeginEdit();
					e.EntityView.CurrentItem.ParamEntrFisc.DRMDematPassword = StringHelperGc.Encoder(Contexte.NouveauMotDePasse);
				}
			}
			e.EntityView.CheckBusinessResult(BR);
		}
        #endregion
        #region Manager events
		#region NavigationListe events
        private void NavigationListeManager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EntrFiscLookup, EntityViewBase<EntrFiscLookup>> e)
        {
            // Marks as selected the navigation entry whose Id matches the warehouse being edited.
            if (e.Entity.Id.Equals(CurrentItem.EntrFisc.Id)) 
            {
                e.Selection = true;
            }    
        }
        private void NavigationListeManager_OnNavigationChanged(object sender, NavigationListeEventArgs<EntrFiscLookup, EntityViewBase<EntrFiscLookup>> e)
        {
            BusinessResult br;
            // Loads the full settings of the warehouse chosen in the navigation list. Only a
            // successful load replaces CurrentEntity.
            ParamGenerauxRegionauxUI item = ChargerParametresParEntrFisc(e.Entity.Id, out br);
            if (br.IsSuccess)
            {
                //Correction des données du paramEntrFisc
                if (!item.EntrFisc.DispenseCaution)
                {
                    // Outside France, a warehouse not dispensed from caution but missing its
                    // caution number or company name is switched to dispensed.
                    if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
                    {
                        if (string.IsNullOrEmpty(item.EntrFisc.NumeroCaution) || string.IsNullOrEmpty(item.EntrFisc.RaisonSocialeCaution))
                        {
                            item.EntrFisc.DispenseCaution = true;
                        }
                    }
                }
                // In the Spanish application, a missing Spanish warehouse part is created with
                // both register types set to Aucun, so the Spanish fields have an object to bind
                // to.
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
                {
                    if (item.EntrFisc.EntrepotEsp == null)
                    {
                        item.EntrFisc.EntrepotEsp = new EntrFiscEsp()
                        {
                            TypeRegistreAgri = DeclarationCst.TypeRegistreAgriEsp.Aucun,
                            TypeRegistreDouane = DeclarationCst.TypeRegistreDouaneEsp.Aucun
                        };
                    }
                }

                CurrentEntity = item;
            }
            // The event's success follows the load result, and CheckBusinessResult reports any
            // error.
            e.Sucess = CheckBusinessResult(br);
        }

        /// <summary>
        /// Resets the preset counter, so the next preset choice asks for confirmation again after a
        /// cancelled edit.
        /// </summary>
        protected override void CancelEditInternal()
        {
            this._nbChangementsParamRegion = 0;
            base.CancelEditInternal();
        }
		#endregion
		/// <summary>
        /// Notifier les objets du cache afin qu'ils soit invalidés
        /// </summary>
		private void NotifierChangementCache()
		{
            // Invalidates the visibility data and the cached region, warehouse list and domain, so
            // other screens reload what this save changed.
            VisibiliteComptaMatUIService.NotifierChangementVisibilite(VisibiliteComptaMatEnum.ImpressionParfois);
            VisibiliteComptaMatUIService.NotifierChangementVisibilite(VisibiliteComptaMatEnum.ComptaMatGC);
            ParametreComptaMatDataProvider.ParamRegionUIService.InvaliderElement(CurrentItem.ParametrageRegional.Id);
            ParametreComptaMatDataProvider.EntrFiscUIService.InvaliderListe();
            ParametreComptaMatDataProvider.ParamDomaineUIService.InvaliderElement();
		}

        /// <summary>
        /// Evenement émis au moment de la validation des données dans l'onglet Récapitulatif des paramètres générauxs
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs after the manager's save. It recalculates derived values, saves through the
            // service and reports the result, and on success notifies caches and listeners.
            BusinessResult br = new BusinessResult();
            //Si param région était Lanlavik et qu'il est toujours selectionné on recalcul le [périod. paie des taxes sucre]
            if (CurrentEntity.ParametrageRegional.EstParamRegionLanlavik)
            {
                // For non-personalised regions, PeriodPaieTaxeSucre is derived, not entered.
                // Collecteur or ExpeditBloque get ColMensuelle_ExpBloqTrimestrielle when taxes are
                // quarterly, else ColExpBloqMensuelle. Other statuses get
                // ColMensuelle_ExpBloqTrimestrielle when quarterly, else Trimestre.
                if (CurrentEntity.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Collecteur
                    || CurrentEntity.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.ExpeditBloque)
                {
                    if (CurrentEntity.EntrFisc.PeriodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.Trimestre)
                    {
                        CurrentEntity.ParametrageRegional.ParamRegionDetails.PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.ColMensuelle_ExpBloqTrimestrielle;
                    }
                    else
                    {
                        CurrentEntity.ParametrageRegional.ParamRegionDetails.PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.ColExpBloqMensuelle;
                    }
                }
                else
                {
                    if (CurrentEntity.EntrFisc.PeriodicitePaieTaxe == ParametreCst.PeriodicitePaieTaxeEnum.Trimestre)
                    {
                        CurrentEntity.ParametrageRegional.ParamRegionDetails.PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.ColMensuelle_ExpBloqTrimestrielle;
                    }
                    else
                    {
                        CurrentEntity.ParametrageRegional.ParamRegionDetails.PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.Trimestre;
                    }
                }

                // The value was written on CurrentEntity, so the view raises property changes for
                // the current item to refresh the bindings.
                ParamGenerauxRegionauxUIView.ParamGenerauxRegionauxUIViewInstance.RaisePropertiesChanged(this.CurrentItem);
            }

            //Prise en compte du nouveau [CIV - N°acc.INAO] pour GC mode viticole (sans Registre de cave)
            BusinessResult brErreurCodeIIEE = new BusinessResult();
            // In the Spanish application, with SAD title validation and no IIEE code, a warning is
            // prepared. It does not block the save.
            if (br.IsSuccess && string.IsNullOrEmpty(CurrentEntity.ParamEntrFisc.CodeIIEE) && CurrentEntity.EntrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.SAD && UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
            {
                brErreurCodeIIEE.AddWarning(BusinessErrorKindsComptaMat.EntrFisc.CorrespondanceIIEE, BusinessErrorResComptaMat.EntrFisc.CorrespondanceIIEE);
            }
            Guid idEntrFisc;
            // Tells the save service whether the dossier counts as a cellar register, from the two
            // module flags.
            bool isregistreCave = ApplicationRules.EstRegistreDeCave(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif); 
            // Saves the warehouse, ParamEntrFisc, domain and region in one call with a journal
            // context. It passes RegularisationDematAlcoolNecessaire, which
            // GererAlcoolActivationDemat set during validation.
            br.Merge(ServiceProviderHelper<IRegulActivationDRMDematAlcoolService>.Instance.SauverParamRegionaux(CurrentEntity.EntrFisc, CurrentEntity.ParamEntrFisc, CurrentEntity.ParamDomaine, CurrentEntity.ParametrageRegional, JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current), CurrentItem.RegularisationDematAlcoolNecessaire, isregistreCave, out idEntrFisc));
            // The id returned by the service is written to the ParamEntrFisc's Id without opening
            // an edit, so the screen holds that key without being marked modified.
            if (br.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(idEntrFisc))
            {
                CurrentItem.ParamEntrFisc.SetValueWithoutEdit(ParamEntrFiscView.IdProperty, idEntrFisc);
            }
            // The dossier context rechecks dematerialisation and rights after every save attempt,
            // successful or not.
            UIContextBase<InfosDossierUIContext>.DefaultContext.VerifierEntrFiscDemat();
            InfosDossierUIContext.NotifierDroitsModifies();
			br.Merge(brErreurCodeIIEE);//On ajoute le warning pour CIV - N°acc.INAO à la fin pour garantir qu'il sera affiché même avec la régul alcool dématerialisé

            // Only errors fail the save. Warnings alone, such as the IIEE warning, keep Success
            // true and still set the counter to 1.
            if (br.HasViolations() && !br.IsSuccess)
            {
                AffichageErreurs.Afficher(br);
                e.Success = false;
            }
            else
            {
                e.Success = true;
                _nbChangementsParamRegion = 1;
            }
            // Caches and warehouse listeners are notified only after a successful save.
            if (e.Success)
            {
                NotifierChangementCache();
                NotifierModificationsEntrepot();
            }

            CheckBusinessResult(br);

			// Runs on every path, including a failed save.
			VisibiliteComptaMatUIService.InvaliderDonnees();
        }

        /// <summary>
        /// Notifies listeners of ModificationsSaisieNotifierEventArgs that the warehouse settings
        /// changed.
        /// </summary>
        private void NotifierModificationsEntrepot()
        {
            ModificationsSaisieNotifierEventArgs eventArgs = new ModificationsSaisieNotifierEventArgs();
            InstanceFor<UINotifier<ModificationsSaisieNotifierEventArgs>>(NotifierDescriptions.ModificationsSaisieNotifierDescription).Notify(eventArgs);
        }

		#endregion Manager events
		#region Méthodes lancées sur validation
		/// <summary>
		/// Charger la liste des paramêtres régionaux qu'il faut afficher à l'utilisateur.
		/// </summary>
		public void ChargerListeParamRegion()
		{
			// Cleared first. If the service reports any violation, including warnings, the cleared
			// list is kept and the new list is ignored.
			_listeParamRegion.Clear();
			Lanlavik.Data.BusinessResult br;
			List<ParamRegion> liste = ServiceProviderHelper<IParamRegionService>.Instance.ChargerListeParamRegionInfosGene(true, out br);

			if (br.HasViolations())
			{
				CheckBusinessResult(br);
                return;
			}

			// Replaces the reference rather than filling the cleared list.
			this._listeParamRegion = liste;
		}

		/// <summary>
		/// Permet de récupérer l'entrFisc, paramDomaine, paramRegion et les paramEntrFisc
		/// </summary>
		/// <param name="IdEntrFisc"></param>
        /// <param name="br">résultat du service</param>
		/// <returns></returns>
		public ParamGenerauxRegionauxUI ChargerParametresParEntrFisc(Guid IdEntrFisc, out BusinessResult br)
		{
			// Besides loading, this resets the preset counter and recomputes the two period rights
			// for the loaded warehouse.
			ParamGenerauxRegionauxUI resultat = new ParamGenerauxRegionauxUI();
			br = new BusinessResult();
			_nbChangementsParamRegion = 0;

            EntrFisc entrFisc = null;
            ParamDomaine paramDomaine = null;
            ParamRegion paramRegion = null;
            ParamEntrFisc paramEntrFisc = null;

            // One service call fills all four parts through ref parameters and reports into br.
            ServiceProviderHelper<IParamGenerauxComptaMatService>.Instance.ChargerParamGenerauxComptaMat(IdEntrFisc, ref entrFisc, ref paramDomaine, ref paramRegion, ref paramEntrFisc, ref br);

            if (br.IsSuccess)
            {
                resultat.EntrFisc = entrFisc;
                resultat.ParamDomaine = paramDomaine;
                resultat.ParametrageRegional = paramRegion;
                // A warehouse without its own ParamEntrFisc gets a new, empty one, so bindings
                // always have an object.
                if (paramEntrFisc != null)
                {
                    resultat.ParamEntrFisc = paramEntrFisc;
                }
                else
                {
                    resultat.ParamEntrFisc = new ParamEntrFisc();
                }

            }

			// Missing parts are checked in order: domain, then region, then warehouse. Only the
			// first missing one is reported, because the checks are nested.
			if (br.IsSuccess)
			{
				if (resultat.ParamDomaine != null)
				{
					if (resultat.ParametrageRegional != null)
					{
						if (resultat.EntrFisc != null)
						{
							// Droits d'accés
							RightType rightTypeMoins = RightTypeHelper.VisibilityToRightType(BoolToVisibility(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne));
							// The more restrictive of two rights wins. One comes from the Spanish
							// application flag as a visibility. The other is read-only when the
							// declarant status is Aucun.
							RightType rightTypePlus = RightTypeHelper.ReadOnlyToRightType(resultat.EntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Aucun);
							_periodDeclarImpotRightType = RightTypeHelper.GetMoreRestritive(rightTypeMoins, rightTypePlus);
							_periodPaieTaxeRightType = RightTypeHelper.VisibilityToRightType(BoolToVisibility(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance));

							// The leading space is part of the displayed description.
							// OuvrirControlesParamGenerauxRegionaux rebuilds it the same way.
							resultat.DescriptionEntrFisc = " " + Lanlavik.GC.ComptaMat.Parametre.EntrFiscRules.EntrFiscLib(resultat.EntrFisc);
						}
						else
						{
							br.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
						}
					}
					else
					{
						br.Violations.Add(BusinessErrorKindsComptaMat.ParamRegion.ParamRegionNonTrouve, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ParamRegion.ParamRegionNonTrouve);
					}
				}
				else
				{
					br.Violations.Add(BusinessErrorKindsComptaMat.ParamDomaine.ParamDomaineNonTrouve, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ParamDomaine.ParamDomaineNonTrouve);
				}
			}

            return resultat;
        }

        /// <summary>
        /// Permet de charger les paramètres rétionaux dans l'ongle Détail paramètres régionaux
        /// </summary>
        /// <param name="paramRegionIdACharger">Clée du paramètre régional a charger</param>
        public void ChargerParametreRegionalParId(string paramRegionIdACharger)
        {
			/// Si on souhaite charger des paramètres régionaux
			/// en fonction d'un paramRegionId
			if(!string.IsNullOrEmpty(paramRegionIdACharger))
			{
				// The Personnalisee preset is loaded per warehouse through the service. Other
				// presets come from the cached region service. Failures throw.
				ParamRegion paramRegionCharge;
				if (String.Equals(paramRegionIdACharger,ParametreCst.ParamRegionCode.Personnalisee, StringComparison.Ordinal))
				{
					BusinessResult br;
					paramRegionCharge = ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParId(paramRegionIdACharger, CurrentItem.EntrFisc.Id, out br);
					ThrowBusinessResult(br); //BR.ChargerParamRegionParId
				}
				else
				{
                    BusinessResult br;
					paramRegionCharge = InstanceFor<ParamRegionUIService>(UIAncServiceCacheBase<ParamRegionUIService, string, ParamRegion>.DefaultDescription).DonnerElement(paramRegionIdACharger, out br);
                    ThrowBusinessResult(br);
				}

				// Goes through the first-change confirmation, unlike
				// MAJDetailParametragePersonnalise.
				ShowMessageBoxFirstModif(paramRegionCharge);
            }
        }

		/// <summary>
		/// Permet de charger les paramètres rétionaux dans l'ongle Détail paramètres régionaux en fonction de la région viticole
		/// </summary>
        /// <param name="paramRegionId">Clée du paramètre régional, si nulle, on charge le paramètre par defaut</param>
        public void MAJDetailParametragePersonnalise(string paramRegionId)
		{
			/// Si on souhaite charger des paramètres régionaux
			/// en fonction d'une paramRegionId
            if(!string.IsNullOrEmpty(paramRegionId))
            {
				ParamRegion paramRegionCharge;
				// Same loading rule as ChargerParametreRegionalParId, but the label and details
				// are written straight onto CurrentEntity, with no confirmation and no change to
				// the counter.
				if (String.Equals(paramRegionId, ParametreCst.ParamRegionCode.Personnalisee, StringComparison.Ordinal))
				{
					BusinessResult br;
					paramRegionCharge = ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParId(paramRegionId, CurrentItem.EntrFisc.Id, out br);
					ThrowBusinessResult(br); //BR.ChargerParamRegionParId
				}
				else
				{
                    BusinessResult br;
					paramRegionCharge = InstanceFor<ParamRegionUIService>(UIAncServiceCacheBase<ParamRegionUIService, string, ParamRegion>.DefaultDescription).DonnerElement(paramRegionId, out br);
                    ThrowBusinessResult(br);
				}

                this.CurrentEntity.ParametrageRegional.LibelleParamRegion = paramRegionCharge.LibelleParamRegion;
                this.CurrentEntity.ParametrageRegional.ParamRegionDetails = paramRegionCharge.ParamRegionDetails;
            }
		}

		private void ShowMessageBoxFirstModif(ParamRegion paramRegionCharge)
		{
			// Confirmation is asked only when no preset has been applied since the last load,
			// cancel or save reset.
			if (this._nbChangementsParamRegion == 0)//1ère fois
			{
				if (!this.CurrentItem.ParametrageRegional.IsEditing)
				{
					this.CurrentItem.ParametrageRegional.BeginEdit();
				}
				if (!this.CurrentItem.ParametrageRegional.ParamRegionDetails.IsEditing)
				{
					this.CurrentItem.ParametrageRegional.ParamRegionDetails.BeginEdit();
				}
				// Both the region and its details are put into edit mode, and ForceParametres is
				// set, before the question. So even a refused change starts as an edit.
				this.CurrentItem.ParametrageRegional.ForceParametres = paramRegionCharge.ForceParametres; //BEGIN EDIT and then MODIFY ParametrageRegional

				// Confirming applies the preset and increments the counter, so later presets apply
				// without asking.
				if (DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.MsgAvertissement1")) == MessageBoxResult.OK)
				{
					ModifRegionViticoleDansCurrentItem(paramRegionCharge);
				}
				else
				{
					// Refusing cancels the current edit through CancelEditInternal, which also
					// resets the counter to 0.
					this.CancelEditInternal();//Plus EditionModification sur le CurrentItem
				}
			}
			else
			{
				ModifRegionViticoleDansCurrentItem(paramRegionCharge);
			}
		}
        #region Modif CurrentItem

        /// <summary>
        /// Copies the region header and every detail field into the current item, then counts the
        /// change.
        /// </summary>
        private void ModifRegionViticoleDansCurrentItem(ParamRegion paramRegionCharge)
        {
            this.SynchroParamRegionEnParamRegionView(paramRegionCharge);
            this.SynchroParamRegionDetailsDansCurrentItem(paramRegionCharge.ParamRegionDetails);
            _nbChangementsParamRegion = _nbChangementsParamRegion + 1;
        }

		private void SynchroParamRegionEnParamRegionView(ParamRegion paramRegion)
		{
			// A null region leaves the header unchanged.
			if (paramRegion != null)
			{
				this.CurrentItem.ParametrageRegional.Id = paramRegion.Id;
				this.CurrentItem.ParametrageRegional.LibelleParamRegion = paramRegion.LibelleParamRegion;
				this.CurrentItem.ParametrageRegional.LibelleRegion = paramRegion.LibelleRegion;
				this.CurrentItem.ParametrageRegional.InscrPertesComptaMat = paramRegion.InscrPertesComptaMat;
				this.CurrentItem.ParametrageRegional.ForceParametres = paramRegion.ForceParametres;
                // EstParamRegionLanlavik is false only for the Personnalisee code.
                // Manager_SaveExecuted recomputes PeriodPaieTaxeSucre only when it is true.
                if (String.Equals(paramRegion.Id, ParametreCst.ParamRegionCode.Personnalisee, StringComparison.Ordinal))
                {
                    this.CurrentItem.ParametrageRegional.EstParamRegionLanlavik = false;
                }
                else
                {
                    this.CurrentItem.ParametrageRegional.EstParamRegionLanlavik = true;
                }
			}
		}

		private void SynchroParamRegionDetailsDansCurrentItem(ParamRegionDetails paramRegionDetails)
		{
			// Opens edit mode on the details before copying, so each assignment is a pending edit.
			if (this.CurrentItem.ParametrageRegional.ParamRegionDetails.IsEditing == false)
			{
				this.CurrentItem.ParametrageRegional.ParamRegionDetails.BeginEdit();
			}
			// Copies each detail field one by one onto the current item's details rather than
			// replacing the details object. A new field on ParamRegionDetails must be added to
			// this list to be carried over.
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.ChaptSucrePossible = paramRegionDetails.ChaptSucrePossible;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.PeriodPaieTaxeSucre = paramRegionDetails.PeriodPaieTaxeSucre;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.PaieTaxeAchVenteVendange = paramRegionDetails.PaieTaxeAchVenteVendange;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.Recolte = paramRegionDetails.Recolte;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.TauxCotisationInterprof = paramRegionDetails.TauxCotisationInterprof;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.CotisationVisible = paramRegionDetails.CotisationVisible;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.TauxPerteEmbouteillage = paramRegionDetails.TauxPerteEmbouteillage;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.CoeffVinifChampBlanc = paramRegionDetails.CoeffVinifChampBlanc;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.CoeffVinifChampRouge = paramRegionDetails.CoeffVinifChampRouge;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.CoeffVinifNonChamp = paramRegionDetails.CoeffVinifNonChamp;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormuleChampBlancMultip = paramRegionDetails.FormuleChampBlancMultip;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormuleChampBlancDiviseur = paramRegionDetails.FormuleChampBlancDiviseur;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormuleChampRougeMultip = paramRegionDetails.FormuleChampRougeMultip;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormuleChampRougeDiviseur = paramRegionDetails.FormuleChampRougeDiviseur;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.JourChgtCompteAge = paramRegionDetails.JourChgtCompteAge;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.MoisChgtCompteAge = paramRegionDetails.MoisChgtCompteAge;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.CompteAgeMax = paramRegionDetails.CompteAgeMax;
            this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormExempDeclarant = paramRegionDetails.FormExempDeclarant;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormDouane = paramRegionDetails.FormDouane;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormInterprof1 = paramRegionDetails.FormInterprof1;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormInterprof2 = paramRegionDetails.FormInterprof2;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormLiquiDroits = paramRegionDetails.FormLiquiDroits;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormNonApur = paramRegionDetails.FormNonApur;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormLstdaa = paramRegionDetails.FormLstdaa;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormDAI = paramRegionDetails.FormDAI;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormRegistreES = paramRegionDetails.FormRegistreES;
			this.CurrentItem.ParametrageRegional.ParamRegionDetails.FormRegistreEmbou = paramRegionDetails.FormRegistreEmbou;
		}
        #endregion Modif CurrentItem

        #endregion Méthodes lancées sur validation

		#region Fournisseurs de données
		/// <summary>
		/// Resolved with the same description as the public ParametreComptaMatDataProvider
		/// property. The capsule getters use this one.
		/// </summary>
		private ParametreComptaMatDataProvider ParamComptaMatDataProvider
		{
			get { return InstanceFor<ParametreComptaMatDataProvider>(DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription); }
		}

		/// <summary>
		/// Used by InitialiserLibelleCIEL to invalidate the family and bulk product caches after
		/// labels are saved.
		/// </summary>
		public ProduitDataProvider ProduitDataProvider
		{
			get { return InstanceFor<ProduitDataProvider>(DataProviderGCBase<ProduitDataProvider, ProduitRequetesCache>.DefaultDescription); }
		}

		private DematerialisationManagerDataProviderUI FournisseurDonnee
		{
			get
			{
				// Created on first access and reused afterwards. It is handed to the label
				// computation and to the DRM simulation.
				if (_fournisseurDonnee == null)
				{
					_fournisseurDonnee = new DematerialisationManagerDataProviderUI(this);
				}
				return _fournisseurDonnee;
			}
		}
		#endregion

    }
}
