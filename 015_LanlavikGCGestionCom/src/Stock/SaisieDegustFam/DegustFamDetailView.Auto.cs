namespace Lanlavik.GC.GestionCom.Stock.SaisieDegustFam
{
    using System;
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class DegustFamDetailView
    {
        #region Properties
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<DegustFamDetail, DegustFamDetailView> DegustFamDetailViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<DegustFamDetail, DegustFamDetailView>();
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Guid> DegustFamIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Guid>("DegustFamId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DegustFamId
        {
            get
            {
                return this.GetValue<System.Guid>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Guid>)(DegustFamIdProperty));
            }
            set
            {
                this.SetValue<System.Guid>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Guid>)(DegustFamIdProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Guid>)(IdProperty));
            }
            set
            {
                this.SetValue<System.Guid>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Guid>)(IdProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, StockCst.DegustFamTypeSortie> TypeSortieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, StockCst.DegustFamTypeSortie>("TypeSortie");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.DegustFamTypeSortie TypeSortie
        {
            get
            {
                return this.GetValue<StockCst.DegustFamTypeSortie>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<StockCst.DegustFamTypeSortie>)(TypeSortieProperty));
            }
            set
            {
                this.SetValue<StockCst.DegustFamTypeSortie>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<StockCst.DegustFamTypeSortie>)(TypeSortieProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<bool>> PaiementDroitProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<bool>>("PaiementDroit");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> PaiementDroit
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<bool>>)(PaiementDroitProperty));
            }
            set
            {
                this.SetValue<System.Nullable<bool>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<bool>>)(PaiementDroitProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<System.Guid>> LotCapsuleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<System.Guid>>("LotCapsuleId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotCapsuleId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<System.Guid>>)(LotCapsuleIdProperty));
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<System.Guid>>)(LotCapsuleIdProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<int>> NbBouteillesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<int>>("NbBouteilles");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbBouteilles
        {
            get
            {
                return this.GetValue<System.Nullable<int>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<int>>)(NbBouteillesProperty));
            }
            set
            {
                this.SetValue<System.Nullable<int>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<int>>)(NbBouteillesProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<decimal>> VolumeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<decimal>>("Volume");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<decimal>>)(VolumeProperty));
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<decimal>>)(VolumeProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<System.Guid>> EmpltIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<System.Guid>>("EmpltId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmpltId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<System.Guid>>)(EmpltIdProperty));
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<System.Guid>>)(EmpltIdProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<decimal>> VolAlcPurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<decimal>>("VolAlcPur");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> VolAlcPur
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<decimal>>)(VolAlcPurProperty));
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<decimal>>)(VolAlcPurProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<decimal>> CentilisationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<decimal>>("Centilisation");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Centilisation
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<decimal>>)(CentilisationProperty));
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<decimal>>)(CentilisationProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<System.Guid>> CapsuleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<System.Guid>>("CapsuleId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CapsuleId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<System.Guid>>)(CapsuleIdProperty));
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<System.Guid>>)(CapsuleIdProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<bool>> EstCRDTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DegustFamDetail, DegustFamDetailView, System.Nullable<bool>>("EstCRDTiers");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstCRDTiers
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<bool>>)(EstCRDTiersProperty));
            }
            set
            {
                this.SetValue<System.Nullable<bool>>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Nullable<bool>>)(EstCRDTiersProperty), value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<DegustFamDetail, DegustFamDetailView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitDetailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<DegustFamDetail, DegustFamDetailView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView>("ProduitDetail");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.StockProduitView ProduitDetail
        {
            get
            {
                return this.GetValue<Lanlavik.GC.GestionCom.Produits.StockProduitView>((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.GC.GestionCom.Produits.StockProduitView>)(ProduitDetailProperty));
            }
        }
        #endregion //Properties
    }
}
