namespace Lanlavik.GC.GestionCom.Stock.SaisieMutage
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.DataSynthesis;
    using Lanlavik.Data.DataSynthesisDefinitions;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Inventaire.Views;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Client;
    using Lanlavik.GC.Common.Rules;
    using Lanlavik.GC.Common.Rules.CommonResources;
    using Lanlavik.GC.Common.Rules.ErrorResources;
    using Lanlavik.GC.Common.UIEntities;
    using Lanlavik.GC.Common.UIEntities.Views;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Regl;
    using Lanlavik.GC.ComptaMat.Tools;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.GC.GestionCom.Rules;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Stock.Lookup;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Rights;
    
    /// <summary>
    /// View MutageView
    /// </summary>
    public partial class MutageView : Lanlavik.Windows.Data.EntityViewBase<Mutage>
    {
        /// <summary>
        /// ViewValueProperty of property Heure.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<double>> HeureProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<double>>("Heure", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Editable);

        /// <summary>
        /// ViewValueProperty of property VolumeAlcoolPurProduitUtilise.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, decimal> VolumeAlcoolPurProduitUtiliseProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, decimal>("VolumeAlcoolPurProduitUtilise");

        /// <summary>
        /// ViewValueProperty of property ContenuAlcoolUtiliseId.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<Guid>> ContenuAlcoolUtiliseIdProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<Guid>>("ContenuAlcoolUtiliseId");

        /// <summary>
        /// ViewValueProperty of property LibelleLotAlcoolUtiliseVisibility.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Visibility> LibelleLotAlcoolUtiliseVisibilityProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Visibility>("LibelleLotAlcoolUtiliseVisibility");

        /// <summary>
        /// ViewValueProperty of property ProduitKey.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Lanlavik.Data.EntityKey> ProduitKeyProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Lanlavik.Data.EntityKey>("ProduitKey", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.Editable);

        /// <summary>
        /// ViewValueProperty of property ContenuMoutId.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<Guid>> ContenuMoutIdProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<Guid>>("ContenuMoutId");

        /// <summary>
        /// ViewValueProperty of property LibelleLotMoutVisibility.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Visibility> LibelleLotMoutVisibilityProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Visibility>("LibelleLotMoutVisibility");

        /// <summary>
        /// ViewValueProperty of property VolumeProduitFabrique.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, decimal> VolumeProduitFabriqueProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, decimal>("VolumeProduitFabrique");

        /// <summary>
        /// ViewValueProperty of property VolumeAlcoolPurProduitFabrique.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, decimal> VolumeAlcoolPurProduitFabriqueProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, decimal>("VolumeAlcoolPurProduitFabrique");

        /// <summary>
        /// ViewValueProperty of property VolumeAlcoolPurProduitFabriqueApresPertes.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, string> VolumeAlcoolPurProduitFabriqueApresPertesProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, string>("VolumeAlcoolPurProduitFabriqueApresPertes");

        /// <summary>
        /// ViewValueProperty of property ContenuArticleFabriqueId.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<Guid>> ContenuArticleFabriqueIdProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Nullable<Guid>>("ContenuArticleFabriqueId");

        /// <summary>
        /// ViewValueProperty of property LibelleLotArticleFabriqueVisibility.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Visibility> LibelleLotArticleFabriqueVisibilityProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Mutage>.ViewValueProperty<MutageView, Visibility>("LibelleLotArticleFabriqueVisibility");

        #region Properties
        /// <summary>
        /// Gets/sets property Heure.
        /// </summary>
        public Nullable<double> Heure
        {
            get
            {
                return this.GetValue<Nullable<double>>(HeureProperty);
            }
            set
            {
                this.SetValue<Nullable<double>>(HeureProperty, value);
            }
        }

        public ParamStock ParametreStock
        {
            get
            {
                BusinessResult businessResult;
                
                ParamStock paramStockEnCours = ((IObjectProvider)this.Module).InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out businessResult);
                this.CheckBusinessResult(businessResult);
                return paramStockEnCours;
            }
        }

        public RightType ValorisationStockArticleUtiliseEtMoutVisibility
        {
            get
            {
                if (this.ParametreStock != null && this.ParametreStock.ValorisationStock && this.ParametreStock.TypeValFabrication == Lanlavik.GC.GestionCom.Stock.StockCst.TypeValFabricationEnum.PMPA)
                {
                    return RightType.Visible;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        public RightType ValorisationStockArticleFabriqueVisibility
        {
            get
            {
                if (this.ParametreStock != null && this.ParametreStock.ValorisationStock)
                {
                    if (this.ParametreStock.TypeValFabrication == Lanlavik.GC.GestionCom.Stock.StockCst.TypeValFabricationEnum.PMPA)
                    {
                        return RightType.Visible;
                    }
                    else if (this.ParametreStock.TypeValFabrication == Lanlavik.GC.GestionCom.Stock.StockCst.TypeValFabricationEnum.Nomenclature)
                    {
                        return RightType.ReadOnly;
                    }
                }

                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Droits sur nomenclature
        /// </summary>
        [DependOn("ProduitFabrique.Id")]
        [DependOn("VolumeAlcoolPurProduitFabrique")]
        public RightType NomenclatureRightType
        {
            get
            {
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.ConsoProduits))
                {
                    if (!GuidHelper.IsNullOrEmpty(this.ProduitFabrique.Id) && this.VolumeAlcoolPurProduitFabrique != 0)
                    {
                        bool existenceNomAssurEnt;
                        bool existenceConsoPrevue;
                        BusinessResult businessResult;
                        Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(this.ProduitFabrique.Id, EnumHelper.GetDataValue<ProduitCst.NomencSortie>(ProduitCst.NomencSortie.Unitaire), out existenceNomAssurEnt, out existenceConsoPrevue, out businessResult);
                        this.CheckBusinessResult(businessResult);
                        return RightTypeHelper.ReadOnlyToRightType(!existenceNomAssurEnt);
                    }

                    return RightType.Visible;
                }

                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Droits sur client
        /// </summary>
        [DependOn("ProduitFabrique.Id")]
        public RightType ClientRightType
        {
            get
            {
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.ClientProduitFini))
                {
                    if (!GuidHelper.IsNullOrEmpty(this.ProduitFabrique.Id))
                    {
                        bool existenceNomAssurEnt;
                        bool existenceConsoPrevue;
                        BusinessResult businessResult;
                        Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(this.ProduitFabrique.Id, EnumHelper.GetDataValue<ProduitCst.NomencSortie>(ProduitCst.NomencSortie.Unitaire), out existenceNomAssurEnt, out existenceConsoPrevue, out businessResult);
                        this.CheckBusinessResult(businessResult);
                        return RightTypeHelper.ReadOnlyToRightType(!existenceConsoPrevue);
                    }

                    return RightType.Visible;
                }

                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Produit utilisé
        /// </summary>
        [DependOn("ProduitUtilise.Id")]
        public Lanlavik.GC.GestionCom.Produits.Produit ProduitUtiliseCourant
        {
            get
            {
                Produit produit = null;

                if (!GuidHelper.IsNullOrEmpty(this.ProduitUtilise.Id))
                {
                    produit = this.DonnerProduitCourant(this.ProduitUtilise.Id);
                }

                return produit;
            }
        }

        /// <summary>
        /// Produit oénologique utilisé
        /// </summary>
        [DependOn("ProduitUtilise.Id")]
        public PdtOeno ProduitOenoCourant
        {
            get
            {
                PdtOeno pdtOeno = null;

                if (!GuidHelper.IsNullOrEmpty(this.ProduitUtilise.Id))
                {
                    pdtOeno = this.DonnerProduitOenologiqueCourant(this.ProduitUtilise.Id);
                }

                return pdtOeno;
            }
        }

        /// <summary>
        /// Libellé du produit utilisé
        /// </summary>
        [DependOn("ProduitUtilise.Id")]
        public string LibelleProduitUtilise
        {
            get
            {
                string rubriLibelle = string.Empty;
                if (this.ProduitUtiliseCourant != null && !StringHelper.IsNullOrEmpty(this.ProduitUtiliseCourant.LibCourt))
                {
                    rubriLibelle = this.ProduitUtiliseCourant.LibCourt;
                }

                return rubriLibelle;
            }
        }

        /// <summary>
        /// Famille utilisée
        /// </summary>
        public FamArt FamArtUtiliseCourant
        {
            get
            {
                FamArt famArt = null;

                if (this.ProduitUtiliseCourant != null && !GuidHelper.IsNullOrEmpty(this.ProduitUtiliseCourant.FamPdtId))
                {
                    famArt = this.DonnerFamArtCourant(this.ProduitUtiliseCourant.FamPdtId.Value);
                }

                return famArt;
            }
        }

        /// <summary>
        /// Lot de l'article laissé à disposition du mutage
        /// </summary>
        [DependOn("ProduitUtilise.LotId")]
        public Lot LotProduitUtiliseCourant
        {
            get
            {
                Lot lot = null;
                if (this.ProduitUtilise != null && !GuidHelper.IsNullOrEmpty(this.ProduitUtilise.LotId))
                {
                    lot = this.DonnerLotCourant(this.ProduitUtilise.LotId.Value);
                }

                return lot;
            }
        }

        [DependOn("ProduitUtilise.LotId")]
        public string NrLotProduitUtilise
        {
            get
            {
                string nrLot = string.Empty;
                this.LibelleLotAlcoolUtiliseVisibility = Visibility.Hidden;

                if (this.LotProduitUtiliseCourant != null && !StringHelper.IsNullOrEmpty(this.LotProduitUtiliseCourant.NrLot))
                {
                    nrLot = this.LotProduitUtiliseCourant.NrLot;
                    this.LibelleLotAlcoolUtiliseVisibility = Visibility.Visible;
                }

                return nrLot;
            }
        }

        /// <summary>
        /// Gets/sets property VolumeAlcoolPurProduitUtilise.
        /// </summary>
        public decimal VolumeAlcoolPurProduitUtilise
        {
            get
            {
                return this.GetValue<decimal>(VolumeAlcoolPurProduitUtiliseProperty);
            }
            set
            {
                this.SetValue<decimal>(VolumeAlcoolPurProduitUtiliseProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets property ContenuAlcoolUtiliseId.
        /// </summary>
        public Nullable<Guid> ContenuAlcoolUtiliseId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(ContenuAlcoolUtiliseIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(ContenuAlcoolUtiliseIdProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets property LibelleLotAlcoolUtiliseVisibility.
        /// </summary>
        public Visibility LibelleLotAlcoolUtiliseVisibility
        {
            get
            {
                return this.GetValue<Visibility>(LibelleLotAlcoolUtiliseVisibilityProperty);
            }
            set
            {
                this.SetValue<Visibility>(LibelleLotAlcoolUtiliseVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets property ProduitKey.
        /// </summary>
        public Lanlavik.Data.EntityKey ProduitKey
        {
            get
            {
                return this.GetValue<Lanlavik.Data.EntityKey>(ProduitKeyProperty);
            }
            set
            {
                this.SetValue<Lanlavik.Data.EntityKey>(ProduitKeyProperty, value);
            }
        }

        /// <summary>
        /// Produit moût
        /// </summary>
        [DependOn("ProduitMoutId")]
        public Lanlavik.GC.GestionCom.Produits.Produit ProduitMoutCourant
        {
            get
            {
                Produit produit = null;

                if (!GuidHelper.IsNullOrEmpty(this.ProduitMoutId))
                {
                    produit = this.DonnerProduitCourant(this.ProduitMoutId);
                }

                return produit;
            }
        }

        /// <summary>
        /// Libellé du produit moût
        /// </summary>
        [DependOn("ProduitMoutId")]
        public string LibelleProduitMout
        {
            get
            {
                string rubriLibelle = string.Empty;
                if (this.ProduitMoutCourant != null && !StringHelper.IsNullOrEmpty(this.ProduitMoutCourant.LibCourt))
                {
                    rubriLibelle = this.ProduitMoutCourant.LibCourt;
                }

                return rubriLibelle;
            }
        }

        /// <summary>
        /// Famille du moût
        /// </summary>
        public FamArt FamArtMoutCourant
        {
            get
            {
                FamArt famArt = null;

                if (this.ProduitMoutCourant != null && !GuidHelper.IsNullOrEmpty(this.ProduitMoutCourant.FamPdtId))
                {
                    famArt = this.DonnerFamArtCourant(this.ProduitMoutCourant.FamPdtId.Value);
                }

                return famArt;
            }
        }

        /// <summary>
        /// Lot du moût
        /// </summary>
        [DependOn("LotMoutId")]
        public Lot LotMoutCourant
        {
            get
            {
                Lot lot = null;
                if (!GuidHelper.IsNullOrEmpty(this.LotMoutId))
                {
                    lot = this.DonnerLotCourant(this.LotMoutId.Value);
                }

                return lot;
            }
        }

        [DependOn("LotMoutId")]
        public string NrLotMout
        {
            get
            {
                string nrLot = string.Empty;
                this.LibelleLotMoutVisibility = Visibility.Hidden;

                if (this.LotMoutCourant != null && !StringHelper.IsNullOrEmpty(this.LotMoutCourant.NrLot))
                {
                    nrLot = this.LotMoutCourant.NrLot;
                    this.LibelleLotMoutVisibility = Visibility.Visible;
                }

                return nrLot;
            }
        }

        /// <summary>
        /// Gets/sets property ContenuMoutId.
        /// </summary>
        public Nullable<Guid> ContenuMoutId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(ContenuMoutIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(ContenuMoutIdProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets property LibelleLotMoutVisibility.
        /// </summary>
        public Visibility LibelleLotMoutVisibility
        {
            get
            {
                return this.GetValue<Visibility>(LibelleLotMoutVisibilityProperty);
            }
            set
            {
                this.SetValue<Visibility>(LibelleLotMoutVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Est-ce que le produit moût est géré par lot ou avec indication de lot.
        /// </summary>
        private bool EstGestionLotMout()
        {
            return this.ProduitMoutCourant != null && (this.ProduitMoutCourant.GestionStockLot || this.ProduitMoutCourant.IndicationLot);
        }

        /// <summary>
        /// Fabriqué
        /// </summary>
        [DependOn("ProduitFabrique.Id")]
        public Lanlavik.GC.GestionCom.Produits.Produit ProduitFabriqueCourant
        {
            get
            {
                Produit produit = null;

                if (!GuidHelper.IsNullOrEmpty(this.ProduitFabrique.Id))
                {
                    produit = this.DonnerProduitCourant(this.ProduitFabrique.Id);
                }

                return produit;
            }
        }

        /// <summary>
        /// Libellé du produit fabriqué
        /// </summary>
        [DependOn("ProduitFabrique.Id")]
        public string LibelleProduitFabrique
        {
            get
            {
                string rubriLibelle = string.Empty;
                if (this.ProduitFabriqueCourant != null && !StringHelper.IsNullOrEmpty(this.ProduitFabriqueCourant.LibCourt))
                {
                    rubriLibelle = this.ProduitFabriqueCourant.LibCourt;
                }

                return rubriLibelle;
            }
        }

        /// <summary>
        /// Famille du produit fabriqué
        /// </summary>
        public FamArt FamArtFabriqueCourant
        {
            get
            {
                FamArt famArt = null;

                if (this.ProduitFabriqueCourant != null && !GuidHelper.IsNullOrEmpty(this.ProduitFabriqueCourant.FamPdtId))
                {
                    famArt = this.DonnerFamArtCourant(this.ProduitFabriqueCourant.FamPdtId.Value);
                }

                return famArt;
            }
        }

        /// <summary>
        /// Lot du produit fabriqué
        /// </summary>
        [DependOn("ProduitFabrique.LotId")]
        public Lot LotProduitFabriqueCourant
        {
            get
            {
                Lot lot = null;
                if (this.ProduitFabrique != null && !GuidHelper.IsNullOrEmpty(this.ProduitFabrique.LotId))
                {
                    lot = this.DonnerLotCourant(this.ProduitFabrique.LotId.Value);
                }

                return lot;
            }
        }

        [DependOn("ProduitFabrique.LotId")]
        public string NrLotProduitFabrique
        {
            get
            {
                string nrLot = string.Empty;
                this.LibelleLotArticleFabriqueVisibility = Visibility.Hidden;

                if (this.LotProduitFabriqueCourant != null && !StringHelper.IsNullOrEmpty(this.LotProduitFabriqueCourant.NrLot))
                {
                    nrLot = this.LotProduitFabriqueCourant.NrLot;
                    this.LibelleLotArticleFabriqueVisibility = Visibility.Visible;
                }

                return nrLot;
            }
        }

        /// <summary>
        /// Gets/sets property VolumeProduitFabrique.
        /// </summary>
        public decimal VolumeProduitFabrique
        {
            get
            {
                return this.GetValue<decimal>(VolumeProduitFabriqueProperty);
            }
            set
            {
                this.SetValue<decimal>(VolumeProduitFabriqueProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets property VolumeAlcoolPurProduitFabrique.
        /// </summary>
        public decimal VolumeAlcoolPurProduitFabrique
        {
            get
            {
                return this.GetValue<decimal>(VolumeAlcoolPurProduitFabriqueProperty);
            }
            set
            {
                this.SetValue<decimal>(VolumeAlcoolPurProduitFabriqueProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets property VolumeAlcoolPurProduitFabriqueApresPertes.
        /// </summary>
        public string VolumeAlcoolPurProduitFabriqueApresPertes
        {
            get
            {
                return this.GetValue<string>(VolumeAlcoolPurProduitFabriqueApresPertesProperty);
            }
            set
            {
                this.SetValue<string>(VolumeAlcoolPurProduitFabriqueApresPertesProperty, value);
            }
        }


        /// <summary>
        /// Gets/sets property ContenuArticleFabriqueId.
        /// </summary>
        public Nullable<Guid> ContenuArticleFabriqueId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(ContenuArticleFabriqueIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(ContenuArticleFabriqueIdProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets property LibelleLotArticleFabriqueVisibility.
        /// </summary>
        public Visibility LibelleLotArticleFabriqueVisibility
        {
            get
            {
                return this.GetValue<Visibility>(LibelleLotArticleFabriqueVisibilityProperty);
            }
            set
            {
                this.SetValue<Visibility>(LibelleLotArticleFabriqueVisibilityProperty, value);
            }
        }
        #endregion

        private void MutageView_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if (this.ProduitUtilise != null)
            {
                e.Params.ProduitId = this.ProduitUtilise.Id;
            }

            e.Params.SocieteId = this.SocieteId;
            e.Params.DepotId = this.DepotId;
            e.Params.MillesimeId = this.ProduitUtilise.MillesimeId;
            e.Params.CuveeId = this.ProduitUtilise.CuveeId;
            e.Params.CondiId = this.ProduitUtilise.CondiId;
            e.Params.EtatFiscalId = this.ProduitUtilise.EtatFiscalId;
            e.Params.DetentionDroitId = this.ProduitUtilise.DetentionDroitId;
            e.Params.LotId = this.ProduitUtilise.LotId;
            e.Params.UniteStockId = this.ProduitUtilise.UniteStockId;
            e.Params.DateCreation = this.Dt.Value.Date;
            
        }

        /// <summary>
        /// Méthode d'affectation du contenant à partir du Contenu récupéré
        /// </summary>
        private void ContenuMoutIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<System.Guid>> e)
        {
            ContenuListe contenuListe = new ContenuListe();

            if (e.CurrentValue.HasValue)
            {
                contenuListe = this.DonnerContenuListe(e.CurrentValue.Value);
            }

            if (contenuListe != null && !GuidHelper.IsNullOrEmpty(contenuListe.ContenantId))
            {
                e.EntityView.BeginEdit();

                this.SetValue<Nullable<Guid>>(ContenantMoutIdProperty, contenuListe.ContenantId);
            }
        }

        /// <summary>
        /// Méthode d'affectation du contenant à partir du Contenu récupéré
        /// </summary>
        private void ContenuAlcoolUtiliseIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<System.Guid>> e)
        {
            ContenuListe contenuListe = new ContenuListe();

            if (e.CurrentValue.HasValue)
            {
                contenuListe = this.DonnerContenuListe(e.CurrentValue.Value);
            }

            if (contenuListe != null && !GuidHelper.IsNullOrEmpty(contenuListe.ContenantId))
            {
                e.EntityView.BeginEdit();

                this.SetValue<Nullable<Guid>>(ContenantAlcoolUtiliseIdProperty, contenuListe.ContenantId);
            }
        }

        /// <summary>
        /// Méthode d'affectation du contenant à partir du Contenu récupéré
        /// </summary>
        private void ContenuArticleFabriqueIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<System.Guid>> e)
        {
            ContenuListe contenuListe = new ContenuListe();

            if (e.CurrentValue.HasValue)
            {
                contenuListe = this.DonnerContenuListe(e.CurrentValue.Value);
            }

            if (contenuListe != null && !GuidHelper.IsNullOrEmpty(contenuListe.ContenantId))
            {
                e.EntityView.BeginEdit();

                this.SetValue<Nullable<Guid>>(ContenantArticleFabriqueIdProperty, contenuListe.ContenantId);
            }
        }
        /// <summary>
        /// Appelée lors du "SetDefaultValues" d'une instance de l'entité Mutage.
        /// </summary>
        private void MutageViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Mutage, MutageView> e)
        {
            MutageRules.Initialiser(e.NewEntity);
        }

        /// <summary>
        /// Appelée lors de "Initialized" sur une instance de l'entité Mutage.
        /// </summary>
        private static void MutageViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Mutage, MutageView> e)
        {
            e.EntityView.Heure = !e.EntityView.Dt.HasValue || e.EntityView.IsAdding ? (double?)null : e.EntityView.Dt.Value.TimeOfDay.TotalMinutes;

            RenseignerProduitKey(e.EntityView);
        }

        /// <summary>
        /// MutageViewInstance_Validating
        /// </summary> 
        private static void MutageViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Mutage, MutageView> e)
        {
            BusinessResult businessResult = new BusinessResult();

            if (e.EntityView.Heure == null || e.EntityView.Heure == 0)
            {
                businessResult.AddError<Nullable<double>>(() => e.EntityView.Heure, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Mutage.HeureObligatoire);
            }
            else
            {
                e.EntityView.Dt = e.EntityView.UpdatingEntity.Dt.Date;
                e.EntityView.Dt = e.EntityView.UpdatingEntity.Dt.AddMinutes(e.EntityView.Heure.GetValueOrDefault());
            }

            e.BusinessResult.Merge(MutageRules.ControlerMutage(e.EntityView.UpdatingEntity, e.EntityView.EstGestionLotMout(), e.EntityView.ProduitOenoCourant));

            if (e.BusinessResult.HasViolations(BusinessErrorKindsGestionCom.Mutage.ProduitMoutObligatoire))
            {
                e.BusinessResult.Clear(BusinessErrorKindsGestionCom.Mutage.ProduitMoutObligatoire);

                if (GuidHelper.IsNullOrEmpty(e.EntityView.ProduitMoutId))
                {
                    e.BusinessResult.AddError<Lanlavik.Data.EntityKey>(() => e.EntityView.ProduitKey, BusinessErrorKindsGestionCom.Mutage.ProduitMoutObligatoire, BusinessErrorResGestionCom.Mutage.MoutObligatoire);
                }	
            }

            if (e.BusinessResult.HasViolations(BusinessErrorKindsGestionCom.Mutage.ProduitOenoNonAutorise))
            {
                e.BusinessResult.Clear(BusinessErrorKindsGestionCom.Mutage.ProduitOenoNonAutorise);

                if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtilise.Id) && e.EntityView.ProduitOenoCourant != null)
                {
                    if (StringHelper.IsNullOrEmpty(e.EntityView.ProduitOenoCourant.TypeTraitementPdtOenoId) || !e.EntityView.ProduitOenoCourant.TypeTraitementPdtOenoId.Equals(ProduitCst.TypeTraitementPdtOeno.AJALC))
                    {
                        e.BusinessResult.AddError<Lanlavik.Data.EntityKey>(() => e.EntityView.ProduitUtilise.ProduitKey, BusinessErrorKindsGestionCom.Mutage.ProduitOenoNonAutorise, BusinessErrorResGestionCom.Mutage.ProduitOenoAvecTypeTraitementAjoutAlcoolObligatoire);
                    }
                }
            }
            
            e.EntityView.CheckBusinessResult(businessResult);
        }

        private void MutageView_InitializeNomenclookup(object sender, InitializeLookupModuleEventArgs<NomenclatureListeLookupFilter> e)
        {
            e.Params.TypeSortie = ProduitCst.NomencSortie.Unitaire;
            e.Params.ProduitId = this.ProduitFabrique.Id;
        }

        /// <summary>
        /// Evenement d'initialisation de la Lookup des contenus
        /// </summary>
        private void ListeContenusLookupModule_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.Cuverie.Inventaire.ContenuListeLookupFilterUI> e)
        {
            e.Params.ContenuFiltre.Date = this.Dt.GetValueOrDefault(System.DateTime.Now);
        }

        private void DepotLookup_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            e.Params.SocieteId = this.SocieteId;
            e.Params.Mode = Lanlavik.GC.Common.CommonCst.ModeSocieDepotEmpltEnum.Tous;
            e.Params.LstSocietesId.Add(this.SocieteId);
        }

        /// <summary>
        /// Appelée lors de la lookup pour rechercher un Produit.
        /// </summary> 
        private void MutageView_InitializeMoutLookup(object sender,
            InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            e.Params.DepotId = this.DepotId;
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Produit;
            e.Params.AfficherProduitsNonGereStock = true;
        }

        /// <summary>
        /// Conserve l'heure lors d'une modification de la date par l'utilisateur
        /// </summary>
        private void DtProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<System.DateTime>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                // Pour éviter la boucle infinie côté code
                if (e.OldValue.HasValue && e.CurrentValue.Value.TimeOfDay != e.OldValue.Value.TimeOfDay && e.PropertyChangeTrigger == Lanlavik.Windows.Data.PropertyDescription.PropertyChangeTrigger.UserChange)
                {
                    e.EntityView.SetValue<Nullable<System.DateTime>>(e.Property, e.CurrentValue.Value.Date.Add(e.OldValue.Value.TimeOfDay));
                }
            }
        }

        /// <summary>
        /// Controle de la Heure
        /// </summary>
        private void HeureProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Mutage, MutageView, Nullable<double>> e)
        {
            if (e.ProposedValue > Lanlavik.GC.Common.CommonCst.NotionTemps.NbMinutesPourPassageJournee)
            {
                this.CheckBusinessError<double?>(() => this.Heure, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.HeureIncorrecte, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.HeureInvalide);
            }
        }

        #region PropertyChanged of the editable properties

        private void ProduitKeyProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Lanlavik.Data.EntityKey> e)
        {
            if (e.CurrentValue != null)
            {
                ProduitMoutId = (Guid)e.CurrentValue["Id"];
            }
            else
            {
                ProduitMoutId = Guid.Empty;
            }
        }

        /// <summary>
        /// Méthode d'affectation du PMPA
        /// </summary>
        private void ProduitMoutIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Guid> e)
        {
            if (this.ProduitMoutCourant != null)
            {
                this.PMPAMout = PrixRevientUIService.RecupererPMPA(e.CurrentValue,
                   this.DepotId, this.SocieteId, this.ProduitMoutCourant.CondiProduitId, this.ProduitMoutCourant.MillesimeId, this.ProduitMoutCourant.CuveeId,
                   ParametreCst.EtatFiscalLogeCode.Aucun,
                   this.ProduitMoutCourant, this.FamArtMoutCourant, this.FamArtMoutCourant != null ? this.FamArtMoutCourant.VinAlc : null);
            }

        }

        /// <summary>
        /// Méthode d'affectation des infos du produit à partir de l'id du pdt récupéré
        /// </summary>
        private void IdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (this.ProduitUtiliseCourant != null && GuidHelper.IsEqual(e.CurrentValue, this.ProduitUtiliseCourant.Id))
            {
                if (this.PMPAAlcoolUtilise == null || this.PMPAAlcoolUtilise == 0)
                {
                    this.PMPAAlcoolUtilise = PrixRevientUIService.RecupererPMPA(this.ProduitUtilise.Id,
                        this.DepotId, this.SocieteId, this.ProduitUtilise.CondiId, this.ProduitUtilise.MillesimeId, this.ProduitUtilise.CuveeId,
                        ParametreCst.EtatFiscalLogeCode.Aucun,
                        this.ProduitUtiliseCourant, this.FamArtUtiliseCourant, this.FamArtUtiliseCourant != null ? this.FamArtUtiliseCourant.VinAlc : null);
                }
            }
            else if (this.ProduitFabriqueCourant != null && GuidHelper.IsEqual(e.CurrentValue, this.ProduitFabriqueCourant.Id) && e.EntityView.IsEditing)
            {
                var nomencConso = (this.Module as INomencConsoView).NomencConsoView;
                if (nomencConso != null)
                {
                    nomencConso.NotifierDonneeModifiee(this.Id, NomencConsoEnum.DonneeModifiee.Produit, null, null, null, e.CurrentValue);
                }
            }
        }
        /// <summary>
        /// Calculer données impactées par [VolumeAlcoolUtilise]
        /// </summary>
        private void VolumeAlcoolUtiliseProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<decimal>> e)
        {
            this.CalculerVolumeAlcoolPurProduitUtilise();
            this.CalculerVolumeProduitFabrique();
        }

        /// <summary>
        /// Calculer données impactées par [VolumeMout]
        /// </summary>
        private void VolumeMoutProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<decimal>> e)
        {
            this.CalculerVolumeProduitFabrique();
        }

        /// <summary>
        /// Calculer données impactées par [VolumeProduitFabrique]
        /// </summary>
        private void VolumeProduitFabriqueProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, decimal> e)
        {
            this.CalculerDonneesProduitFabrique();

            var nomencConso = (this.Module as INomencConsoView).NomencConsoView;
            if (nomencConso != null)
            {
                nomencConso.NotifierDonneeModifiee(this.Id, NomencConsoEnum.DonneeModifiee.Quantite, null, null, null, null, null, null, null, null, null, System.Convert.ToDouble(e.CurrentValue, CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// Calculer données impactées par [Degré]
        /// </summary>
        private void DegreProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Nullable<double>> e)
        {
            this.CalculerVolumeAlcoolPurProduitUtilise();
            this.CalculerVolumeAlcoolPurProduitFabrique();
            this.CalculerVolumeAlcoolPurProduitFabriqueApresPertes();
        }

        /// <summary>
        /// Calculer données impactées par [Pertes]
        /// </summary>
        private void PertesProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<decimal>> e)
        {
            this.CalculerVolumeAlcoolPurProduitFabriqueApresPertes();
        }

        private void PMPAProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<double>> e)
        {
            this.CalculerPrixDeRevient();
        }

        private void NomenclatureIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Nullable<Guid>> e)
        {
            if (e.EntityView.IsEditing)
            {
                var nomencConso = (this.Module as INomencConsoView).NomencConsoView;
                if (nomencConso != null)
                {
                    nomencConso.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.NomenclatureId, null, null, null, null, null, e.EntityView.NomenclatureId);
                }
            }
        }

        private void ClientIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Mutage, MutageView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                var nomencConso = (this.Module as INomencConsoView).NomencConsoView;
                if (nomencConso != null)
                {
                    nomencConso.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.ClientId, null, null, null, null, null, null, null, null, e.EntityView.ClientId);
                }
            }
        }
        #endregion

        /// <summary>
        /// Appelée manuellement pour calculer la mutage
        /// </summary>
        public void CalculerMutage()
        {
            this.CalculerVolumeAlcoolPurProduitUtilise();
            this.CalculerVolumeProduitFabrique();
            this.CalculerDonneesProduitFabrique();
            this.CalculerVolumeAlcoolPurProduitFabriqueApresPertes();
        }

        #region Méthodes privées
        /// <summary>
        /// Alimentation automatique des propriétés de l'entité "Produit" à partir de l'id du produit récupéré
        /// </summary>
        private static void RenseignerProduitKey(MutageView mutageView)
        {
            ProduitListe produitListe = new ProduitListe();

            if (!GuidHelper.IsNullOrEmpty(mutageView.ProduitMoutId))
            {
                produitListe.Id = mutageView.ProduitMoutId;
            }

            mutageView.ProduitKey = EntityKey.Create(produitListe);
        }

        private Lanlavik.GC.GestionCom.Produits.Produit DonnerProduitCourant(Guid produitId)
        {
            var produitResult = new BusinessResult<Produit>();
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                produitResult = ((IObjectProvider)this.Module).InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
            }
            this.CheckBusinessResult(produitResult);
            return produitResult.Value;
        }

        private Lanlavik.GC.GestionCom.Produits.Lot DonnerLotCourant(Guid lotId)
        {
            var lotResult = new BusinessResult<Lot>();
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                lotResult = ((IObjectProvider)this.Module).InstanceFor<LotUIService>(LotUIService.DefaultDescription).DonnerElement(lotId);
            }

            this.CheckBusinessResult(lotResult);
            return lotResult.Value;
        }

        private Lanlavik.GC.GestionCom.Produits.FamArt DonnerFamArtCourant(Guid famPdtId)
        {
            FamArt famArt = null;
            if (!GuidHelper.IsNullOrEmpty(famPdtId))
            {
                BusinessResult businessResult;
                famArt = ((IObjectProvider)this.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(famPdtId, out businessResult);
                if (this.CheckBusinessResult(businessResult) && famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
                {
                    famArt.VinAlc = this.DonnerVinAlcCourant(famArt.VinAlcId);
                }
            }

            return famArt;
        }

        private VinAlc DonnerVinAlcCourant(Guid vinAlcId)
        {
            VinAlc vinAlc = null;
            if (!GuidHelper.IsNullOrEmpty(vinAlcId))
            {
                BusinessResult businessResult;
                vinAlc = ((IObjectProvider)this.Module).InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(vinAlcId, out businessResult);
                this.CheckBusinessResult(businessResult);
            }

            return vinAlc;
        }

        private Lanlavik.GC.Cuverie.Parametres.PdtOeno DonnerProduitOenologiqueCourant(Guid produitId)
        {
            BusinessResult<PdtOeno> produitOenologiqueResult = new BusinessResult<PdtOeno>();
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                produitOenologiqueResult = ((IObjectProvider)this.Module).InstanceFor<ProduitOenologiqueUIService>(ProduitOenologiqueUIService.DefaultDescription).DonnerElement(produitId);
            }

            this.CheckBusinessResult(produitOenologiqueResult);
            return produitOenologiqueResult.Value;
        }

        private Lanlavik.GC.Cuverie.Inventaire.ContenuListe DonnerContenuListe(Guid contenuId)
        {
            BusinessResult<ContenuListe> contenuResult = new BusinessResult<ContenuListe>();
            if (!GuidHelper.IsNullOrEmpty(contenuId))
            {
                contenuResult = ((IObjectProvider)this.Module).InstanceFor<ListeContenusUIService>(ListeContenusUIService.DefaultDescription).DonnerElement(contenuId);
            }

            this.CheckBusinessResult(contenuResult);
            return contenuResult.Value;
        }

        private void CalculerVolumeAlcoolPurProduitUtilise()
        {
            if (this.VolumeAlcoolUtilise != null && this.VolumeAlcoolUtilise != 0)
            {
                if (this.ProduitUtilise.Degre != null)
                {
                    if (this.ProduitUtilise.Degre.Value != 0)
                    {
                        this.VolumeAlcoolPurProduitUtilise = StockRules.ConvVolumeVersVolAlcPur(this.VolumeAlcoolUtilise.Value, this.ProduitUtilise.Degre.Value);
                    }
                }
            }
        }

        private void CalculerVolumeAlcoolPurProduitFabrique()
        {
            if (this.VolumeProduitFabrique != 0)
            {
                if (this.ProduitFabrique.Degre != null)
                {
                    if (this.ProduitFabrique.Degre.Value != 0)
                    {
                        this.VolumeAlcoolPurProduitFabrique = StockRules.ConvVolumeVersVolAlcPur(this.VolumeProduitFabrique, this.ProduitFabrique.Degre.Value);
                    }
                }
            }
        }

        private void CalculerVolumeAlcoolPurProduitFabriqueApresPertes()
        {
            if (this.DegreArticleFabrique != null && this.DegreArticleFabrique != 0 && this.Pertes != null && this.Pertes != 0)
            {
                this.VolumeAlcoolPurProduitFabriqueApresPertes = MutageRules.CalculerVolumeAlcoolPurApresPertes(this.DegreArticleFabrique.Value, this.Pertes.Value).ToString(CultureInfo.CurrentCulture);
            }
        }

        private void CalculerVolumeProduitFabrique()
        {
            if (this.VolumeAlcoolUtilise != null && this.VolumeAlcoolUtilise != 0 && this.VolumeMout != null && this.VolumeMout != 0)
            {
                this.VolumeProduitFabrique = MutageRules.CalculerVolumeProduitFabrique(this.VolumeAlcoolUtilise.Value, this.VolumeMout.Value);
            }
        }

        private void CalculerDonneesProduitFabrique()
        {
            this.CalculerVolumeAlcoolPurProduitFabrique();
            this.CalculerPrixDeRevient();
        }

        private void CalculerPrixDeRevient()
        {
            if (this.PMPAMout != null && this.PMPAMout != 0 && this.PMPAAlcoolUtilise != null && this.PMPAAlcoolUtilise != 0
                            && this.VolumeMout != null && this.VolumeMout != 0 && this.VolumeAlcoolUtilise != null && this.VolumeAlcoolUtilise != 0)
            {

                SetValueWithoutEdit(PrixRevientArticleFabriqueProperty,
                    MutageRules.CalculerPrixDeRevient(this.PMPAMout.Value, this.PMPAAlcoolUtilise.Value, this.VolumeMout.Value, this.VolumeAlcoolUtilise.Value, (this.Module as SaisieMutageModule).NomencConsoView.UpdatingEntity.Ligne));
            }
        }
        #endregion
    }

    /// <summary>
    /// Vue liée à l'entité [LanlavikDomains:MutageDesc.Libelle]
    /// </summary>	  
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class MutageView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Mutage>
    {
        /// <summary>
        /// Propriété Instance.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Mutage, MutageView> MutageViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.Mutage, MutageView>();
        /// <summary>
        /// ViewValueProperty de la propriété Id de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>("Id");
        /// <summary>
        /// ViewValueProperty de la propriété Dt de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.DateTime>> DtProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.DateTime>>("Dt");
        /// <summary>
        /// ViewValueProperty de la propriété DtSysteme de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.DateTime>> DtSystemeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.DateTime>>("DtSysteme");
        /// <summary>
        /// ViewValueProperty de la propriété ClientId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>> ClientIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>("ClientId");
        /// <summary>
        /// ViewValueProperty de la propriété Commentaire de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, string> CommentaireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, string>("Commentaire");
        /// <summary>
        /// ViewValueProperty de la propriété DepotId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid> DepotIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>("DepotId");
        /// <summary>
        /// ViewValueProperty de la propriété SocieteId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid> SocieteIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>("SocieteId");
        /// <summary>
        /// ViewValueProperty de la propriété NrPiece de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<int>> NrPieceProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<int>>("NrPiece");
        /// <summary>
        /// ViewValueProperty de la propriété MvtComptaMatId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid> MvtComptaMatIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>("MvtComptaMatId");
        /// <summary>
        /// ViewValueProperty de la propriété MvtStockId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid> MvtStockIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>("MvtStockId");
        /// <summary>
        /// ViewValueProperty de la propriété NomenclatureId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>> NomenclatureIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>("NomenclatureId");
        /// <summary>
        /// ViewValueProperty de la propriété VolumeAlcoolUtilise de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>> VolumeAlcoolUtiliseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>("VolumeAlcoolUtilise");
        /// <summary>
        /// ViewValueProperty de la propriété PMPAAlcoolUtilise de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>> PMPAAlcoolUtiliseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>("PMPAAlcoolUtilise");
        /// <summary>
        /// ViewValueProperty de la propriété ContenantAlcoolUtiliseId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>> ContenantAlcoolUtiliseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>("ContenantAlcoolUtiliseId");
        /// <summary>
        /// ViewValueProperty de la propriété ProduitMoutId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid> ProduitMoutIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>("ProduitMoutId");
        /// <summary>
        /// ViewValueProperty de la propriété VolumeMout de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>> VolumeMoutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>("VolumeMout");
        /// <summary>
        /// ViewValueProperty de la propriété LotMoutId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>> LotMoutIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>("LotMoutId");
        /// <summary>
        /// ViewValueProperty de la propriété PMPAMout de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>> PMPAMoutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>("PMPAMout");
        /// <summary>
        /// ViewValueProperty de la propriété ContenantMoutId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>> ContenantMoutIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>("ContenantMoutId");
        /// <summary>
        /// ViewValueProperty de la propriété DegreArticleFabrique de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>> DegreArticleFabriqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>("DegreArticleFabrique");
        /// <summary>
        /// ViewValueProperty de la propriété Pertes de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>> PertesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>("Pertes");
        /// <summary>
        /// ViewValueProperty de la propriété PrixRevientArticleFabrique de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>> PrixRevientArticleFabriqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>("PrixRevientArticleFabrique");
        /// <summary>
        /// ViewValueProperty de la propriété ContenantArticleFabriqueId de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>> ContenantArticleFabriqueIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>("ContenantArticleFabriqueId");
        /// <summary>
        /// ViewReferenceProperty de la propriété ProduitFabrique de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitFabriqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView>("ProduitFabrique");
        /// <summary>
        /// ViewReferenceProperty de la propriété ProduitUtilise de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitUtiliseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView>("ProduitUtilise");
        /// <summary>
        /// ViewListProperty de la propriété Fournitures de la description de l'entité [MutageDesc].
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.GC.GestionCom.Stock.MutageFourniture, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageFournitureView> FournituresProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.GC.GestionCom.Stock.MutageFourniture, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageFournitureView>("Fournitures");
        /// <summary>
        /// Constructeur statique qui gère les évènements : Initialized, Validating.
        /// </summary>
        static MutageView()
        {
            MutageViewInstance.Initialized += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView>>(MutageViewInstance_Initialized);
            MutageViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView>>(MutageViewInstance_Validating);
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeAlcoolUtiliseProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.VOLUMES;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeAlcoolUtiliseProperty)).FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERESCHIFFREVIRGULE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeAlcoolUtiliseProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.AlphaNumeric;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeAlcoolUtiliseProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeAlcoolUtiliseProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeMoutProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.VOLUMES;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeMoutProperty)).FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERESCHIFFREVIRGULE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeMoutProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.AlphaNumeric;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeMoutProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeMoutProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PertesProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.VOLUMES;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PertesProperty)).FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERESCHIFFREVIRGULE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PertesProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.AlphaNumeric;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PertesProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PertesProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, string>)(VolumeAlcoolPurProduitFabriqueApresPertesProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.DeuxDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, string>)(VolumeAlcoolPurProduitFabriqueApresPertesProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, decimal>)(VolumeAlcoolPurProduitFabriqueProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, decimal>)(VolumeAlcoolPurProduitFabriqueProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, decimal>)(VolumeAlcoolPurProduitUtiliseProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, decimal>)(VolumeAlcoolPurProduitUtiliseProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAAlcoolUtiliseProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.PMPATAILLE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAAlcoolUtiliseProperty)).FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERESCHIFFREVIRGULE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAAlcoolUtiliseProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.AlphaNumeric;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAAlcoolUtiliseProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAAlcoolUtiliseProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAMoutProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.PMPATAILLE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAMoutProperty)).FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERESCHIFFREVIRGULE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAMoutProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.AlphaNumeric;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAMoutProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAMoutProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PrixRevientArticleFabriqueProperty)).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.PMPATAILLE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PrixRevientArticleFabriqueProperty)).FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERESCHIFFREVIRGULE;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PrixRevientArticleFabriqueProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.AlphaNumeric;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PrixRevientArticleFabriqueProperty)).FormatText = Lanlavik.GC.Common.CommonCst.FormatageTexteGC.QuatreDecimales;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PrixRevientArticleFabriqueProperty)).FixedInteger = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PrixRevientArticleFabriqueProperty)).FixedDecimal = true;
        }
        /// <summary>
        /// Constructeur qui gère le lien entre les évènement et les méthodes appelées.
        /// </summary>
        public MutageView()
        {
            MutageViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView>>(MutageViewInstance_SetDefaultValues);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, System.Guid>)(Lanlavik.GC.GestionCom.Produits.StockProduitView.IdProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, System.Guid>>(IdProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.Data.EntityKey>)(ProduitKeyProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Lanlavik.Data.EntityKey>>(ProduitKeyProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>)(ProduitMoutIdProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, System.Guid>>(ProduitMoutIdProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeAlcoolUtiliseProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>>(VolumeAlcoolUtiliseProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(VolumeMoutProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>>(VolumeMoutProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, decimal>)(VolumeProduitFabriqueProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, decimal>>(VolumeProduitFabriqueProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>)(NomenclatureIdProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>>(NomenclatureIdProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>)(ClientIdProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>>(ClientIdProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, Nullable<double>>)(Lanlavik.GC.GestionCom.Produits.StockProduitView.DegreProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView, Nullable<double>>>(DegreProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>)(PertesProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<decimal>>>(PertesProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAMoutProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>>(PMPAProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(PMPAAlcoolUtiliseProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>>(PMPAProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>)(ContenuAlcoolUtiliseIdProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>>(ContenuAlcoolUtiliseIdProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>)(ContenuMoutIdProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>>(ContenuMoutIdProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>)(ContenuArticleFabriqueIdProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.Guid>>>(ContenuArticleFabriqueIdProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.DateTime>>)(DtProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<System.DateTime>>>(DtProperty_Changed);
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>)(HeureProperty)).Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.Mutage, Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageView, Nullable<double>>>(HeureProperty_Changing);
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Cuverie.Inventaire.Lookup.ListeContenusLookupModule, Lanlavik.GC.Cuverie.Inventaire.ContenuListe, Lanlavik.GC.Cuverie.Inventaire.Views.ContenuListeView, System.Guid, Lanlavik.GC.Cuverie.Inventaire.ContenuListeLookupFilterUI, Lanlavik.GC.Cuverie.Inventaire.Views.ContenuListeLookupFilterUIView>.LookupEvents[((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)(ContenuArticleFabriqueIdProperty))].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Cuverie.Inventaire.ContenuListeLookupFilterUI>>(ListeContenusLookupModule_Initialize);
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Cuverie.Inventaire.Lookup.ListeContenusLookupModule, Lanlavik.GC.Cuverie.Inventaire.ContenuListe, Lanlavik.GC.Cuverie.Inventaire.Views.ContenuListeView, System.Guid, Lanlavik.GC.Cuverie.Inventaire.ContenuListeLookupFilterUI, Lanlavik.GC.Cuverie.Inventaire.Views.ContenuListeLookupFilterUIView>.LookupEvents[((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)(ContenuAlcoolUtiliseIdProperty))].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Cuverie.Inventaire.ContenuListeLookupFilterUI>>(ListeContenusLookupModule_Initialize);
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Cuverie.Inventaire.Lookup.ListeContenusLookupModule, Lanlavik.GC.Cuverie.Inventaire.ContenuListe, Lanlavik.GC.Cuverie.Inventaire.Views.ContenuListeView, System.Guid, Lanlavik.GC.Cuverie.Inventaire.ContenuListeLookupFilterUI, Lanlavik.GC.Cuverie.Inventaire.Views.ContenuListeLookupFilterUIView>.LookupEvents[((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)(ContenuMoutIdProperty))].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Cuverie.Inventaire.ContenuListeLookupFilterUI>>(ListeContenusLookupModule_Initialize);
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupModule, Lanlavik.GC.GestionCom.Stock.Depot, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Depot>, System.Guid, Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter>>.LookupEvents[((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)(DepotIdProperty))].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter>>(DepotLookup_Initialize);
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeLookupModule, Lanlavik.GC.GestionCom.Produits.ProduitListe, Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeView, Lanlavik.Data.EntityKey, Lanlavik.GC.GestionCom.Produits.ProduitListeFilter, Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeFilterView>.LookupEvents[((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)(ProduitKeyProperty))].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter>>(MutageView_InitializeMoutLookup);
            Lanlavik.Windows.Lookups.ExternalLookupModule<Lanlavik.GC.GestionCom.Produits.Lookup.NomencInteropLookupModule, Lanlavik.GC.GestionCom.Stock.Nomenclature, System.Guid, Lanlavik.GC.GestionCom.Produits.Lookup.NomenclatureListeLookupFilter>.LookupEvents[((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)(NomenclatureIdProperty))].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.Lookup.NomenclatureListeLookupFilter>>(MutageView_InitializeNomenclookup);
            Lanlavik.Windows.Lookups.ExternalLookupModule<Lanlavik.GC.GestionCom.Produits.Lookup.LotInteropLookupModule, Lanlavik.GC.GestionCom.Produits.Lot, System.Guid, Lanlavik.GC.GestionCom.Produits.LotListeFilter>.LookupEvents[((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptor)(Lanlavik.GC.GestionCom.Produits.StockProduitView.LotIdProperty))].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.LotListeFilter>>(MutageView_Initialize);
        }

        /// <summary>
        /// Propriété Id.
        /// </summary>
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }

        /// <summary>
        /// Propriété Dt.
        /// </summary>
        public Nullable<System.DateTime> Dt
        {
            get
            {
                return this.GetValue<Nullable<System.DateTime>>(DtProperty);
            }
            set
            {
                this.SetValue<Nullable<System.DateTime>>(DtProperty, value);
            }
        }

        /// <summary>
        /// Propriété DtSysteme.
        /// </summary>
        public Nullable<System.DateTime> DtSysteme
        {
            get
            {
                return this.GetValue<Nullable<System.DateTime>>(DtSystemeProperty);
            }
            set
            {
                this.SetValue<Nullable<System.DateTime>>(DtSystemeProperty, value);
            }
        }

        /// <summary>
        /// Propriété ClientId.
        /// </summary>
        public Nullable<System.Guid> ClientId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(ClientIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(ClientIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété Commentaire.
        /// </summary>
        public string Commentaire
        {
            get
            {
                return this.GetValue<string>(CommentaireProperty);
            }
            set
            {
                this.SetValue<string>(CommentaireProperty, value);
            }
        }

        /// <summary>
        /// Propriété DepotId.
        /// </summary>
        public System.Guid DepotId
        {
            get
            {
                return this.GetValue<System.Guid>(DepotIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(DepotIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété SocieteId.
        /// </summary>
        public System.Guid SocieteId
        {
            get
            {
                return this.GetValue<System.Guid>(SocieteIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(SocieteIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété NrPiece.
        /// </summary>
        public Nullable<int> NrPiece
        {
            get
            {
                return this.GetValue<Nullable<int>>(NrPieceProperty);
            }
            set
            {
                this.SetValue<Nullable<int>>(NrPieceProperty, value);
            }
        }

        /// <summary>
        /// Propriété MvtComptaMatId.
        /// </summary>
        public System.Guid MvtComptaMatId
        {
            get
            {
                return this.GetValue<System.Guid>(MvtComptaMatIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(MvtComptaMatIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété MvtStockId.
        /// </summary>
        public System.Guid MvtStockId
        {
            get
            {
                return this.GetValue<System.Guid>(MvtStockIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(MvtStockIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété NomenclatureId.
        /// </summary>
        public Nullable<System.Guid> NomenclatureId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(NomenclatureIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(NomenclatureIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété VolumeAlcoolUtilise.
        /// </summary>
        public Nullable<decimal> VolumeAlcoolUtilise
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(VolumeAlcoolUtiliseProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(VolumeAlcoolUtiliseProperty, value);
            }
        }

        /// <summary>
        /// Propriété PMPAAlcoolUtilise.
        /// </summary>
        public Nullable<double> PMPAAlcoolUtilise
        {
            get
            {
                return this.GetValue<Nullable<double>>(PMPAAlcoolUtiliseProperty);
            }
            set
            {
                this.SetValue<Nullable<double>>(PMPAAlcoolUtiliseProperty, value);
            }
        }

        /// <summary>
        /// Propriété ContenantAlcoolUtiliseId.
        /// </summary>
        public Nullable<System.Guid> ContenantAlcoolUtiliseId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(ContenantAlcoolUtiliseIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(ContenantAlcoolUtiliseIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété ProduitMoutId.
        /// </summary>
        public System.Guid ProduitMoutId
        {
            get
            {
                return this.GetValue<System.Guid>(ProduitMoutIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ProduitMoutIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété VolumeMout.
        /// </summary>
        public Nullable<decimal> VolumeMout
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(VolumeMoutProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(VolumeMoutProperty, value);
            }
        }

        /// <summary>
        /// Propriété LotMoutId.
        /// </summary>
        public Nullable<System.Guid> LotMoutId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(LotMoutIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(LotMoutIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété PMPAMout.
        /// </summary>
        public Nullable<double> PMPAMout
        {
            get
            {
                return this.GetValue<Nullable<double>>(PMPAMoutProperty);
            }
            set
            {
                this.SetValue<Nullable<double>>(PMPAMoutProperty, value);
            }
        }

        /// <summary>
        /// Propriété ContenantMoutId.
        /// </summary>
        public Nullable<System.Guid> ContenantMoutId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(ContenantMoutIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(ContenantMoutIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété DegreArticleFabrique.
        /// </summary>
        public Nullable<double> DegreArticleFabrique
        {
            get
            {
                return this.GetValue<Nullable<double>>(DegreArticleFabriqueProperty);
            }
            set
            {
                this.SetValue<Nullable<double>>(DegreArticleFabriqueProperty, value);
            }
        }

        /// <summary>
        /// Propriété Pertes.
        /// </summary>
        public Nullable<decimal> Pertes
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(PertesProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(PertesProperty, value);
            }
        }

        /// <summary>
        /// Propriété PrixRevientArticleFabrique.
        /// </summary>
        public Nullable<decimal> PrixRevientArticleFabrique
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(PrixRevientArticleFabriqueProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(PrixRevientArticleFabriqueProperty, value);
            }
        }

        /// <summary>
        /// Propriété ContenantArticleFabriqueId.
        /// </summary>
        public Nullable<System.Guid> ContenantArticleFabriqueId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(ContenantArticleFabriqueIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(ContenantArticleFabriqueIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété ProduitFabrique.
        /// </summary>
        public Lanlavik.GC.GestionCom.Produits.StockProduitView ProduitFabrique
        {
            get
            {
                return this.GetValue<Lanlavik.GC.GestionCom.Produits.StockProduitView>(ProduitFabriqueProperty);
            }
        }

        /// <summary>
        /// Propriété ProduitUtilise.
        /// </summary>
        public Lanlavik.GC.GestionCom.Produits.StockProduitView ProduitUtilise
        {
            get
            {
                return this.GetValue<Lanlavik.GC.GestionCom.Produits.StockProduitView>(ProduitUtiliseProperty);
            }
        }

        /// <summary>
        /// Propriété Fournitures.
        /// </summary>
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageFournitureView> Fournitures
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Stock.SaisieMutage.MutageFournitureView>>(FournituresProperty);
            }
        }
    }
}
