namespace Lanlavik.GC.GestionCom.TPV.SaisieMvtEspece {
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    
    
    [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class TPVMvtEspeceUIView : EntityViewBase<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI> {
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView> TPVMvtEspeceUIViewInstance;
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceSortieProperty;
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceApportProperty;
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static new readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView> TPVMvtEspeceProperty;
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceDepenseProperty;
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, System.Guid> SiteIdProperty;
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, System.Nullable<System.Guid>> SocieteCouranteTicketProperty;

        static TPVMvtEspeceUIView() {
            TPVMvtEspeceUIViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView>();
            ListeCategorieMvtEspeceSortieProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>("ListeCategorieMvtEspeceSortie");
            ListeCategorieMvtEspeceApportProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>("ListeCategorieMvtEspeceApport");
            TPVMvtEspeceProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView>("TPVMvtEspece");
            ListeCategorieMvtEspeceDepenseProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>("ListeCategorieMvtEspeceDepense");
            SiteIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, System.Guid>("SiteId");
            SocieteCouranteTicketProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView, System.Nullable<System.Guid>>("SocieteCouranteTicket");
            TPVMvtEspeceUIViewInstance.SetDefaultValues += TPVMvtEspeceUIViewInstance_SetDefaultValues;
            TPVMvtEspeceUIViewInstance.Initialized += TPVMvtEspeceUIViewInstance_Initialized;
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceSortie {
            get {
                return this.GetValue<ListView<TPVCategorieMvtEspeceView>>(ListeCategorieMvtEspeceSortieProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceApport {
            get {
                return this.GetValue<ListView<TPVCategorieMvtEspeceView>>(ListeCategorieMvtEspeceApportProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public new TPVMvtEspeceView TPVMvtEspece {
            get {
                return this.GetValue<TPVMvtEspeceView>(TPVMvtEspeceProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TPVCategorieMvtEspeceView> ListeCategorieMvtEspeceDepense {
            get {
                return this.GetValue<ListView<TPVCategorieMvtEspeceView>>(ListeCategorieMvtEspeceDepenseProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SiteId {
            get {
                return this.GetValue<System.Guid>(SiteIdProperty);
            }
            set {
                this.SetValue<System.Guid>(SiteIdProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> SocieteCouranteTicket {
            get {
                return this.GetValue<System.Nullable<System.Guid>>(SocieteCouranteTicketProperty);
            }
            set {
                this.SetValue<System.Nullable<System.Guid>>(SocieteCouranteTicketProperty, value);
            }
        }
    }
}
