// Missing from the first commit, written from its callers (the manufacturing entry: SaisieFabricationModule, its form,
// FabricationUIView and FabricationFournitureView): the view of a manufacturing (the entity Fabrication of part 012), in
// the style of the generated entity views: its described members, the product made and the supplies used, the
// article, family and wine/alcohol of the product made that the supply lines read, and the new manufacturing's defaults.
using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisieFabrication
{
    /// <summary>
    /// Vue d'une fabrication
    /// </summary>
    public class FabricationView : EntityViewBase<Fabrication>
    {
        #region Définition des propriétés de l'entité

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Fabrication, FabricationView> FabricationViewInstance = new EntityInstanceProperty<Fabrication, FabricationView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, Guid> IdProperty =
            new EntityValueProperty<Fabrication, FabricationView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, Guid> SocieteIdProperty =
            new EntityValueProperty<Fabrication, FabricationView, Guid>("SocieteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, Guid> DepotIdProperty =
            new EntityValueProperty<Fabrication, FabricationView, Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, DateTime?> DtProperty =
            new EntityValueProperty<Fabrication, FabricationView, DateTime?>("Dt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, string> CommentaireProperty =
            new EntityValueProperty<Fabrication, FabricationView, string>("Commentaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, int?> NrPieceProperty =
            new EntityValueProperty<Fabrication, FabricationView, int?>("NrPiece");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, Guid?> NomenclatureIdProperty =
            new EntityValueProperty<Fabrication, FabricationView, Guid?>("NomenclatureId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, double?> QtFabriqueeProperty =
            new EntityValueProperty<Fabrication, FabricationView, double?>("QtFabriquee");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, double?> PuFabriqueProperty =
            new EntityValueProperty<Fabrication, FabricationView, double?>("PuFabrique");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, decimal?> VolFabriqueProperty =
            new EntityValueProperty<Fabrication, FabricationView, decimal?>("VolFabrique");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Fabrication, FabricationView, Guid?> ClientIdProperty =
            new EntityValueProperty<Fabrication, FabricationView, Guid?>("ClientId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Fabrication, FabricationView, StockProduit, StockProduitView> ProduitFabriqueProperty =
            new EntityReferenceProperty<Fabrication, FabricationView, StockProduit, StockProduitView>("ProduitFabrique");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Fabrication, FabricationView, FabricationFourniture, FabricationFournitureView> FournitureProperty =
            new EntityListProperty<Fabrication, FabricationView, FabricationFourniture, FabricationFournitureView>("Fourniture");

        #endregion

        #region Propriétés de l'entité

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return this.GetValue(SocieteIdProperty); }
            set { this.SetValue(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return this.GetValue(DepotIdProperty); }
            set { this.SetValue(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return this.GetValue(DtProperty); }
            set { this.SetValue(DtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return this.GetValue(CommentaireProperty); }
            set { this.SetValue(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get { return this.GetValue(NrPieceProperty); }
            set { this.SetValue(NrPieceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? NomenclatureId
        {
            get { return this.GetValue(NomenclatureIdProperty); }
            set { this.SetValue(NomenclatureIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QtFabriquee
        {
            get { return this.GetValue(QtFabriqueeProperty); }
            set { this.SetValue(QtFabriqueeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PuFabrique
        {
            get { return this.GetValue(PuFabriqueProperty); }
            set { this.SetValue(PuFabriqueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolFabrique
        {
            get { return this.GetValue(VolFabriqueProperty); }
            set { this.SetValue(VolFabriqueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? ClientId
        {
            get { return this.GetValue(ClientIdProperty); }
            set { this.SetValue(ClientIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockProduitView ProduitFabrique
        {
            get { return this.GetValue(ProduitFabriqueProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<FabricationFournitureView> Fourniture
        {
            get { return this.GetValue(FournitureProperty); }
        }

        #endregion

        #region Propriétés de la vue

        /// <summary>
        /// Vrai dans le logiciel viticole (les contrôles et les produits proposés en dépendent)
        /// </summary>
        public static bool EstLogicielViti
        {
            get { return Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstLogicielViticole; }
        }

        /// <summary>
        /// Le commentaire tel qu'il était au chargement de la fabrication
        /// </summary>
        public string CommentaireAvantModif { get; set; }

        /// <summary>
        /// Le produit fabriqué tel qu'il était au chargement de la fabrication
        /// </summary>
        public Guid ProduitFabriqueIdAvantModif { get; set; }

        /// <summary>
        /// La fabrication est en vrac : le conditionnement du produit fabriqué n'est pas logé
        /// </summary>
        public bool EstVrac
        {
            get { return ProduitFabrique != null && ProduitFabrique.CondiUtilise != null && !ProduitFabrique.CondiUtilise.Loge; }
        }

        /// <summary>
        /// L'article du produit fabriqué, pour lequel les fournitures sont utilisées
        /// </summary>
        public Article ArticleUtilise
        {
            get
            {
                if (ProduitFabrique != null && !GuidHelper.IsNullOrEmpty(ProduitFabrique.Id))
                {
                    BusinessResult businessResult;
                    var article = Module.InstanceFor<InteropDataProvider>().ArticleUIService.DonnerElement(ProduitFabrique.Id, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return article;
                }
                return null;
            }
        }

        /// <summary>
        /// La famille d'article de l'article utilisé
        /// </summary>
        public FamArt FamArtUtilise
        {
            get
            {
                if (ArticleUtilise == null)
                    return null;
                BusinessResult resultatProduit;
                Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitFabrique.Id, out resultatProduit);
                ThrowBusinessResult(resultatProduit);
                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                {
                    BusinessResult businessResult;
                    var famArt = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produit.FamPdtId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return famArt;
                }
                return null;
            }
        }

        /// <summary>
        /// Le vin/alcool de la famille de l'article utilisé
        /// </summary>
        public VinAlc VinAlcUtilise
        {
            get
            {
                FamArt famArt = FamArtUtilise;
                if (famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
                {
                    BusinessResult businessResult;
                    var vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(famArt.VinAlcId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return vinAlc;
                }
                return null;
            }
        }

        #endregion

        #region Valeurs par défaut

        /// <summary>
        /// Initialise une nouvelle fabrication : son identifiant (une fabrication qui en a un le garde), sa date (la date de travail
        /// du dossier) et le rattachement de ses fournitures.
        /// </summary>
        public static void SetValeurParDefaut(Fabrication fabrication)
        {
            if (GuidHelper.IsNullOrEmpty(fabrication.Id))
            {
                fabrication.Id = Guid.NewGuid();
            }
            fabrication.Dt = Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.DateTravail;
            foreach (FabricationFourniture fourniture in fabrication.Fourniture)
            {
                if (GuidHelper.IsNullOrEmpty(fourniture.Id))
                {
                    fourniture.Id = Guid.NewGuid();
                }
                fourniture.FabricationId = fabrication.Id;
            }
        }

        #endregion
    }
}
