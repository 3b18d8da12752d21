namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur {
    
    
    public partial class ClientDocumentFiltreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre> {
        
        /// <summary>Property definition for property "ListeArticleParSelection". Ce champ représente si la liste d'article doit être lue à partir d'une sélection d'Article.</summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre>.ViewValueProperty<ClientDocumentFiltreView, bool> ListeArticleParSelectionProperty;
        
        /// <summary>
        /// Type de module au niveau de la liste des produits
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("ListeArticleParSelection")]
        public Lanlavik.Rights.RightType ProduitsRightType {
            // The DependOn attribute on this property ties it to ListeArticleParSelection, so
            // access to the product list is re-evaluated whenever that flag changes.
            get {
                return Lanlavik.GC.Common.GCRightTypeHelper.IsEnabledToRightType(ListeArticleParSelection);
            }
        }
        
        /// <summary>Ce champ représente si la liste d'article doit être lue à partir d'une sélection d'Article.</summary>
        public bool ListeArticleParSelection {
            get {
                // Stored as a view-only value, not on the ClientDocumentFiltre entity; after
                // initialization it starts true only when ListeArticle holds at least one entry.
                return base.GetValue<bool>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.ListeArticleParSelectionProperty);
            }
            set {
                // Changing this flag also changes ProduitsRightType through its DependOn link.
                base.SetValue<bool>(Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientDocumentFiltreView.ListeArticleParSelectionProperty, value);
            }
        }
    }
}
