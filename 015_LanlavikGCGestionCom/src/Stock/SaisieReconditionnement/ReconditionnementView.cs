using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Interop.Proxy;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.BusinessRules;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.UIRules;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.NomencConso.Interop;
using Lanlavik.GC.NomencConso.Interop.Proxy;
using Lanlavik.GC.Services.UIServices;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Windows;
using System.ComponentModel;

namespace Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement
{
    public class ReconditionnementView : EntityViewBase<Reconditionnement>, IReconditionnementRulesDataProvider
    {
        public static readonly ViewValueProperty<ReconditionnementView, bool> EstNonCommercialisableProperty = new ViewValueProperty<ReconditionnementView, bool>("EstNonCommercialisable");

		#region Constructors
		public ReconditionnementView()
		{
            ReconditionnementViewInstance.SetDefaultValues += ReconditionnementViewInstance_SetDefaultValues;
            ReconditionnementViewInstance.Initialized += ReconditionnementViewInstance_Initialized;
            ReconditionnementViewInstance.Validating += ReconditionnementViewInstance_Validating;
            QuantiteDestinationProperty.Changing += QuantiteDestinationProperty_Changing;
            QuantiteReelleOrigineProperty.Changing += QuantiteReelleOrigineProperty_Changing;
            StockProduitView.ProduitKeyProperty.Changing += ProduitKeyProperty_Changing;
            PrixUnitaireProperty.Changing += PrixUnitaireProperty_Changing;
			StockProduitView.ProduitKeyProperty.Changed += ProduitKeyProperty_Changed;
            QuantiteDestinationProperty.Changed += QuantiteDestinationProperty_Changed;
			QuantitePerdueOrigineProperty.Changed += QuantitePerdueOrigineProperty_Changed;
			QuantiteReelleOrigineProperty.Changed += QuantiteReelleOrigineProperty_Changed;
			StockProduitView.CondiIdProperty.Changing += CondiIdProperty_Changing;
			StockProduitView.CondiIdProperty.Changed += CondiIdProperty_Changed;
            EstCondiRemisEnStockProperty.Changed += EstCondiRemisEnStockProperty_Changed;
            NomenclatureIdProperty.Changed += NomenclatureIdProperty_Changed;
            ClientIdProperty.Changed += ClientIdProperty_Changed;
            LotDateTirageLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += LookupLotDateTirage_Initialize;
            ConditionnementLookupModule.LookupEvents[StockProduitView.CondiIdProperty].Initialize += ReconditionnementView_Initialize;
			StockProduitView.IdProperty.Changed += StockProduitView_IdProperty_Changed;
            EstNonCommercialisableProperty.Changed += EstNonCommercialisableProperty_Changed;
            StockProduitView.LotIdProperty.Changed += LotIdProperty_Changed;
			NomencInteropLookupModule.LookupEvents[NomenclatureIdProperty].Initialize += ReconditionnementView_InitializeNomenclatureLookup;
		}
		#endregion Constructors

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Reconditionnement, ReconditionnementView> ReconditionnementViewInstance = new EntityInstanceProperty<Reconditionnement, ReconditionnementView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>> ClientIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>>("ClientId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.String> CommentaireProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.String>("Commentaire");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid> DepotIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid>("DepotId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.DateTime>> DtProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.DateTime>>("Dt");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.DateTime>> DtSystemeProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.DateTime>>("DtSysteme");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>> EmplacementIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>>("EmplacementId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Boolean>> EstCondiRemisEnStockProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Boolean>>("EstCondiRemisEnStock");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid> IdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid>("Id");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>> LotCondiEnStockIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>>("LotCondiEnStockId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid> MvtComptaMatIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid>("MvtComptaMatId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid> MvtStockIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid>("MvtStockId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>> NomenclatureIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Guid>>("NomenclatureId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>> NrPieceProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>>("NrPiece");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Double>> PrixUnitaireProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Double>>("PrixUnitaire");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>> QuantiteDestinationProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>>("QuantiteDestination");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>> QuantitePerdueOrigineProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>>("QuantitePerdueOrigine");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>> QuantiteReelleOrigineProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>>("QuantiteReelleOrigine");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>> QuantiteRemiseEnStockProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>>("QuantiteRemiseEnStock");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>> QuantiteTheoriqueOrigineProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Nullable<System.Int32>>("QuantiteTheoriqueOrigine");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid> SocieteIdProperty = new EntityValueProperty<Reconditionnement, ReconditionnementView, System.Guid>("SocieteId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<Reconditionnement, ReconditionnementView, ReconditionnementFourniture, ReconditionnementFournitureView> ListeReconditionnementFournitureProperty = new EntityListProperty<Reconditionnement, ReconditionnementView, ReconditionnementFourniture, ReconditionnementFournitureView>("ListeReconditionnementFourniture");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Reconditionnement, ReconditionnementView, StockProduit, StockProduitView> ProduitDestinationProperty = new EntityReferenceProperty<Reconditionnement, ReconditionnementView, StockProduit, StockProduitView>("ProduitDestination");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Reconditionnement, ReconditionnementView, StockProduit, StockProduitView> ProduitOrigineProperty = new EntityReferenceProperty<Reconditionnement, ReconditionnementView, StockProduit, StockProduitView>("ProduitOrigine");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> ClientId
		{
			get { return GetValue(ClientIdProperty); }
			set { SetValue(ClientIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Commentaire
		{
			get { return GetValue(CommentaireProperty); }
			set { SetValue(CommentaireProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DepotId
		{
			get { return GetValue(DepotIdProperty); }
			set { SetValue(DepotIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> Dt
		{
			get { return GetValue(DtProperty); }
			set { SetValue(DtProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DtSysteme
		{
			get { return GetValue(DtSystemeProperty); }
			set { SetValue(DtSystemeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> EmplacementId
		{
			get { return GetValue(EmplacementIdProperty); }
			set { SetValue(EmplacementIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> EstCondiRemisEnStock
		{
			get { return GetValue(EstCondiRemisEnStockProperty); }
			set { SetValue(EstCondiRemisEnStockProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> LotCondiEnStockId
		{
			get { return GetValue(LotCondiEnStockIdProperty); }
			set { SetValue(LotCondiEnStockIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MvtComptaMatId
		{
			get { return GetValue(MvtComptaMatIdProperty); }
			set { SetValue(MvtComptaMatIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid MvtStockId
		{
			get { return GetValue(MvtStockIdProperty); }
			set { SetValue(MvtStockIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> NomenclatureId
		{
			get { return GetValue(NomenclatureIdProperty); }
			set { SetValue(NomenclatureIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> NrPiece
		{
			get { return GetValue(NrPieceProperty); }
			set { SetValue(NrPieceProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Double> PrixUnitaire
		{
			get { return GetValue(PrixUnitaireProperty); }
			set { SetValue(PrixUnitaireProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> QuantiteDestination
		{
			get { return GetValue(QuantiteDestinationProperty); }
			set { SetValue(QuantiteDestinationProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> QuantitePerdueOrigine
		{
			get { return GetValue(QuantitePerdueOrigineProperty); }
			set { SetValue(QuantitePerdueOrigineProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> QuantiteReelleOrigine
		{
			get { return GetValue(QuantiteReelleOrigineProperty); }
			set { SetValue(QuantiteReelleOrigineProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> QuantiteRemiseEnStock
		{
			get { return GetValue(QuantiteRemiseEnStockProperty); }
			set { SetValue(QuantiteRemiseEnStockProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> QuantiteTheoriqueOrigine
		{
			get { return GetValue(QuantiteTheoriqueOrigineProperty); }
			set { SetValue(QuantiteTheoriqueOrigineProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SocieteId
		{
			get { return GetValue(SocieteIdProperty); }
			set { SetValue(SocieteIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<ReconditionnementFournitureView> ListeReconditionnementFourniture
		{
			get { return GetValue<ListView<ReconditionnementFournitureView>>(ListeReconditionnementFournitureProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockProduitView ProduitDestination
		{
			get { return GetValue<StockProduitView>(ProduitDestinationProperty); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockProduitView ProduitOrigine
		{
			get { return GetValue<StockProduitView>(ProduitOrigineProperty); }
		}
		
        #region Properties
        [DependOn("ProduitDestination.Id")]
        public string LibelleDestination
        {
            get { return ReconditionnementRules.FournirLibelleProduit(ProduitDestination.Id, ProduitDestination.ArticleUtilise); }
        }
        
        [DependOn("ProduitOrigine.Id")]
        public string LibelleOrigine
        {
            get { return ReconditionnementRules.FournirLibelleProduit(ProduitOrigine.Id, ProduitOrigine.ArticleUtilise); }
        }

        public string TermeCuvee { get; set; }
        

        /// <summary>
        /// Renvoi l'état d'ouverture de la Lookup du VinAlc origine
        /// </summary>
        [DependOn("ProduitDestination.Id")]
        public Rights.RightType VinAlcOrigineRightType
        {
            get { return !GuidHelper.IsNullOrEmpty(ProduitDestination.Id) ? RightType.ReadWrite : RightType.ReadOnly;}
        }
        

        /// <summary>
        /// Renvoi l'état d'ouverture de la Lookup du millésime destination
        /// </summary>
        [DependOn("ProduitDestination.Id")]
        public Rights.RightType MillesimeRightType
        {
            get { return ProduitDestination.MillesimeRightType; }
        }
        

        /// <summary>
        /// Renvoi l'état d'ouverture de la Lookup de la cuvée destination
        /// </summary>
        [DependOn("ProduitDestination.Id")]
        public Rights.RightType CuveeRightType
        {
            get { return ProduitDestination.CuveeRightType; }
        }
        

        [DependOn("ProduitDestination.Id")]
        public Rights.RightType NomenclatureRightType
        {
            get
            {
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.AssComp))
                {
                    if (!GuidHelper.IsNullOrEmpty(ProduitDestination.Id))
                    {
                        bool art2nomencExiste, art2nomencDeleget;
                        BusinessResult artBusinessResult;

                        ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(ProduitDestination.Id, ProduitCst.NomencSortie.Multi.GetDataValue(), out art2nomencExiste,
                            out art2nomencDeleget, out artBusinessResult);
                        CheckBusinessResult(artBusinessResult);

                        return RightTypeHelper.ReadOnlyToRightType(!art2nomencExiste);
                    }
                    else
                        return RightType.ReadOnly;
                }
                else
                    return RightType.Denied;
            }
        }

        [DependOn("ProduitDestination.Id")]
        public Rights.RightType ClientRightType
        {
            get
            {
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.NomenclatureClient))
                {
                    if (!GuidHelper.IsNullOrEmpty(ProduitDestination.Id))
                    {
                        bool art2nomencExiste, art2nomencClientLie;
                        BusinessResult artBusinessResult;

                        ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(ProduitDestination.Id, ProduitCst.NomencSortie.Multi.GetDataValue(), out art2nomencExiste,
                            out art2nomencClientLie, out artBusinessResult);
                        CheckBusinessResult(artBusinessResult);

                        return RightTypeHelper.ReadOnlyToRightType(!art2nomencClientLie);
                    }
                    else
                        return RightType.ReadOnly;
                }
                else
                    return RightType.Denied;
            }
        }

        [DependOn("ProduitDestination.Id")]
        [DependOn("ProduitOrigine.Id")]
        public Visibility LotVisibilite
        {
            get
            {
                var resultBool = ReconditionnementRules.EstLotUtilise(ProduitCourantDestination, ProduitCourantOrigine, this);

                if (CheckBusinessResult(resultBool) && resultBool.Value)
                {
                    if ((ProduitOrigine?.VinAlc != null) && (ProduitOrigine.VinAlc.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Aucun))
                        return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        [DependOn("ProduitOrigine.Id")]
        public Visibility ChampagneVisibilite
        {
            get
            {
                if ((ProduitOrigine?.VinAlc != null) && (!GuidHelper.IsEqual(ProduitOrigine.Id, Guid.Empty)) && VinAlcRules.EstAppellationChampagne(ProduitOrigine.VinAlc))
                {
                    if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                        return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        [DependOn(nameof(EstNonCommercialisable))]
        public Visibility DateTirageVisibilite
        {
            get
            {
                if (!EstNonCommercialisable)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        

        public Rights.RightType EtatFiscalRightType
        {
            get { return ProduitDestination.EtatFiscRightType; }
        }

        [DependOn("DepotId")]
        [DependOn("SocieteId")]
        public Visibility DetentionDroitsVisibilite
        {
            get
            {
                if (Module == null)
                    return Visibility.Collapsed;

                var entrepotFiscal = EntrepotFiscalCourant;

                if (entrepotFiscal != null)
                {
                    if (!EntrFiscRules.EstEntrepotFiscalNegociantOuNegociantVinificateurOuRecoltantApposition(entrepotFiscal))
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
        
        /// <summary>
        /// Renvoi l'état du prix unitaire
        /// </summary>
        /// <value>Etat de la propriété prix unitaire</value>
        public Rights.RightType PrixUnitaireRightType
        {
            get
            {
                if (!ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
					if (ParamStock != null && ParamStock.ValorisationStock)
					{
						if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PR)
							return RightType.ReadWrite;
						if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PMP)
							return RightType.ReadOnly;
					}
				return RightType.Denied;
            }
        }

        [DependOn("ProduitOrigine.Id")]
        [DependOn("ProduitOrigine.CondiId")]
        public Rights.RightType RemettreConditionnementEnStockRightType
        {
            get
            {
                int rightType = EstGereCondiEnStock ? 1 : 0;

                if (rightType == 0)
                    EstCondiRemisEnStock = false;

                return rightType == 0 ? RightType.ReadOnly : RightType.ReadWrite;
            }
        }

        [DependOn(nameof(EstCondiRemisEnStock))]
        public Rights.RightType QuantiteRemiseEnStockRightType
        {
			get
			{
				if (!EstCondiRemisEnStock.Value)
					return RightType.ReadOnly;
				else
					return RightType.ReadWrite;
			}
        }

		[DependOn("ProduitOrigine.Id")]
		[DependOn("ProduitOrigine.CondiId")]
        public Rights.RightType ConditionnementOrigineRightType
        {
			get { return EstConditionnementAccessible(ProduitOrigine); }
        }

		[DependOn("ProduitDestination.Id")]
		[DependOn("ProduitDestination.CondiId")]
        public Rights.RightType ConditionnementDestinationRightType
        {
			get { return EstConditionnementAccessible(ProduitDestination); }
        }

        public bool EstNonCommercialisable
        {
            get { return GetValue(EstNonCommercialisableProperty); }
            set { SetValue(EstNonCommercialisableProperty, value); }
        }
        #endregion Properties

        #region Private Methods

        private void ReconditionnementViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Reconditionnement, ReconditionnementView> e)
        {
            ReconditionnementRules.InitialiserReconditionnement(e.NewEntity, e.EntityView);
        }

        private void ReconditionnementViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Reconditionnement, ReconditionnementView> e)
        {
            BusinessResult notionResult;
            TermeCuvee = Module.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", InfosDossierUIContext.DefaultContext.NotionCuvee, out notionResult);
            CheckBusinessResult(notionResult);

            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                if (ProduitOrigine != null)
                {
                    if (ProduitOrigine.LotId.HasValue)
                    {
                        BusinessResult<Lot> result = Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(ProduitOrigine.LotId.Value);
                        if (CheckBusinessResult(result) && result.Value != null)
                            EstNonCommercialisable = result.Value.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable;
                    }
                }
            }
        }

        private void CondiIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.PropertySetValueUI && !GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                var condi = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(e.ProposedValue);
                if (CheckBusinessResult(condi) && condi.Value != null)
                {
                    // Le conditionnement saisi doit être loge
                    e.CancelValue = !condi.Value.Loge;
                }
            }
        }

        private void ReconditionnementViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Reconditionnement, ReconditionnementView> e)
        {
            if (ProduitOrigine != null && ProduitOrigine.VinAlc != null)
            {
				e.EntityView.CheckBusinessResult(ReconditionnementRules.ControlerContexte(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif, VinAlcRules.EstAppellationChampagne(ProduitOrigine.VinAlc)));

				e.EntityView.CheckBusinessResult(ReconditionnementRules.ValiderReconditionnement(e.EntityView.UpdatingEntity, e.EntityView, e.EntityView.QuantiteSeuil));
			}
        }

        public double? QuantiteSeuil
        {
            get
            {
                var resultAttendu = Module.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService.DonnerElement(ProduitOrigine.Id);
                CheckBusinessResult(resultAttendu);

                if ((resultAttendu.Value == null) || !resultAttendu.Value.SeuilAlerteGere)
                    return null;

                return resultAttendu.Value.SeuilAlerte;
            }
        }

		private void ReconditionnementView_InitializeNomenclatureLookup(object sender, InitializeLookupModuleEventArgs<NomenclatureListeLookupFilter> e)
		{
			e.Params.TypeSortie = ProduitCst.NomencSortie.Multi;
			e.Params.ProduitId = ProduitDestination.Id;
		}

        private void LotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            if (ProduitDestination != null)
            {
                if (ProduitOrigine?.VinAlc != null && !GuidHelper.IsNullOrEmpty(ProduitOrigine.Id) && !GuidHelper.IsNullOrEmpty(ProduitDestination.Id) && !GuidHelper.IsNullOrEmpty(ProduitOrigine.LotId) && VinAlcRules.EstAppellationChampagne(ProduitOrigine.VinAlc))
                {
                    if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    {
                        ProduitDestination.BeginEdit();
                        ProduitDestination.LotId = ProduitOrigine.LotId;
                    }
                }
            }
        }

        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            DeterminerLotDefaut();
            MettreAJourQuantites();
        }

        private void EstCondiRemisEnStockProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, Nullable<bool>> e)
        {
            QuantiteRemiseEnStock = ReconditionnementRules.InitialiserQuantiteRemiseEnStock(e.CurrentValue.Value, QuantiteReelleOrigine.Value);
        }

        private void QuantiteReelleOrigineProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, Nullable<int>> e)
        {
            QuantitePerdueOrigine = ReconditionnementRules.CalculerQuantitePerdue(e.EntityView.QuantiteTheoriqueOrigine, e.EntityView.QuantiteReelleOrigine);
        }

        private void QuantitePerdueOrigineProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, Nullable<int>> e)
        {
            QuantiteReelleOrigine = ReconditionnementRules.CalculerQuantiteReelle(e.EntityView.QuantiteTheoriqueOrigine, e.EntityView.QuantitePerdueOrigine);
        }

        private void QuantiteDestinationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, Nullable<int>> e)
        {
            MettreAJourQuantites();

			//Mise à jour des nomenclatures en live
			if (e.EntityView.Module != null && (e.EntityView.Module as INomencConsoView).NomencConsoView != null)
			{
				if (e.EntityView.QuantiteDestination.HasValue)
				{
					(e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.Quantite, null, null, null, null, null, null, null, null, null, Convert.ToDouble(e.EntityView.QuantiteDestination, CultureInfo.CurrentCulture));
				}
			}
        }

        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
			if (e.CurrentValue == null)
				return;

            GererEmplacements();

			if (e.EntityView.Module != null && (e.EntityView.Module as SaisieReconditionnementModule).LookupVinAlcDeclenchee == SaisieReconditionnementModule.LookupsVinAlcEnum.LookupVinAlcDestination)
				GererFiltrageLookupOrigine();

            EstNonCommercialisable = false;

            //Mise à jour de la nomenclature
			if (e.EntityView.Module != null && (e.EntityView.Module as SaisieReconditionnementModule).LookupVinAlcDeclenchee == SaisieReconditionnementModule.LookupsVinAlcEnum.LookupVinAlcDestination && (e.EntityView.Module as INomencConsoView).NomencConsoView != null)
			{
				var ligne = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(Id);

				if (e.EntityView.Produit != null && ligne != null && !GuidHelper.IsEqual(e.EntityView.Produit.Id, ligne.ProduitId))
					(e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(Id, NomencConsoEnum.DonneeModifiee.VinAlc, null, null, null, e.EntityView.Produit.Id);
			}
        }

        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, Guid?> e)
        {
            if (e.EntityView.IsEditing && e.EntityView.Module != null)
            {
                var nomenclatureView = (e.EntityView.Module as INomencConsoView).NomencConsoView;
                if (nomenclatureView != null)
                    nomenclatureView.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.Client, null, null, null, null, null, null, null, null, e.EntityView.ClientId);
            }
        }

        private void NomenclatureIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, Guid?> e)
        {
            if (e.EntityView.IsEditing && e.EntityView.Module != null)
            {
                var nomenclatureView = (e.EntityView.Module as INomencConsoView).NomencConsoView;
                if (nomenclatureView != null)
                    nomenclatureView.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.Nomenclature, null, null, null, null, null, e.EntityView.NomenclatureId);
            }
        }

        private void PrixUnitaireProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Reconditionnement, ReconditionnementView, double?> e)
        {
            e.BusinessResult.Merge(ReconditionnementRules.ControlerPrixUnitaire(e.ProposedValue, e.Property.Name, e.EntityView.UpdatingEntity));
        }

        void QuantiteReelleOrigineProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Reconditionnement, ReconditionnementView, int?> e)
        {
            if (!e.ProposedValue.HasValue || !QuantiteTheoriqueOrigine.HasValue)
                return;

            e.BusinessResult.Merge(ReconditionnementRules.ControlerQuantiteReelle(e.ProposedValue.Value, QuantiteTheoriqueOrigine.Value, e.Property.Name, e.EntityView.Entity));
        }

        void QuantiteDestinationProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Reconditionnement, ReconditionnementView, int?> e)
        {
            e.BusinessResult.Merge(ReconditionnementRules.ControlerQuantiteBouteilles(e.ProposedValue.GetValueOrDefault(), e.Property.Name, e.EntityView.Entity));
        }

        void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
			if (e.ProposedValue == null)
				return;

			var res = StockProduitRules.ControlerConditionnement(e.ProposedValue, ProduitOrigine.DonnerProduit, ProduitOrigine.DonnerConditionnement, e.EntityView.UpdatingEntity, true);
			if (CheckBusinessResult(res))
				ProduitOrigine.SynchroAutoCondi = res.Value;

			var produit = ProduitDestination.DonnerProduit(e.ProposedValue);

			if (produit != null)
			{
				if (produit.FamPdtId.HasValue)
				{
					var famArt = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(produit.FamPdtId.Value);
					if (CheckBusinessResult(famArt))
						if (famArt.Value != null)
						{
							var vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(famArt.Value.VinAlcId);
							if (CheckBusinessResult(vinAlc) && vinAlc.Value != null)
							{
								if (VinAlcRules.EstConcerneParAlcoolPur(vinAlc.Value.TypeVinAlcId, vinAlc.Value.QualiteAlcId, vinAlc.Value.DematLibelleFiscal))
                                {
                                    vinAlc.AddError(BusinessErrorKindsGestionCom.Reconditionnement.AlcoolInterdit, BusinessErrorResGestionCom.Reconditionnement.AlcoolInterdit);
                                    CheckBusinessResult(vinAlc);
                                }
							}
						}
				}
			}
        }

		public Produit DonnerProduit(EntityKey produitKey)
		{
			if (produitKey != null && !GuidHelper.IsNullOrEmpty((Guid)produitKey["Id"]))
			{
				var produit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement((Guid)produitKey["Id"]);
				CheckBusinessResult(produit);

				return produit.Value;
			}

			return null;
		}

        private void DeterminerLotDefaut()
        {
            bool calculerLot = false;

            // Si l'article est cuvé
            if ((ProduitOrigine != null) && (!GuidHelper.IsNullOrEmpty(ProduitOrigine.LotId)))
            {
                LotUIService lotProvider = Module.InstanceFor<LotUIService>(LotUIService.DefaultDescription);
                var produitLot = lotProvider.DonnerElement(ProduitOrigine.LotId.Value);

                if (CheckBusinessResult(produitLot))
                {
                    if (produitLot.Value != null)
                        calculerLot = ReconditionnementRules.EstCompatibleTypeCommercialisationEntreLotEtSaisie(produitLot.Value.TypeCommercialisation, EstNonCommercialisable);
                }
            }

            // Si cuvee changee ou cuvee saisie incompatible avec le type de commercialisation (Loge/NonLoge)
            if (!calculerLot)
            {
                var lotAAppliquer = ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(EstNonCommercialisable, ProduitOrigine.Id, ProduitOrigine.CondiId, Module);

				if (CheckBusinessResult(lotAAppliquer))
					if (!GuidHelper.IsEqual(ProduitOrigine.LotId, lotAAppliquer.Value?.Id))
					{
						ProduitOrigine.BeginEdit();
						ProduitOrigine.LotId = lotAAppliquer.Value?.Id;
					}
            }
        }

        // Determine le lot a appliquer selon que le produit destination est loggé ou non
        private void EstNonCommercialisableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Reconditionnement, ReconditionnementView, bool> e)
        {
            DeterminerLotDefaut();
        }

        private void StockProduitView_IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // Détermination du Lot par défaut, lors du chargement de l'écran
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.Id))
                DeterminerLotDefaut();

            // Valeur de DetentionDroitId attendue
            if (EnumerableHelper.IsNullOrEmpty(e.EntityView.DetentionDroitId))
                e.EntityView.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
        }

		private void ReconditionnementView_Initialize(object sender, InitializeLookupModuleEventArgs<ConditionnementLookupFilter> e)
		{
			e.Params.EstLoge = true;
			e.Params.EstNonLoge = false;
		}

        private void LookupLotDateTirage_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if (ProduitOrigine != null)
            {
                e.Params.ProduitId = ProduitOrigine.Id;
                e.Params.UniteStockId = ProduitOrigine.UniteStockId;
            }
            
            if (!GuidHelper.IsNullOrEmpty(SocieteId))
                e.Params.SocieteId = SocieteId;
            
            if (!GuidHelper.IsNullOrEmpty(DepotId))
                e.Params.DepotId = DepotId;
            
            if (!GuidHelper.IsNullOrEmpty(EmplacementId))
                e.Params.EmplacementId = EmplacementId;

            // Les lots acceptabes par la recherche sont uniquement ceux non commercialisables (loggés)
            e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.NonCommercialisable;

            // Le lot est obligatoire, il faut donc créer un lot non commercialisable (loggé)
            e.Params.TypeCommercialisationPourCreation = StockCst.TypeCommercialisation.NonCommercialisable;
        }

        #region Méthodes

        private void GererFiltrageLookupOrigine()
		{
			if (ProduitOrigine != null && ProduitOrigine.FamArt != ProduitDestination.FamArt)
			{
				if (QuantiteTheoriqueOrigine != 0)
					QuantiteTheoriqueOrigine = 0;

				if (QuantiteReelleOrigine != 0)
					QuantiteReelleOrigine = 0;

				if (QuantitePerdueOrigine != 0)
					QuantitePerdueOrigine = 0;

				if (!ProduitOrigine.IsEditing)
					ProduitOrigine.BeginEdit();

				ProduitOrigine.Id = Guid.Empty;

				if (!GuidHelper.IsNullOrEmpty(ProduitOrigine.MillesimeId))
					ProduitOrigine.MillesimeId = Guid.Empty;

				if (!GuidHelper.IsNullOrEmpty(ProduitOrigine.CuveeId))
					ProduitOrigine.CuveeId = Guid.Empty;

				if (!GuidHelper.IsNullOrEmpty(ProduitOrigine.CondiId))
					ProduitOrigine.CondiId = Guid.Empty;

				if (!GuidHelper.IsNullOrEmpty(ProduitOrigine.LotId))
					ProduitOrigine.LotId = null;

				if (!string.IsNullOrEmpty(ProduitOrigine.EtatFiscalId))
					ProduitOrigine.EtatFiscalId = null;

				if (!string.IsNullOrEmpty(ProduitOrigine.DetentionDroitId))
					ProduitOrigine.DetentionDroitId = null;

                MAJPrixUnitaire();

            }
		}

        /// <summary>
        /// Met à jour le prix unitaire à partir de la base
        /// </summary>
        public void MAJPrixUnitaire()
        {
            if (ParamStock?.ValorisationStock ?? false)
            {
                if (ProduitDestination != null)
                {
                    var condiId = ProduitDestination.Produit.CondiProduitId;

                    if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PR)
                        PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(ProduitDestination.Id, ProduitDestination.Produit.TypeProduitId, ProduitDestination.Id,
                                                                       SocieteId, condiId, ProduitDestination.Produit.MillesimeId, ProduitDestination.Produit.CuveeId,
                                                                       ParametreCst.EtatFiscalLogeCode.Aucun, ProduitDestination.Produit, ProduitDestination.FamArt, ProduitDestination.VinAlcUtilise);
                    else
                        PrixUnitaire = PrixRevientUIService.RecupererPMPA(ProduitDestination.Id, DepotId, SocieteId, condiId, ProduitDestination.Produit.MillesimeId,
                                                               ProduitDestination.Produit.CuveeId, ParametreCst.EtatFiscalLogeCode.Aucun, ProduitDestination.Produit,
                                                               ProduitDestination.FamArt, ProduitDestination.VinAlcUtilise);
                }
            }
        }

        private void GererEmplacements()
		{
			if (ReconditionnementRules.EstEmplacementParDefaultExistant(ProduitCourantDestination, EmplacementId))
			{
				var emplacementParDefaut = StockProvider.EmplacementDepotDefautUIService.DonnerElement(DepotId);
				CheckBusinessResult(emplacementParDefaut);

				if (emplacementParDefaut.Value != null)
					EmplacementId = emplacementParDefaut.Value.EmplacementId;
				else
					EmplacementId = null;
			}
			else
				EmplacementId = null;
		}

		private void MettreAJourQuantites()
		{
			QuantiteTheoriqueOrigine = ReconditionnementRules.CalculerQuantiteTheorique(QuantiteDestination.Value, CondiCourantDestination, CondiCourantOrigine);
			QuantiteReelleOrigine = ReconditionnementRules.CalculerQuantiteReelle(QuantiteTheoriqueOrigine, QuantitePerdueOrigine);
			QuantitePerdueOrigine = ReconditionnementRules.CalculerQuantitePerdue(QuantiteTheoriqueOrigine, QuantiteReelleOrigine);
		}

		private static Rights.RightType EstConditionnementAccessible(StockProduitView stockProduit)
		{
			return GuidHelper.IsNullOrEmpty(stockProduit.CondiId) || (stockProduit.Produit != null && string.Equals(stockProduit.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
				? RightType.ReadWrite
				: RightType.ReadOnly;
		}

        #endregion Méthodes

		#region Getter Setter/Privates

		private Produit ProduitCourantDestination
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(ProduitDestination.Id))
				{
					BusinessResult<Produit> produitCourant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(ProduitDestination.Id);
					this.CheckBusinessResult(produitCourant);
					return produitCourant.Value;
				}
				return null;
			}
		}

		private Produit ProduitCourantOrigine
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(ProduitOrigine.Id))
				{
					BusinessResult<Produit> produitCourant = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(ProduitOrigine.Id);
					this.CheckBusinessResult(produitCourant);
					return produitCourant.Value;
				}
				return null;
			}
		}

		private ParamStock ParamStock
		{
			get
			{
				if (Module != null)
				{
					var stockProvider = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement();
					CheckBusinessResult(stockProvider);
					return stockProvider.Value;
				}

				return null;
			}
		}

		private Boolean EstGereCondiEnStock
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(ProduitOrigine.CondiId) && ProduitCourantOrigine != null)
				{
					if (!string.IsNullOrEmpty(ProduitOrigine.CondiUtilise.UniteStockId))
						return true;
					return false;
				}
				return false;
			}
		}

		private DepotSociete DepotSocieteCourant
		{
			get
			{
				if (Module != null)
				{
					BusinessResult resultat;
					DepotSociete depotSociete = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(SocieteId, DepotId, out resultat);
					CheckBusinessResult(resultat);
					return depotSociete;
				}
				return null;
			}
		}

		private EntrFisc EntrepotFiscalCourant
		{
			get
			{
				if (Module != null && DepotSocieteCourant != null && !GuidHelper.IsNullOrEmpty(DepotSocieteCourant.EntrFiscId))
				{
					BusinessResult resultat;
					EntrFisc entreFisc = Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(DepotSocieteCourant.EntrFiscId.Value, out resultat);
					CheckBusinessResult(resultat);
					return entreFisc;
				}
				return null;
			}
		}

		private StockDataProvider StockProvider
		{
			get { return Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); }
		}

		private Conditionnement CondiCourantDestination
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(ProduitDestination.CondiId) && Module != null)
				{
					BusinessResult<Conditionnement> condiCourantDestination = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(ProduitDestination.CondiId);
					CheckBusinessResult(condiCourantDestination);
					return condiCourantDestination.Value;
				}

				return null;
			}
		}

		private Conditionnement CondiCourantOrigine
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(ProduitOrigine.CondiId) && Module != null)
				{
					BusinessResult<Conditionnement> condiCourantOrigine = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(ProduitOrigine.CondiId);
					CheckBusinessResult(condiCourantOrigine);
					return condiCourantOrigine.Value;
				}
				return null;
			}
		}

        #endregion Properties

        /// <summary>
        /// Renvoi les caractéristiques du produit dont l'identifiant est fourni
        /// </summary>
        /// <param name="produitId">Identifiant du produit dont les caractéristiques sont recherchées</param>
        /// <returns>Produit dont l'identifiant est fourni</returns>
        public BusinessResult<Produit> DonnerProduit(Guid produitId)
		{
			return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(produitId);
        }
        /// <summary>
        /// Renvoi les caractéristiques du conditionnement dont l'identifiant est fourni
        /// </summary>
        /// <param name="conditionnementId">Identifiant du conditionnement dont les caractéristiques sont recherchées</param>
        /// <returns>Conditionnement dont l'identifiant est fourni</returns>
        public BusinessResult<Conditionnement> DonnerConditionnement(Guid conditionnementId)
        {
			return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(conditionnementId);
        }

        /// <summary>
        /// Renvoi les caractéristiques du dépot dont l'identifiant est fourni
        /// </summary>
        /// <param name="depotId">Identifiant du dépot dont les caractéristiques sont recherchées</param>
        /// <returns>Dépot dont l'identifiant est fourni</returns>
        public BusinessResult<Depot> DonnerDepot(Guid depotId)
        {
			return Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(depotId);
        }

        /// <summary>
        /// Renvoi la quantité disponible en stock du produit de la nomenclature pour un emplacement de stock
        /// </summary>
        /// <param name="emplacementId">Identifiant de l'emplacement de stock</param>
        /// <returns>Quantité disponible en stock du produit pour la société du dépôt et dans l'emplacement de stock transmis</returns>
        public double? DonnerStockDisponible(Guid? emplacementId)
        {
            return ProduitOrigine.DonnerStockDisponible(emplacementId);
        }

		public BusinessResult<Guid> DonnerDepotId()
		{
			BusinessResult<Guid> depotIdResult = new BusinessResult<Guid>();

			BusinessResult<DepotSociete> depotSocieteResult = Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
			depotIdResult.Merge(depotSocieteResult);

			if (depotSocieteResult.IsSuccess && depotSocieteResult.Value != null)
				depotIdResult.Value = depotSocieteResult.Value.DepotId;

			return depotIdResult;
		}

		public BusinessResult<Guid> DonnerSocieteId()
		{
			BusinessResult<Guid> depotIdResult = new BusinessResult<Guid>();

			BusinessResult<DepotSociete> depotSocieteResult = Module.InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
			depotIdResult.Merge(depotSocieteResult);

			if (depotSocieteResult.IsSuccess && depotSocieteResult.Value != null)
				depotIdResult.Value = depotSocieteResult.Value.SocieteId;

			return depotIdResult;
		}

		public BusinessResult<Guid> DonnerEmplacementId(Guid depotId)
		{
			BusinessResult<Guid> depotIdResult = new BusinessResult<Guid>();

			BusinessResult<EmplacementDepotDefaut> depotSocieteResult = StockProvider.EmplacementDepotDefautUIService.DonnerElement(depotId);
			depotIdResult.Merge(depotSocieteResult);

			if (depotSocieteResult.IsSuccess && depotSocieteResult.Value != null)
				depotIdResult.Value = depotSocieteResult.Value.EmplacementId;

			return depotIdResult;
		}

		public DateTime DonnerDateTravail()
		{
			return InfosDossierUIContext.DefaultContext.DateTravail;
		}

		public BusinessResult<FamArt> DonnerFamArtPourProduitId(Guid produitId)
		{
			return Module.InstanceFor<Produits.FamilleArticle.FamArtUIService>(Produits.FamilleArticle.FamArtUIService.DefaultDescription).DonnerElement(produitId);
		}

		#endregion Private Methods
	}
}
