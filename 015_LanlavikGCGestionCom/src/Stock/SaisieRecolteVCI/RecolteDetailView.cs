using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Data.Validation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data.Internal;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI
{
    public class RecolteDetailView : EntityViewBase<RecolteDetail>
    {
        #region Proprietes

        private Produit _produitDetail;
        private DateTime _dtRecolte;

        public Produit ProduitDuDetail
        {
            get { return this._produitDetail; }
            set { this._produitDetail = value; }
        }

        public DateTime DtRecolte
        {
            get { return _dtRecolte; }
            set { _dtRecolte = value; }
        }

        #endregion

        #region Descripteurs

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RecolteDetail, RecolteDetailView> RecolteDetailViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> DRAProduitIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, bool?> EstRegularisationVCIProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> LotIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> LotVCIARepartirProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, bool?> MillesimeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, double?> PrixUnitaireProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid> ProduitIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> ReserveVinBloqueIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> RevendVinBloqueIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> VCIProduitIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid> VinAlcIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolDPLCProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolEnCaveProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolLiesProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolRecolteProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolReserveProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIARepartirProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIComplementRecolteProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIDestructionProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIRemplacementProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCISubstitutionQualProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVendMoutVenduProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVSIProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<RecolteDetail, RecolteDetailView, Manipulation, ManipulationView> ManipulationsProperty;

        #endregion

        #region Constructeur

        static RecolteDetailView()
        {
            RecolteDetailViewInstance = new EntityInstanceProperty<RecolteDetail, RecolteDetailView>();
            DRAProduitIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("DRAProduitId");
            EstRegularisationVCIProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, bool?>("EstRegularisationVCI");
            IdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid>("Id");
            LotIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("LotId");
            LotVCIARepartirProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("LotVCIARepartir");
            MillesimeProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, bool?>("Millesime");
            PrixUnitaireProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, double?>("PrixUnitaire");
            ProduitIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid>("ProduitId");
            ReserveVinBloqueIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("ReserveVinBloqueId");
            RevendVinBloqueIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("RevendVinBloqueId");
            VCIProduitIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("VCIProduitId");
            VinAlcIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid>("VinAlcId");
            VolDPLCProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolDPLC");
            VolEnCaveProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolEnCave");
            VolLiesProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolLies");
            VolRecolteProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolRecolte");
            VolReserveProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolReserve");
            VolVCIProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCI");
            VolVCIARepartirProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIARepartir");
            VolVCIComplementRecolteProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIComplementRecolte");
            VolVCIDestructionProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIDestruction");
            VolVCIRemplacementProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIRemplacement");
            VolVCISubstitutionQualProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCISubstitutionQual");
            VolVendMoutVenduProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVendMoutVendu");
            VolVSIProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVSI");
            ManipulationsProperty = new EntityListProperty<RecolteDetail, RecolteDetailView, Manipulation, ManipulationView>("Manipulations");

            VolVCIProperty.MinValue = 0;
            VolVCIProperty.FixedDecimal = true;
            VolVCIProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            VolVCIComplementRecolteProperty.MinValue = 0;
            VolVCIDestructionProperty.MinValue = 0;
            VolVCIProperty.MinValue = 0;
            VolVCIRemplacementProperty.MinValue = 0;
            VolVCISubstitutionQualProperty.MinValue = 0;

            RecolteDetailViewInstance.Validating += (s, e) => e.EntityView.RecolteDetailViewInstance_Validating(s, e);

            VolVCIProperty.Changing += (s, e) => e.EntityView.VolVCIProperty_Changing(s, e);
        }

        public RecolteDetailView()
        {
            #region Validating

            #endregion
        }

        #endregion


        #region Validating
        void RecolteDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RecolteDetail, RecolteDetailView> e)
        {
            if (VolRecolte > 0 || RecolteRules.PossedeSaisieVCI(e.EntityView.UpdatingEntity))
            {
                var res = RecolteRules.ControlerRecolteDetailVCIARepartir(e.EntityView.UpdatingEntity, DtRecolte, ProduitDuDetail);
                e.BusinessResult.Merge(res);
            }
        }        
        #endregion

        #region Changing
        void VolVCIProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositif(sender, e);
        }        

        private void VerifierVolumePositif(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                if (e.ProposedValue.Value < 0)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity]
                        .PropertiesRef[e.Property.Name].Violations.Add(
                        BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero,
                        BusinessViolationLevel.Error,
                        BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
                }
            }
        }

        #endregion

        #region Calculées

        [DependOn("VolVCIARepartir")]
        public Lanlavik.Rights.RightType VciUtilisationRighType
        {
            get { return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(VolVCIARepartir.GetValueOrDefault() == 0); }
        }
        #endregion

        #region Valeurs

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DRAProduitId
        {
            get { return base.GetValue(DRAProduitIdProperty); }
            set { base.SetValue(DRAProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegularisationVCI
        {
            get { return base.GetValue(EstRegularisationVCIProperty); }
            set { base.SetValue(EstRegularisationVCIProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue(IdProperty); }
            set { base.SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotId
        {
            get { return base.GetValue(LotIdProperty); }
            set { base.SetValue(LotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotVCIARepartir
        {
            get { return base.GetValue(LotVCIARepartirProperty); }
            set { base.SetValue(LotVCIARepartirProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Millesime
        {
            get { return base.GetValue(MillesimeProperty); }
            set { base.SetValue(MillesimeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PrixUnitaire
        {
            get { return base.GetValue(PrixUnitaireProperty); }
            set { base.SetValue(PrixUnitaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return base.GetValue(ProduitIdProperty); }
            set { base.SetValue(ProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? ReserveVinBloqueId
        {
            get { return base.GetValue(ReserveVinBloqueIdProperty); }
            set { base.SetValue(ReserveVinBloqueIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? RevendVinBloqueId
        {
            get { return base.GetValue(RevendVinBloqueIdProperty); }
            set { base.SetValue(RevendVinBloqueIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? VCIProduitId
        {
            get { return base.GetValue(VCIProduitIdProperty); }
            set { base.SetValue(VCIProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid VinAlcId
        {
            get { return base.GetValue(VinAlcIdProperty); }
            set { base.SetValue(VinAlcIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolDPLC
        {
            get { return base.GetValue(VolDPLCProperty); }
            set { base.SetValue(VolDPLCProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolEnCave
        {
            get { return base.GetValue(VolEnCaveProperty); }
            set { base.SetValue(VolEnCaveProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolLies
        {
            get { return base.GetValue(VolLiesProperty); }
            set { base.SetValue(VolLiesProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolRecolte
        {
            get { return base.GetValue(VolRecolteProperty); }
            set { base.SetValue(VolRecolteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolReserve
        {
            get { return base.GetValue(VolReserveProperty); }
            set { base.SetValue(VolReserveProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVCI
        {
            get { return base.GetValue(VolVCIProperty); }
            set { base.SetValue(VolVCIProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVCIARepartir
        {
            get { return base.GetValue(VolVCIARepartirProperty); }
            set { base.SetValue(VolVCIARepartirProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVCIComplementRecolte
        {
            get { return base.GetValue(VolVCIComplementRecolteProperty); }
            set { base.SetValue(VolVCIComplementRecolteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVCIDestruction
        {
            get { return base.GetValue(VolVCIDestructionProperty); }
            set { base.SetValue(VolVCIDestructionProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVCIRemplacement
        {
            get { return base.GetValue(VolVCIRemplacementProperty); }
            set { base.SetValue(VolVCIRemplacementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVCISubstitutionQual
        {
            get { return base.GetValue(VolVCISubstitutionQualProperty); }
            set { base.SetValue(VolVCISubstitutionQualProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVendMoutVendu
        {
            get { return base.GetValue(VolVendMoutVenduProperty); }
            set { base.SetValue(VolVendMoutVenduProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolVSI
        {
            get { return base.GetValue(VolVSIProperty); }
            set { base.SetValue(VolVSIProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ManipulationView> Manipulations
        {
            get { return base.GetValue<ListView<ManipulationView>>(ManipulationsProperty); }
        }

        #endregion
    }
}
