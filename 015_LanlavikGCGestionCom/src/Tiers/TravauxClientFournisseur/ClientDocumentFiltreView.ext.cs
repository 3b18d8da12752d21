namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur {
    
    public partial class ClientDocumentFiltreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre> {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView> ClientDocumentFiltreViewInstance;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<int>> AnneeConsommationOptimaleProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<System.DateTime>> DateAuPlusTardProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<System.DateTime>> DateAuPlusTotProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<bool>> EstInverseProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, string> ListeArticleProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView> FiltreSurProprieteProperty;
        
        static ClientDocumentFiltreView() {
            ListeArticleParSelectionProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre>.ViewValueProperty<ClientDocumentFiltreView, bool>("ListeArticleParSelection");
            ClientDocumentFiltreViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView>();
            AnneeConsommationOptimaleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<int>>("AnneeConsommationOptimale");
            DateAuPlusTardProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<System.DateTime>>("DateAuPlusTard");
            DateAuPlusTotProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<System.DateTime>>("DateAuPlusTot");
            EstInverseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, System.Nullable<bool>>("EstInverse");
            ListeArticleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, string>("ListeArticle");
            FiltreSurProprieteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView, Lanlavik.GC.GestionCom.Tiers.DocumentFiltreSurPropriete, DocumentFiltreSurProprieteView>("FiltreSurPropriete");
            ClientDocumentFiltreViewInstance.Initialized += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView>>(ClientDocumentFiltreViewInstance_Initialized);
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> AnneeConsommationOptimale {
            get {
                return base.GetValue<System.Nullable<int>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.AnneeConsommationOptimaleProperty);
            }
            set {
                base.SetValue<System.Nullable<int>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.AnneeConsommationOptimaleProperty, value);
            }
        }
        
        /// <summary>Date du document au plus tard souhaité pour Filtre.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateAuPlusTard {
            get {
                return base.GetValue<System.Nullable<System.DateTime>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.DateAuPlusTardProperty);
            }
            set {
                base.SetValue<System.Nullable<System.DateTime>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.DateAuPlusTardProperty, value);
            }
        }
        
        /// <summary>Date du document au plus tôt souhaité pour Filtre.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateAuPlusTot {
            get {
                return base.GetValue<System.Nullable<System.DateTime>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.DateAuPlusTotProperty);
            }
            set {
                base.SetValue<System.Nullable<System.DateTime>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.DateAuPlusTotProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstInverse {
            get {
                return base.GetValue<System.Nullable<bool>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.EstInverseProperty);
            }
            set {
                base.SetValue<System.Nullable<bool>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.EstInverseProperty, value);
            }
        }
        
        /// <summary>Liste des articles ou opérations(1,2) pour recherche article du filtre.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<string> ListeArticle {
            get {
                return base.GetValue<System.Collections.Generic.IList<string>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.ListeArticleProperty);
            }
            set {
                base.SetValue<System.Collections.Generic.IList<string>>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.ListeArticleProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DocumentFiltreSurProprieteView FiltreSurPropriete {
            get {
                return base.GetValue<DocumentFiltreSurProprieteView>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.FiltreSurProprieteProperty);
            }
        }
        
        private static void ClientDocumentFiltreViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView> e) {
            e.EntityView.ListeArticleParSelection = !(Lanlavik.Data.EnumerableHelper.IsEmpty(e.EntityView.ListeArticle));
        }
    }
}
