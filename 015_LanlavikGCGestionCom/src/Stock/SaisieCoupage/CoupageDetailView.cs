using System;
using Lanlavik;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.ComptaMat;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.Common.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock.SaisieCoupage
{
    public class CoupageDetailView : EntityViewBase<CoupageDetail>
    {
        #region Champs

        /// <summary>
        /// Valeur du champ estValorisationStock
        /// </summary>
        private bool? _estValorisationStock;

        /// <summary>
        /// Volume
        /// </summary>
        public static readonly ViewValueProperty<CoupageDetailView, double> VolumeProperty =
            new ViewValueProperty<CoupageDetailView, double>("Volume", ViewPropertyOptions.Updatable)
            {
                MinValue = 0
            };

        /// <summary>
        /// GraphiqueamPdtId
        /// </summary>
        public static readonly ViewValueProperty<CoupageDetailView, Guid?> GraphiqueamPdtIdProperty =
            new ViewValueProperty<CoupageDetailView, Guid?>("GraphiqueamPdtId");

        /// <summary>
        /// GraphiqueMillesimeId
        /// </summary>
        public static readonly ViewValueProperty<CoupageDetailView, Guid?> GraphiqueMillesimeIdProperty =
            new ViewValueProperty<CoupageDetailView, Guid?>("GraphiqueMillesimeId");
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public CoupageDetailView()
        {
            CoupageDetailViewInstance.SetDefaultValues += CoupageDetailViewInstance_SetDefaultValues;
            CoupageDetailViewInstance.Initialized += CoupageDetailViewInstance_Initialized;
            EmplacementLookupModule.LookupEvents[EmplacementIdProperty].Initialize += LkEmplacement_Initialize;
            VolumeProperty.Changed += VolumeProperty_Changed;
            CoupageDetailViewInstance.Validating += CoupageDetailViewInstance_Validating;
            StockProduitView.ProduitKeyProperty.Changed += ProduitKeyProperty_Changed;
            ConditionnementLookupModule.LookupEvents[StockProduitView.CondiIdProperty].Initialize += CoupageDetailView_Initialize;
        }
        #endregion

        #region Events
        private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CoupageDetail, CoupageDetailView, double> e)
        {
            RecalculQteView();
        }

        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            if (!((Guid?)ProduitDetail.ProduitKey["Id"]).IsNullOrEmpty())
            {
                RecalculQteView();
                if (EstValorisationStock)
                {
                    double prix = 0;
                    if (ProduitRules.EstProduitVinAlcoolVrac(Produit))
                    {
                        CoupageView coupageView = ParentView as CoupageView;
                        if (coupageView != null)
                        {
                            if (Produit != null)
                            {
                                BusinessResult resultat;
                                // On recupère le PMPA du produit
                                prix = ServiceProviderHelper<IPmpaService>.Instance.DonnerPMPATempsReelPourDate(coupageView.Dt.Value, coupageView.SocieteId, this.DepotId,
                                                                                                (Guid)ProduitDetail.ProduitKey["Id"],
                                                                                                (Guid?)ProduitDetail.ProduitKey["CondiId"],
                                                                                                (Guid?)ProduitDetail.ProduitKey["MillesimeId"],
                                                                                                (Guid?)ProduitDetail.ProduitKey["CuveeId"],
                                                                                                (string)ProduitDetail.ProduitKey["EtatFiscalLogeId"],
                                                                                                Produit,
                                                                                                FamArt,
                                                                                                VinAlc, out resultat);
                                CheckBusinessResult(resultat);
                            }
                        }
                    }
                    else
                    {
                        prix = PrixRevientUIService.RecupererPrixRevient((Guid)ProduitDetail.ProduitKey["Id"]);
                    }
                    if (prix >= 0)
                    {
                        SetValueWithoutEdit(PrixUnitaireProperty, prix);
                    }
                }

                if (FamArt != null && !GuidHelper.IsEqual(FamArt.Id, GraphiqueamPdtId))
                {
                    GraphiqueamPdtId = FamArt.Id;
                }

                if (!GuidHelper.IsEqual(GraphiqueMillesimeId, (Guid?)ProduitDetail.ProduitKey["MillesimeId"]))
                {
                    GraphiqueMillesimeId = (Guid?)ProduitDetail.ProduitKey["MillesimeId"];
                }

                if (Produit.GestionEmplacement == true && !EmplacementId.IsNullOrEmpty())
                {
                    EmplacementId = null;
                }
            }
        }

        private void CoupageDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CoupageDetail, CoupageDetailView> e)
        {
            if (Produit != null)
            {
                e.BusinessResult.Merge(RecalculQteView());

                if (e.BusinessResult.IsSuccess)
                {
                    BusinessResult result;
                    var quantite = StockRules.ConvVolumeVersQtStock(Convert.ToDecimal(Volume), ProduitDetail.UniteStockId,
                                               Conditionnement != null ? Conditionnement.Volume : Decimal.Zero,
                                               Conditionnement != null ? Conditionnement.Code : null,
                                               Emballage != null ? Emballage.QtColis : 0,
                                               Emballage != null ? Emballage.Code : null, out result);
                    e.BusinessResult.Merge(result);

                    if (e.BusinessResult.IsSuccess)
                    {
                        SetValueWithoutEdit(QuantiteProperty, quantite);
                    }
                }

                if (e.BusinessResult.IsSuccess)
                {
                    // Contrôle stock disponible
                    e.BusinessResult.Merge(CoupageRules.ControlerCoupageDetail(UpdatingEntity, Module as ICoupageControl));
                }
            }
            else
            {
                e.BusinessResult.AddError(() => ProduitDetail.ProduitKey, BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire,
                                                BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }
        }

        private void CoupageDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CoupageDetail, CoupageDetailView> e)
        {
            e.NewEntity.Id = System.Guid.NewGuid();
            e.NewEntity.DepotId = InfosDomaine.DepotId;
            e.NewEntity.ProduitDetail= new StockProduit();
        }

        /// <summary>
        /// Lors de l'initialisation de la vue, on calcule le volume 
        /// </summary>
        private void CoupageDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CoupageDetail, CoupageDetailView> e)
        {
            if (e.EntityView.Quantite.GetValueOrDefault() != 0)
            {
                // On calcule le volume correspondant à la quantité
                BusinessResult<decimal> result = CoupageRules.ControlerCoupageDonnerVolume(e.EntityView.Quantite.GetValueOrDefault(),
                                                                                   e.EntityView.ProduitDetail.UniteStockId,
                                                                                   e.EntityView.ProduitDetail.Id,
                                                                                   e.EntityView.ProduitDetail.CondiId, Module as ICoupageControl);

                if (CheckBusinessResult(result))
                {
                    e.EntityView.Volume = Convert.ToDouble(result.Value);
                }
            }
        }

        #endregion

        #region Methods

        private BusinessResult RecalculQteView()
        {
            BusinessResult result = null;

            if (Produit != null)
            {
                var quantite = StockRules.ConvVolumeVersQtStock(Convert.ToDecimal(Volume), ProduitDetail.UniteStockId,
                                           Conditionnement != null ? Conditionnement.Volume : Decimal.Zero,
                                           Conditionnement != null ? Conditionnement.Code : null,
                                           Emballage != null ? Emballage.QtColis : 0,
                                           Emballage != null ? Emballage.Code : null, out result);

                if (result.IsSuccess)
                {
                    SetValueWithoutEdit(QuantiteProperty, quantite);
                }
            }
            else
            {
                result = new BusinessResult();
            }

            return result;
        }

        /// <summary>
        /// MAJ DU PRODUIT
        /// </summary>
        public void LkProduitInitialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.StockCoupage;
        }

        /// <summary>
        /// Filtre pour les conditionnements, on souhaite uniquement les conditionnements non logés
        /// </summary>
        private void CoupageDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<ConditionnementLookupFilter> e)
        {
            e.Params.EstLoge = false;
            e.Params.EstNonLoge = true;
        }

        /// <summary>
        /// Filtre sur le dépôt pour les emplacements
        /// </summary>
        private void LkEmplacement_Initialize(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
        {
            e.Params.DepotId = DepotId;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Produit en cours
        /// </summary>
        public Produit Produit
        {
            get
            {
                if (!((Guid?)ProduitDetail.ProduitKey["Id"]).IsNullOrEmpty())
                {
                    BusinessResult<Produit> result = this.Module.InstanceFor<ProduitUIService>().DonnerElement((Guid)ProduitDetail.ProduitKey["Id"]);
                    CheckBusinessResult(result);
                    return result.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// Conditionnement en cours
        /// </summary>
        public Conditionnement Conditionnement
        {
            get
            {
                if (!((Guid?)ProduitDetail.ProduitKey["CondiId"]).IsNullOrEmpty())
                {
                    BusinessResult<Conditionnement> result = this.Module.InstanceFor<ConditionnementUIService>().DonnerElement((Guid)ProduitDetail.ProduitKey["CondiId"]);
                    CheckBusinessResult(result);
                    return result.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// Render l'emballage
        /// </summary>
        public Emballage Emballage
        {
            get
            {
                if (Produit != null && !Produit.EmballageId.IsNullOrEmpty())
                {
                    BusinessResult result;
                    Emballage emb = this.Module.InstanceFor<EmballageUIService>().DonnerElement((Guid)Produit.EmballageId, out result);
                    CheckBusinessResult(result);
                    return emb;
                }
                return null;
            }
        }

        /// <summary>
        /// Render la famille du produit
        /// </summary>
        private FamArt FamArt
        {
            get
            {
                Produit produit = Produit;
                FamArt familleArticle = null;
                if (produit != null && !produit.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult resultat;
                    familleArticle = this.Module.InstanceFor<FamArtUIService>().DonnerElement(produit.FamPdtId.Value, out resultat);
                    CheckBusinessResult(resultat);
                }
                return familleArticle;
            }
        }

        /// <summary>
        /// Render le code vinAlc de la famille du produit
        /// </summary>
        public VinAlc VinAlc
        {
            get
            {
                FamArt fam = FamArt;
                if (fam != null && !fam.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult<VinAlc> result = this.Module.InstanceFor<VinAlcUIService>().DonnerElement(fam.VinAlcId);
                    CheckBusinessResult(result);
                    return result.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// Retourne le dépot courant
        /// </summary>
        private Depot Depot
        {
            get
            {
                if (!DepotId.IsNullOrEmpty())
                {
                    var result = this.Module.InstanceFor<DepotUIService>().DonnerElement(DepotId);
                    CheckBusinessResult(result);
                    return result.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// Retourne les informations du domaine
        /// </summary>
        private InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult resultat;
                InfosDomaine enreg = this.Module.InstanceFor<CommonDataProvider>().InfosDomaineUIService.DonnerElement(out resultat);
                CheckBusinessResult(resultat);
                return enreg;
            }
        }

        /// <summary>
        /// Paramétrage en couts de valorisation ou non du stock
        /// </summary>
        private bool EstValorisationStock
        {
            get
            {
                if (_estValorisationStock == null)
                {
                    var result = this.Module.InstanceFor<ParamStockUIService>().DonnerElement();
                    if (CheckBusinessResult(result) && result.Value != null)
                    {
                        _estValorisationStock = result.Value.ValorisationStock;
                    }
                    else
                    {
                        _estValorisationStock = false;
                    }
                }
                return _estValorisationStock.Value;
            }
        }
        #endregion

        #region Méthodes

        public BusinessResult<VinAlc> DonnerVinAlcDepuisProduitId(Guid produitId)
        {
            BusinessResult<VinAlc> result = new BusinessResult<VinAlc>();
            if (!produitId.IsNullOrEmpty())
            {
                BusinessResult<Produit> produitResult = this.Module.InstanceFor<ProduitUIService>().DonnerElement(produitId);
                result.Merge(produitResult);
                if (result.IsSuccess && produitResult.Value != null && !produitResult.Value.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult famResult;
                    FamArt fam = this.Module.InstanceFor<FamArtUIService>().DonnerElement((Guid)produitResult.Value.FamPdtId, out famResult);
                    result.Merge(famResult);
                    if (result.IsSuccess && fam != null)
                    {
                        BusinessResult<VinAlc> vinAlcResult = this.Module.InstanceFor<VinAlcUIService>().DonnerElement(fam.VinAlcId);
                        result.Merge(vinAlcResult);
                        result.Value = vinAlcResult.Value;
                    }
                }
            }
            return result;
        }

        #region Volume, Quantité et PrixUnitaire

        /// <summary>
        /// Volume d'alcool pur (en tenant compte du titrage + prise en compte du degre du produit)
        /// </summary>
        [DependOn("Volume")]
        [DependOn("ProduitDetail.Degre")]
        public double VolumeAlcoolPur
        {
            get
            {
                double degre = 0;
                if (ProduitDetail.Degre.HasValue)
                {
                    degre = ProduitDetail.Degre.Value;
                }

                return VinAlcRules.CalculerVolumeEnAlcoolPur(Volume, degre);
            }
        }
        #endregion

        #region Getter et Setter des proprietes

        public double Volume
        {
            get { return GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        [DependOn("ProduitDetail.Id")]
        public string ProduitLib
        {
            get
            {
                Produit prod = Produit;
                return prod != null ? prod.LibCourt : null;
            }
        }

        public Guid? GraphiqueamPdtId
        {
            get { return GetValue(GraphiqueamPdtIdProperty); }
            set { SetValue(GraphiqueamPdtIdProperty, value); }
        }

        public Guid? GraphiqueMillesimeId
        {
            get { return GetValue(GraphiqueMillesimeIdProperty); }
            set { SetValue(GraphiqueMillesimeIdProperty, value); }
        }

        [DependOn("ProduitDetail.Id")]
        [DependOn("DepotId")]
        public RightType EmplacementCellRight
        {
            get
            {
                return Depot != null && Produit != null ?
                    RightTypeHelper.ReadOnlyToRightType(!Depot.GestionEmplacement || !Produit.GestionEmplacement)
                    : RightType.ReadOnly;
            }
        }

        [DependOn("ProduitDetail.Id")]
        public RightType MillesimeCellRight
        {
            get
            {
                return Produit != null ?
                    RightTypeHelper.ReadOnlyToRightType(Produit.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC || !VinAlc.Millesime)
                    : RightType.ReadOnly;
            }
        }

        [DependOn("ProduitDetail.Id")]
        public RightType CuveeCellRight
        {
            get
            {
                return Produit != null ?
                    RightTypeHelper.ReadOnlyToRightType(Produit.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC || !FamArt.StockDetailCuvee)
                    : RightType.ReadOnly;
            }
        }

        [DependOn("ProduitDetail.Id")]
        public RightType ConditionnementCellRight
        {
            get
            {
                return Produit != null ?
                    RightTypeHelper.ReadOnlyToRightType(!ProduitRules.EstProduitVinAlcoolVrac(Produit))
                    : RightType.ReadOnly;
            }
        }

        #endregion

        #endregion

        #region Code généré

        /// <summary>
        /// Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CoupageDetail, CoupageDetailView, System.Guid>  IdProperty = new EntityValueProperty<CoupageDetail, CoupageDetailView, System.Guid> ( 
			"Id"
		);

        /// <summary>
        /// Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
        { 
			get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
		}

        /// <summary>
        /// Dépôt
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CoupageDetail, CoupageDetailView, System.Guid>  DepotIdProperty = new EntityValueProperty<CoupageDetail, CoupageDetailView, System.Guid> ( 
			"DepotId"
		);

        /// <summary>
        /// Dépôt
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DepotId
        { 
			get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
		}

        /// <summary>
        /// Emplacement.
        /// 
        /// Cet emplacement a été choisi avec un lookup.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CoupageDetail, CoupageDetailView, System.Nullable<System.Guid>>  EmplacementIdProperty = new EntityValueProperty<CoupageDetail, CoupageDetailView, System.Nullable<System.Guid>> ( 
			"EmplacementId"
		);

        /// <summary>
        /// Emplacement.
        /// 
        /// Cet emplacement a été choisi avec un lookup.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> EmplacementId
        { 
			get { return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
		}

        /// <summary>
        /// Quantité
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CoupageDetail, CoupageDetailView, System.Nullable<double>>  QuantiteProperty = new EntityValueProperty<CoupageDetail, CoupageDetailView, System.Nullable<double>> ( 
			"Quantite"
		);

        /// <summary>
        /// Quantité
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> Quantite
        { 
			get { return GetValue(QuantiteProperty); }
            set { SetValue(QuantiteProperty, value); }
		}

        /// <summary>
        /// PrixUnitaire
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CoupageDetail, CoupageDetailView, System.Nullable<double>>  PrixUnitaireProperty = new EntityValueProperty<CoupageDetail, CoupageDetailView, System.Nullable<double>> ( 
			"PrixUnitaire"
		)
            {
                MinValue = 0
            };

        /// <summary>
        /// PrixUnitaire
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> PrixUnitaire
        { 
			get { return GetValue(PrixUnitaireProperty); }
            set { SetValue(PrixUnitaireProperty, value); }
		}

        /// <summary>
        /// Fiche produit du StockDetail
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<CoupageDetail, CoupageDetailView, StockProduit, StockProduitView> ProduitDetailProperty = new EntityReferenceProperty<CoupageDetail, CoupageDetailView, StockProduit, StockProduitView> ( 
			"ProduitDetail"
		);

        /// <summary>
        /// Fiche produit du StockDetail
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Produits.StockProduitView ProduitDetail { 
			get { return GetValue(ProduitDetailProperty); }
		}
        /// <summary>
        /// CoupageDetailViewInstance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public readonly static EntityInstanceProperty<CoupageDetail, CoupageDetailView> CoupageDetailViewInstance = new EntityInstanceProperty<CoupageDetail, CoupageDetailView>();

        #endregion

    }
}
