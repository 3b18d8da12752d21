namespace Lanlavik.GC.GestionCom.Stock.SaisieRegulVCI {
    using System;
    using System.Linq.Expressions;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class RegulVCIDetailUIView : EntityViewBase<RegulVCIDetailUI> {
        
        /// <summary>
        /// Instance de la vue
        /// </summary>
        public static readonly EntityInstanceProperty<RegulVCIDetailUI, RegulVCIDetailUIView> RegulVCIDetailUIViewInstance = new EntityInstanceProperty<RegulVCIDetailUI, RegulVCIDetailUIView>();
        
        /// <summary>
        /// Propriété "Id" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Guid> IdProperty = new EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Guid>("Id");
        
        /// <summary>
        /// Propriété "ProduitId" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Guid> ProduitIdProperty = new EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Guid>("ProduitId");
        
        /// <summary>
        /// Propriété "LotId" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Nullable<System.Guid>> LotIdProperty = new EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Nullable<System.Guid>>("LotId");
        
        /// <summary>
        /// Propriété "ConditionnementId" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Guid> ConditionnementIdProperty = new EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Guid>("ConditionnementId");
        
        /// <summary>
        /// Propriété "UniteStockId" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, string> UniteStockIdProperty = new EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, string>("UniteStockId");
        
        /// <summary>
        /// Propriété "Volume" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Nullable<decimal>> VolumeProperty = new EntityValueProperty<RegulVCIDetailUI, RegulVCIDetailUIView, System.Nullable<decimal>>("Volume");
        
        static RegulVCIDetailUIView() {
            VolumeProperty.MinValue = 0;
        }
        
        public RegulVCIDetailUIView() : 
                base() {
            RegulVCIDetailUIView.RegulVCIDetailUIViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<RegulVCIDetailUI, RegulVCIDetailUIView>>(this.RegulVCIDetailUIViewInstance_Validating);
        }
        
        private void RegulVCIDetailUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RegulVCIDetailUI, RegulVCIDetailUIView> e) {
            if ((GuidHelper.IsNullOrEmpty(this.LotId) 
                        && ((this.Volume != 0) 
                        && ((this.Produit != null) 
                        && ProduitRules.EstLotObligatoire(this.Produit))))) {
                e.BusinessResult.AddError(((System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Guid>>>)(() => e.EntityView.UpdatingEntity.LotId)), Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Lot.LotObligatoire, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Lot.LotObligatoire, this.Produit.Code);
            }
            if ((this.Volume.HasValue 
                        && (this.Volume < 0))) {
                e.BusinessResult.AddError(((System.Linq.Expressions.Expression<System.Func<decimal>>)(() => e.EntityView.UpdatingEntity.Volume)), Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes.QuantiteNegative, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.QuantiteNegative);
            }
        }
        
        private Lanlavik.GC.GestionCom.Produits.Produit Produit {
            get {
                BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> ouvrageProduit = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>(Lanlavik.GC.GestionCom.Produits.ProduitUIService.DefaultDescription).DonnerElement(this.ProduitId);
                this.CheckBusinessResult(ouvrageProduit);
                return ouvrageProduit.Value;
            }
        }
        
        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        public string VinAlcLib {
            get {
                if (GuidHelper.IsNullOrEmpty(this.ProduitId) == false) {
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> ouvrageProduit = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>(Lanlavik.GC.GestionCom.Produits.ProduitUIService.DefaultDescription).DonnerElement(this.ProduitId);
                    if ((this.CheckBusinessResult(ouvrageProduit) 
                                && (ouvrageProduit.Value != null))) {
                        return ouvrageProduit.Value.LibCourt;
                    }
                }
                return null;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return this.GetValue(IdProperty);
            }
            set {
                this.SetValue(IdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId {
            get {
                return this.GetValue(ProduitIdProperty);
            }
            set {
                this.SetValue(ProduitIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId {
            get {
                return this.GetValue(LotIdProperty);
            }
            set {
                this.SetValue(LotIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConditionnementId {
            get {
                return this.GetValue(ConditionnementIdProperty);
            }
            set {
                this.SetValue(ConditionnementIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId {
            get {
                return this.GetValue(UniteStockIdProperty);
            }
            set {
                this.SetValue(UniteStockIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Volume {
            get {
                return this.GetValue(VolumeProperty);
            }
            set {
                this.SetValue(VolumeProperty, value);
            }
        }
    }
}
