namespace Lanlavik.GC.GestionCom.Stock.Views
{
#pragma warning disable 1591  // Disables warnings on XML comments not written

	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.ComponentModel;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.GestionCom.Produits.Lookup;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.Common;
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using AppRes = Lanlavik.ResourceManager;
    using Lanlavik.GC.Common.DefaultValues;

	/// <summary>Implements the presentation layer for the AchatCinqPourcentDetail entity.</summary>
    public class AchatCinqPourcentDetailView : EntityViewBase<AchatCinqPourcentDetail>
    {

        #region Property definition
        
        /// <summary>Gets a <see cref="EntityInstanceProperty"/> that describes the instance.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView> AchatCinqPourcentDetailViewInstance;
        
        /// <summary>Gets a <see cref="EntityValueProperty"/> that describes the Id property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Guid> IdProperty;
        
        /// <summary>Gets a <see cref="EntityValueProperty"/> that describes the Lies property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<decimal>> LiesProperty;
        
        /// <summary>Gets a <see cref="EntityValueProperty"/> that describes the PrixUnitaire property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<double>> PrixUnitaireProperty;
        
        /// <summary>Gets a <see cref="EntityValueProperty"/> that describes the ProduitId property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Guid> ProduitIdProperty;
        
        /// <summary>Gets a <see cref="EntityValueProperty"/> that describes the Volume property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<decimal>> VolumeProperty;
        
        /// <summary>Gets a <see cref="EntityValueProperty"/> that describes the LotId property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<System.Guid>> LotIdProperty;

        static AchatCinqPourcentDetailView()
        {
            AchatCinqPourcentDetailViewInstance = new EntityInstanceProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView>();
            IdProperty = new EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Guid>("Id");
            LiesProperty = new EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<decimal>>("Lies");
            PrixUnitaireProperty = new EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<double>>("PrixUnitaire");
            ProduitIdProperty = new EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Guid>("ProduitId");
            VolumeProperty = new EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<decimal>>("Volume");
            LotIdProperty = new EntityValueProperty<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, System.Nullable<System.Guid>>("LotId");

            VolumeProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            VolumeProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            VolumeProperty.FixedDecimal = true;

            LiesProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            LiesProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            LiesProperty.FixedDecimal = true;

            PrixUnitaireProperty.MaxLength = CommonCst.TailleDonnees.PRIX;
            PrixUnitaireProperty.FormatText = CommonCst.FormatageTexteGC.DeuxDecimales;
            PrixUnitaireProperty.FixedDecimal = true;

            VolumeProperty.MinValue = 0;
            LiesProperty.MinValue = 0;
            PrixUnitaireProperty.MinValue = 0;

            AchatCinqPourcentDetailViewInstance.SetDefaultValues += AchatCinqPourcentDetailViewInstance_SetDefaultValues;
            AchatCinqPourcentDetailViewInstance.Validating += AchatCinqPourcentDetailViewInstance_Validating;
            ProduitIdProperty.Changed += ProduitIdProperty_Changed;
        }
        
        #endregion Property definition

        #region Constructors
        
        /// <summary>Initializes a new instance of <see cref="AchatCinqPourcentDetailView"/>.</summary>
        public AchatCinqPourcentDetailView()
        {
            Lanlavik.GC.GestionCom.Produits.Lookup.LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize += this.AchatCinqPourcentDetailView_InitializeLookupLot;
            Lanlavik.GC.GestionCom.Produits.Lookup.ProduitVracLookupModule.LookupEvents[ProduitIdProperty].Initialize += this.AchatCinqPourcentDetailView_InitializeLookupProduitAchete;
        }

        private static void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AchatCinqPourcentDetail, AchatCinqPourcentDetailView, Guid> e)
        {
            // On met à jour le prix unitaire
            e.EntityView.MettreAJourPrixUnitaire();
        }

        private void AchatCinqPourcentDetailView_InitializeLookupProduitAchete(object sender, InitializeLookupModuleEventArgs<ProduitVracLookupParams> e)
        {
            e.Params.Filtrer = this.FiltrerProduitVrac;
        }

        private void AchatCinqPourcentDetailView_InitializeLookupLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.ProduitId = this.ProduitId;
            e.Params.DepotId = (this.ParentView as AchatCinqPourcentView).DepotId;
            e.Params.SocieteId = (this.ParentView as AchatCinqPourcentView).SocieteId;
            e.Params.DateCreation = (this.ParentView as AchatCinqPourcentView).Dt.Value;
            e.Params.LotId = this.LotId;
            e.Params.MillesimeId = (this.ParentView as AchatCinqPourcentView).MillesimeId;
            e.Params.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu; // Seul les lots suspendu nous intérsessent
            e.Params.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun; // Pas d'état fiscal
            // Seul les vracs nous intéressent
            // Donc on récupère le conditionnement Vrac pour filtrer les lots vrac
            BusinessResult businessResultCondiVrac;
            var conditionnementVrac = this.Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out businessResultCondiVrac);
            this.CheckBusinessResult(businessResultCondiVrac);
            e.Params.CondiId = conditionnementVrac.Id;

            e.Params.UniteStockId = StockCst.UniteStockCode.Volume;
            e.Params.IgnorerDistingueStockCuvee = true;
        }

        private static void AchatCinqPourcentDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<AchatCinqPourcentDetail, AchatCinqPourcentDetailView> e)
        {
            if (!AchatCinqPourcentRules.VerifierVolumeAchete(e.EntityView.UpdatingEntity))
            {
                e.BusinessResult.AddError(BusinessErrorKindsGestionCom.AchatCinqPourcent.VolumeAcheteInsuffisant,
                    BusinessErrorResGestionCom.AchatCinqPourcent.VolumeAcheteInsuffisant);
            }
            e.BusinessResult.Merge(
                AchatCinqPourcentRules.ControlerDetail(e.EntityView.UpdatingEntity, e.EntityView.FamArtAcheteCourant));
        }
        #endregion Constructors

        private static void AchatCinqPourcentDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AchatCinqPourcentDetail, AchatCinqPourcentDetailView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
        }
        public bool FiltrerProduitVrac(FamArtListe famArt)
        {
            Requires.NotNull(famArt, nameof(famArt));
            var bizRes = new BusinessResult();
            var resultat = false;
            var produitCourant = DonnerProduitCourant(famArt.Id);
            if (produitCourant != null)
            {
                var famArtObtenu = DonnerFamArtCourant(produitCourant.FamPdtId ?? Guid.Empty);
                if (famArtObtenu != null)
                {
                    var businessResult = FamArtRules.EstFamillePresenteSurSaisie(famArt,
                        prod => DonnerProduitCourant(famArt.Id), 
                        vin => famArtObtenu.VinAlc, 
                        InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
                    bizRes.Merge(businessResult);
                    if(bizRes.IsSuccess)
                    {
                        resultat = businessResult.Value;
                    }
                }
            }
            this.CheckBusinessResult(bizRes);
            return resultat;
        }
        [DependOn("ProduitId")]
        public Produit ProduitAcheteCourant
        {
            get
            {
                Produit produit = null;
                if (!GuidHelper.IsNullOrEmpty(ProduitId))
                {
                    produit = this.DonnerProduitCourant(ProduitId);
                }
                return produit;
            }
        }

        public FamArt FamArtAcheteCourant
        {
            get
            {
                FamArt famArt = null;
                
                if (ProduitAcheteCourant != null && !GuidHelper.IsNullOrEmpty(ProduitAcheteCourant.FamPdtId))
                {
                    famArt = this.DonnerFamArtCourant(ProduitAcheteCourant.FamPdtId.Value);
                }

                return famArt;
            }
        }

        private Produit DonnerProduitCourant(Guid produitId)
        {
            var bizRes = new BusinessResult<Produit>();
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                bizRes = Module.InstanceFor<ProduitUIService>().DonnerElement(produitId);
            }

            this.CheckBusinessResult(bizRes);
            return bizRes.Value;
        }

        private FamArt DonnerFamArtCourant(Guid famPdtId)
        {
            var bizRes = new BusinessResult();
            FamArt famArt = null;
            if (!GuidHelper.IsNullOrEmpty(famPdtId))
            {
                BusinessResult bizResFamArt;
                famArt = this.Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(famPdtId, out bizResFamArt);

                bizRes.Merge(bizResFamArt);
                if (bizRes.IsSuccess)
                {
                    var bizResVinAlc = Module.InstanceFor<VinAlcUIService>().DonnerElement(famArt.VinAlcId);
                    bizRes.Merge(bizResVinAlc);
                    if (bizRes.IsSuccess)
                    {
                        famArt.VinAlc = bizResVinAlc.Value;
                    }
                }
                this.CheckBusinessResult(bizRes);
            }

            return famArt;
        }


        public void MettreAJourPrixUnitaire()
        {
            BusinessResult bizResCondi;
            var conditionnement = this.Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out bizResCondi);
            if (this.CheckBusinessResult(bizResCondi) && conditionnement != null)
            {
                if (FamArtAcheteCourant != null && !GuidHelper.IsNullOrEmpty(FamArtAcheteCourant.VinAlcId))
                {
                    var bizResVinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(FamArtAcheteCourant.VinAlcId);
                    if (this.CheckBusinessResult(bizResVinAlc))
                    {
                        var prixUnitaire = PrixRevientUIService.RecupererPrixRevientPourVrac(ProduitId,
                            (this.ParentView as AchatCinqPourcentView).DepotId,
                            (this.ParentView as AchatCinqPourcentView).SocieteId,
                            conditionnement.Id,
                            (this.ParentView as AchatCinqPourcentView).MillesimeId,
                            null,
                            ParametreCst.EtatFiscalLogeCode.Aucun,
                            ProduitAcheteCourant,
                            FamArtAcheteCourant,
                            bizResVinAlc.Value);

                        if (this.IsEditing)
                        {
                            PrixUnitaire = prixUnitaire;
                        }
                        else
                        {
                            this.SetValueWithoutEdit(PrixUnitaireProperty, prixUnitaire);
                        }
                    }
                }
            }
        }
        #region Properties

        /// <summary>Gets or sets the Id property value.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>Gets or sets the Lies property value.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Lies
        {
            get { return GetValue(LiesProperty); }
            set { SetValue(LiesProperty, value); }
        }

        /// <summary>Gets or sets the PrixUnitaire property value.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PrixUnitaire
        {
            get { return GetValue(PrixUnitaireProperty); }
            set { SetValue(PrixUnitaireProperty, value); }
        }

        /// <summary>Gets or sets the ProduitId property value.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        /// <summary>Gets or sets the Volume property value.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume
        {
            get { return GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        /// <summary>Gets or sets the LotId property value.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        #endregion Properties
    }

#pragma warning restore 1591
}
