using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Utility;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Common=Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMvtProduitOeno
{
    public class MvtProduitOenoView : EntityViewBase<MvtProduitOeno>
    {
        #region Property Declarations
        
        ///<summary>
        ///Description property : Instance
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MvtProduitOeno, MvtProduitOenoView> MvtProduitOenoViewInstance = new EntityInstanceProperty<MvtProduitOeno, MvtProduitOenoView>();
        ///<summary>
        ///Description property : Commentaire
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, string> CommentaireProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, string>("Commentaire");
        ///<summary>
        ///Description property : DepotId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid> DepotIdProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid>("DepotId");
        ///<summary>
        ///Description property : Dt
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, DateTime?> DtProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, DateTime?>("Dt");
        ///<summary>
        ///Description property : DtSysteme
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, DateTime?> DtSystemeProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, DateTime?>("DtSysteme");
        ///<summary>
        ///Description property : Id
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid> IdProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid>("Id");
        ///<summary>
        ///Description property : MvtComptaMatId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid?> MvtComptaMatIdProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid?>("MvtComptaMatId");
        ///<summary>
        ///Description property : MvtStockId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid?> MvtStockIdProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid?>("MvtStockId");
        ///<summary>
        ///Description property : NrPiece
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, int?> NrPieceProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, int?>("NrPiece");
        ///<summary>
        ///Description property : SocieteId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid> SocieteIdProperty = new EntityValueProperty<MvtProduitOeno, MvtProduitOenoView, Guid>("SocieteId");
        ///<summary>
        ///Description property : Details
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<MvtProduitOeno, MvtProduitOenoView, MvtProduitOenoDetail, MvtProduitOenoDetailView> DetailsProperty = new EntityListProperty<MvtProduitOeno, MvtProduitOenoView, MvtProduitOenoDetail, MvtProduitOenoDetailView>("Details");
        #endregion

        #region Properties Accessor
        ///<summary>
        ///Description property : Commentaire
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get
            {
                return this.GetValue(CommentaireProperty);
            }

            set
            {
                this.SetValue(CommentaireProperty, value);
            }
        }
        ///<summary>
        ///Description property : DepotId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get
            {
                return this.GetValue(DepotIdProperty);
            }

            set
            {
                this.SetValue(DepotIdProperty, value);
            }
        }
        ///<summary>
        ///Description property : Dt
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get
            {
                return this.GetValue(DtProperty);
            }

            set
            {
                this.SetValue(DtProperty, value);
            }
        }
        ///<summary>
        ///Description property : DtSysteme
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get
            {
                return this.GetValue(DtSystemeProperty);
            }

            set
            {
                this.SetValue(DtSystemeProperty, value);
            }
        }
        ///<summary>
        ///Description property : Id
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }

            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        ///<summary>
        ///Description property : MvtComptaMatId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? MvtComptaMatId
        {
            get
            {
                return this.GetValue(MvtComptaMatIdProperty);
            }

            set
            {
                this.SetValue(MvtComptaMatIdProperty, value);
            }
        }
        ///<summary>
        ///Description property : MvtStockId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? MvtStockId
        {
            get
            {
                return this.GetValue(MvtStockIdProperty);
            }

            set
            {
                this.SetValue(MvtStockIdProperty, value);
            }
        }
        ///<summary>
        ///Description property : NrPiece
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get
            {
                return this.GetValue(NrPieceProperty);
            }

            set
            {
                this.SetValue(NrPieceProperty, value);
            }
        }
        ///<summary>
        ///Description property : SocieteId
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get
            {
                return this.GetValue(SocieteIdProperty);
            }

            set
            {
                this.SetValue(SocieteIdProperty, value);
            }
        }
        ///<summary>
        ///Description property : Details
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<MvtProduitOenoDetailView> Details
        {
            get
            {
                return this.GetValue(DetailsProperty);
            }
        }
        #endregion
        /// <summary>
        /// Cette méthode permet de récupérer les infos domaine.
        /// </summary>
        private InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult result = null;
                InfosDomaine infosDomaine = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out result);
                this.CheckBusinessResult(result);
                return infosDomaine;
            }
        }	

		#region Constructor
        static MvtProduitOenoView()
		{
            CommentaireProperty.MaxLength = CommonCst.TailleDonnees.COMMENTAIRETAILLE;
		}

        /// <summary>
        /// Dernière vue abonnée aux événements statiques.
        /// </summary>
        private static MvtProduitOenoView vueAbonnee;

        public MvtProduitOenoView()
        {
            if (vueAbonnee != null)
            {
                MvtProduitOenoViewInstance.SetDefaultValues -= vueAbonnee.MvtProduitOenoViewInstance_SetDefaultValues;
                MvtProduitOenoViewInstance.Validating -= vueAbonnee.MvtProduitOenoViewInstance_Validating;
                MvtProduitOenoDetailView.MvtProduitOenoDetailViewInstance.SetDefaultValues -= vueAbonnee.MvtProduitOenoDetailViewInstance_SetDefaultValues;
                DepotLookupModule.LookupEvents[MvtProduitOenoDetailView.DepotIdProperty].Initialize -= vueAbonnee.LookupDepot_Initialize;
                ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize -= vueAbonnee.LookupProduit_Initialize;
            }
            vueAbonnee = this;
            MvtProduitOenoViewInstance.SetDefaultValues += this.MvtProduitOenoViewInstance_SetDefaultValues;
            MvtProduitOenoViewInstance.Validating += this.MvtProduitOenoViewInstance_Validating;
            
            MvtProduitOenoDetailView.MvtProduitOenoDetailViewInstance.SetDefaultValues += this.MvtProduitOenoDetailViewInstance_SetDefaultValues;
            //
            // Filtrage de la recherche du dépôt selon la société.
            //
            DepotLookupModule.LookupEvents[MvtProduitOenoDetailView.DepotIdProperty].Initialize += this.LookupDepot_Initialize;
            //
            // Evenement de démarrage du lookup produit.
            //
            ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += this.LookupProduit_Initialize;
        }
        /// <summary>
        /// Validation de l'entête.
        /// </summary>
        void MvtProduitOenoViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MvtProduitOeno, MvtProduitOenoView> e)
        {
            e.BusinessResult.Merge(MvtProduitOenoRules.ControlerMvtProduitOeno(e.EntityView.UpdatingEntity));
        }
        /// <summary>
        /// Evenement d'initialisation des valeurs par défaut du détail.
        /// </summary>
        void MvtProduitOenoDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MvtProduitOenoDetail, MvtProduitOenoDetailView> e)
        {
            e.NewEntity.DepotId = DepotId;
            e.NewEntity.SocieteId = SocieteId;
        }
        /// <summary>
        /// Evenement d'initialisation des valeurs par défaut
        /// </summary>
        void MvtProduitOenoViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MvtProduitOeno, MvtProduitOenoView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.DtSysteme = DateTime.Now;
            e.NewEntity.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
            e.NewEntity.SocieteId = this.InfosDomaine.SocieteId;
            e.NewEntity.DepotId = this.InfosDomaine.DepotId;
        }
        /// <summary>
        /// Evenement d'initialisation du lookup dépot : Filtrage sur la société.
        /// </summary>
        void LookupDepot_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            e.Params.SocieteId = SocieteId;
            e.Params.Mode = CommonCst.ModeSocieDepotEmpltEnum.SocieteEtablissementArepartirEtSesDepots;
            e.Params.LstSocietesId.Add(SocieteId);
        }
        /// <summary>
        /// Evenement d'initialisation du lookup produit : Filtrage sur le dépôt, la société, le type de produit et la famille.
        /// </summary>
        void LookupProduit_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            if (!GuidHelper.IsNullOrEmpty(DepotId))
            {
                e.Params.DepotId = DepotId;
            }
            if (!GuidHelper.IsNullOrEmpty(SocieteId))
            {
                e.Params.SocieteId = SocieteId;
            }
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitStockableEtProduitFini;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.FamilleMonoValideAvecFamilleProprietesCrd;
        }
        #endregion
    }
}
