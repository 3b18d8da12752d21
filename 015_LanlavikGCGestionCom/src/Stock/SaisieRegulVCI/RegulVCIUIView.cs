namespace Lanlavik.GC.GestionCom.Stock.SaisieRegulVCI {
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class RegulVCIUIView : EntityViewBase<RegulVCIUI> {
        
        /// <summary>
        /// Instance de la vue
        /// </summary>
        public static readonly EntityInstanceProperty<RegulVCIUI, RegulVCIUIView> RegulVCIUIViewInstance = new EntityInstanceProperty<RegulVCIUI, RegulVCIUIView>();
        
        /// <summary>
        /// Propriété "Id" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIUI, RegulVCIUIView, System.Guid> IdProperty = new EntityValueProperty<RegulVCIUI, RegulVCIUIView, System.Guid>("Id");
        
        /// <summary>
        /// Propriété "CodeMillesime" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIUI, RegulVCIUIView, string> CodeMillesimeProperty = new EntityValueProperty<RegulVCIUI, RegulVCIUIView, string>("CodeMillesime");
        
        /// <summary>
        /// Propriété "UniteVol" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIUI, RegulVCIUIView, StockCst.UnitesVolEnum> UniteVolProperty = new EntityValueProperty<RegulVCIUI, RegulVCIUIView, StockCst.UnitesVolEnum>("UniteVol");
        
        /// <summary>
        /// Propriété "DepotId" de la vue
        /// </summary>
        public static readonly EntityValueProperty<RegulVCIUI, RegulVCIUIView, System.Guid> DepotIdProperty = new EntityValueProperty<RegulVCIUI, RegulVCIUIView, System.Guid>("DepotId");
        
        /// <summary>
        /// Propriété "Lignes" de la vue
        /// </summary>
        public static readonly EntityListProperty<RegulVCIUI, RegulVCIUIView, RegulVCIDetailUI, RegulVCIDetailUIView> LignesProperty = new EntityListProperty<RegulVCIUI, RegulVCIUIView, RegulVCIDetailUI, RegulVCIDetailUIView>("Lignes");
        
        public RegulVCIUIView() : 
                base() {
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
        public string CodeMillesime {
            get {
                return this.GetValue(CodeMillesimeProperty);
            }
            set {
                this.SetValue(CodeMillesimeProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.UnitesVolEnum UniteVol {
            get {
                return this.GetValue(UniteVolProperty);
            }
            set {
                this.SetValue(UniteVolProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId {
            get {
                return this.GetValue(DepotIdProperty);
            }
            set {
                this.SetValue(DepotIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<RegulVCIDetailUIView> Lignes {
            get {
                return this.GetValue(LignesProperty);
            }
        }
    }
}
