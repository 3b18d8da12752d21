namespace Lanlavik.GC.GestionCom.Stock.Views
{
    using System;
    using Lanlavik.Client;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using GESCOM=Lanlavik.GC.GestionCom;
#line 26 "MvtStockDetailView.designer.cs"
    using Lanlavik.GC.Stock.Entities.LocalEntities;
    using StockCst = Lanlavik.GC.GestionCom.Stock.StockCst;
    
#line default
#line hidden

    
    /// <summary>
    /// This class represents the properties and operations needed to handle the view: <see cref="MvtStockDetail" /> .
    /// </summary>
    public class MvtStockDetailView : EntityViewBase<MvtStockDetail>
    {
        
        /// <summary>Identifies the '<see cref="MvtStockDetailViewInstance" />' instance property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MvtStockDetail, MvtStockDetailView> MvtStockDetailViewInstance;
        
        /// <summary>Identifies the '<see cref="Id" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid> IdProperty;
        
        /// <summary>Identifies the '<see cref="DepotId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid> DepotIdProperty;
        
        /// <summary>Identifies the '<see cref="ProduitId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid> ProduitIdProperty;
        
        /// <summary>Identifies the '<see cref="UniteStockId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, string> UniteStockIdProperty;
        
        /// <summary>Identifies the '<see cref="CondiId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> CondiIdProperty;
        
        /// <summary>Identifies the '<see cref="EmbalId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> EmbalIdProperty;
        
        /// <summary>Identifies the '<see cref="NomenclatureId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> NomenclatureIdProperty;
        
        /// <summary>Identifies the '<see cref="MillesimeId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> MillesimeIdProperty;
        
        /// <summary>Identifies the '<see cref="LotId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> LotIdProperty;
        
        /// <summary>Identifies the '<see cref="DetentionDroitId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, string> DetentionDroitIdProperty;
        
        /// <summary>Identifies the '<see cref="EtatFiscalLogeId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, string> EtatFiscalLogeIdProperty;
        
        /// <summary>Identifies the '<see cref="ComptaAgeId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, string> ComptaAgeIdProperty;
        
        /// <summary>Identifies the '<see cref="Dt" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.DateTime>> DtProperty;
        
        /// <summary>Identifies the '<see cref="Quantite" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<double>> QuantiteProperty;
        
        /// <summary>Identifies the '<see cref="MvtStockSensId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, string> MvtStockSensIdProperty;
        
        /// <summary>Identifies the '<see cref="DtSysteme" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.DateTime>> DtSystemeProperty;
        
        /// <summary>Identifies the '<see cref="FournisseurTiersId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> FournisseurTiersIdProperty;
        
        /// <summary>Identifies the '<see cref="SocieteId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid> SocieteIdProperty;
        
        /// <summary>Identifies the '<see cref="EmplacementId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> EmplacementIdProperty;
        
        /// <summary>Identifies the '<see cref="CuveeId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> CuveeIdProperty;
        
        /// <summary>Identifies the '<see cref="Volume" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<decimal>> VolumeProperty;
        
        /// <summary>Identifies the '<see cref="Centilisation" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<decimal>> CentilisationProperty;
        
        /// <summary>Identifies the '<see cref="PrixUnitaire" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<double>> PrixUnitaireProperty;
        
        /// <summary>Identifies the '<see cref="ParentMvtStockDetailId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> ParentMvtStockDetailIdProperty;
        
        /// <summary>Identifies the '<see cref="DocDetailId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>> DocDetailIdProperty;
        
        /// <summary>Identifies the '<see cref="Degre" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<double>> DegreProperty;
        
        /// <summary>Identifies the '<see cref="TypeStockQteId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, StockCst.TypeStockQte> TypeStockQteIdProperty;
        
        /// <summary>Identifies the '<see cref="ListeContenantId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Collections.Generic.List<System.Nullable<System.Guid>>> ListeContenantIdProperty;
        
        /// <summary>Identifies the '<see cref="EtatSynchroId" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, string> EtatSynchroIdProperty;
        
        /// <summary>Identifies the '<see cref="RegularisationInventaireAZero" />' property.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<bool>> RegularisationInventaireAZeroProperty;
        
        /// <summary>
        /// Initializes the properties.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        static MvtStockDetailView()
        {
            MvtStockDetailViewInstance = new EntityInstanceProperty<MvtStockDetail, MvtStockDetailView>();
            IdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid>("Id");
            DepotIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid>("DepotId");
            ProduitIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid>("ProduitId");
            UniteStockIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, string>("UniteStockId");
            CondiIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("CondiId");
            EmbalIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("EmbalId");
            NomenclatureIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("NomenclatureId");
            MillesimeIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("MillesimeId");
            LotIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("LotId");
            DetentionDroitIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, string>("DetentionDroitId");
            EtatFiscalLogeIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, string>("EtatFiscalLogeId");
            ComptaAgeIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, string>("ComptaAgeId");
            DtProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.DateTime>>("Dt");
            QuantiteProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<double>>("Quantite");
            MvtStockSensIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, string>("MvtStockSensId");
            DtSystemeProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.DateTime>>("DtSysteme");
            FournisseurTiersIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("FournisseurTiersId");
            SocieteIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Guid>("SocieteId");
            EmplacementIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("EmplacementId");
            CuveeIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("CuveeId");
            VolumeProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<decimal>>("Volume");
            CentilisationProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<decimal>>("Centilisation");
            PrixUnitaireProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<double>>("PrixUnitaire");
            ParentMvtStockDetailIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("ParentMvtStockDetailId");
            DocDetailIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<System.Guid>>("DocDetailId");
            DegreProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<double>>("Degre");
            TypeStockQteIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, StockCst.TypeStockQte>("TypeStockQteId");
            ListeContenantIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Collections.Generic.List<System.Nullable<System.Guid>>>("ListeContenantId");
            EtatSynchroIdProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, string>("EtatSynchroId");
            RegularisationInventaireAZeroProperty = new EntityValueProperty<MvtStockDetail, MvtStockDetailView, System.Nullable<bool>>("RegularisationInventaireAZero");
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="IdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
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
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="DepotIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId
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
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="ProduitIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get
            {
                return this.GetValue(ProduitIdProperty);
            }
            set
            {
                this.SetValue(ProduitIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="UniteStockIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get
            {
                return this.GetValue(UniteStockIdProperty);
            }
            set
            {
                this.SetValue(UniteStockIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="CondiIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CondiId
        {
            get
            {
                return this.GetValue(CondiIdProperty);
            }
            set
            {
                this.SetValue(CondiIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="EmbalIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmbalId
        {
            get
            {
                return this.GetValue(EmbalIdProperty);
            }
            set
            {
                this.SetValue(EmbalIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="NomenclatureIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> NomenclatureId
        {
            get
            {
                return this.GetValue(NomenclatureIdProperty);
            }
            set
            {
                this.SetValue(NomenclatureIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="MillesimeIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> MillesimeId
        {
            get
            {
                return this.GetValue(MillesimeIdProperty);
            }
            set
            {
                this.SetValue(MillesimeIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="LotIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId
        {
            get
            {
                return this.GetValue(LotIdProperty);
            }
            set
            {
                this.SetValue(LotIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="DetentionDroitIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DetentionDroitId
        {
            get
            {
                return this.GetValue(DetentionDroitIdProperty);
            }
            set
            {
                this.SetValue(DetentionDroitIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="EtatFiscalLogeIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EtatFiscalLogeId
        {
            get
            {
                return this.GetValue(EtatFiscalLogeIdProperty);
            }
            set
            {
                this.SetValue(EtatFiscalLogeIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="ComptaAgeIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ComptaAgeId
        {
            get
            {
                return this.GetValue(ComptaAgeIdProperty);
            }
            set
            {
                this.SetValue(ComptaAgeIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="DtProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Dt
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
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="QuantiteProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Quantite
        {
            get
            {
                return this.GetValue(QuantiteProperty);
            }
            set
            {
                this.SetValue(QuantiteProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="MvtStockSensIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string MvtStockSensId
        {
            get
            {
                return this.GetValue(MvtStockSensIdProperty);
            }
            set
            {
                this.SetValue(MvtStockSensIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="DtSystemeProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtSysteme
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
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="FournisseurTiersIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FournisseurTiersId
        {
            get
            {
                return this.GetValue(FournisseurTiersIdProperty);
            }
            set
            {
                this.SetValue(FournisseurTiersIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="SocieteIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId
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
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="EmplacementIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmplacementId
        {
            get
            {
                return this.GetValue(EmplacementIdProperty);
            }
            set
            {
                this.SetValue(EmplacementIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="CuveeIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CuveeId
        {
            get
            {
                return this.GetValue(CuveeIdProperty);
            }
            set
            {
                this.SetValue(CuveeIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="VolumeProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume
        {
            get
            {
                return this.GetValue(VolumeProperty);
            }
            set
            {
                this.SetValue(VolumeProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="CentilisationProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Centilisation
        {
            get
            {
                return this.GetValue(CentilisationProperty);
            }
            set
            {
                this.SetValue(CentilisationProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="PrixUnitaireProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PrixUnitaire
        {
            get
            {
                return this.GetValue(PrixUnitaireProperty);
            }
            set
            {
                this.SetValue(PrixUnitaireProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="ParentMvtStockDetailIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ParentMvtStockDetailId
        {
            get
            {
                return this.GetValue(ParentMvtStockDetailIdProperty);
            }
            set
            {
                this.SetValue(ParentMvtStockDetailIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="DocDetailIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> DocDetailId
        {
            get
            {
                return this.GetValue(DocDetailIdProperty);
            }
            set
            {
                this.SetValue(DocDetailIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="DegreProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Degre
        {
            get
            {
                return this.GetValue(DegreProperty);
            }
            set
            {
                this.SetValue(DegreProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="TypeStockQteIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.TypeStockQte TypeStockQteId
        {
            get
            {
                return this.GetValue(TypeStockQteIdProperty);
            }
            set
            {
                this.SetValue(TypeStockQteIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="ListeContenantIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.List<System.Nullable<System.Guid>> ListeContenantId
        {
            get
            {
                return this.GetValue(ListeContenantIdProperty);
            }
            set
            {
                this.SetValue(ListeContenantIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="EtatSynchroIdProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EtatSynchroId
        {
            get
            {
                return this.GetValue(EtatSynchroIdProperty);
            }
            set
            {
                this.SetValue(EtatSynchroIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the '<see cref="RegularisationInventaireAZeroProperty" />' property.
        /// </summary>
        /// <value>The value of the property.</value>
        /// <remarks>The value of the property</remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> RegularisationInventaireAZero
        {
            get
            {
                return this.GetValue(RegularisationInventaireAZeroProperty);
            }
            set
            {
                this.SetValue(RegularisationInventaireAZeroProperty, value);
            }
        }
    }
}
