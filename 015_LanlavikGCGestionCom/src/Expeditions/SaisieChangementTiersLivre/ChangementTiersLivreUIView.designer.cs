namespace Lanlavik.GC.GestionCom.Expeditions.SaisieChangementTiersLivre {
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.CodeDom.Compiler;
    
    
    public class ChangementTiersLivreUIView : EntityViewBase<ChangementTiersLivreUI> {
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ChangementTiersLivreUI, ChangementTiersLivreUIView> ChangementTiersLivreUIViewInstance = new EntityInstanceProperty<ChangementTiersLivreUI, ChangementTiersLivreUIView>();
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ChangementTiersLivreUI, ChangementTiersLivreUIView, System.Guid> TiersLivreIdProperty = new EntityValueProperty<ChangementTiersLivreUI, ChangementTiersLivreUIView, System.Guid>("TiersLivreId");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid TiersLivreId {
            get {
                return GetValue(TiersLivreIdProperty);
            }
            set {
                SetValue(TiersLivreIdProperty, value);
            }
        }
    }
}
