/*
 * Presents a FormeDocumentTiersUI entity as a view that holds an order number, a reference to a
 * FormeDocumentTiersView and a read-only text derived through that reference. FormeDocument
 * follows the path FormeDocumentTiers.TypeFormeDocument: it reads the enum held by the referenced
 * view and turns it into a resource string.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers {
    using IF=Lanlavik.Windows.Data;
    using IF_PD=Lanlavik.Windows.Data.PropertyDescription;
    using IF_SF=Lanlavik.Windows.Data.Filters;
    using IF_IN=Lanlavik.Windows.Data.Internal;
    using RCD=System.CodeDom.Compiler.GeneratedCodeAttribute;
    
    
    public class FormeDocumentTiersUIView : IF.EntityViewBase<FormeDocumentTiersUI> {
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityInstanceProperty<FormeDocumentTiersUI, FormeDocumentTiersUIView> FormeDocumentTiersUIViewInstance = new IF_PD.EntityInstanceProperty<FormeDocumentTiersUI, FormeDocumentTiersUIView>();
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<FormeDocumentTiersUI, FormeDocumentTiersUIView, System.Nullable<int>> NrOrdreProperty = new IF_PD.EntityValueProperty<FormeDocumentTiersUI, FormeDocumentTiersUIView, System.Nullable<int>>("NrOrdre");
        
        /// <summary>
        /// A reference descriptor: unlike a value descriptor, it also names the view type,
        /// FormeDocumentTiersView, through which the referenced entity is presented.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityReferenceProperty<FormeDocumentTiersUI, FormeDocumentTiersUIView, FormeDocumentTiers, FormeDocumentTiersView> FormeDocumentTiersProperty = new IF_PD.EntityReferenceProperty<FormeDocumentTiersUI, FormeDocumentTiersUIView, FormeDocumentTiers, FormeDocumentTiersView>("FormeDocumentTiers");
        
        public FormeDocumentTiersUIView() {
        }
        
        /// <summary>
        /// DependOn names the path FormeDocumentTiers.TypeFormeDocument from which this computed
        /// text is read; if the getter's path changes, change this string to match.
        /// </summary>
        [Lanlavik.Data.DependOn("FormeDocumentTiers.TypeFormeDocument")]
        public string FormeDocument {
            get {
                // Dereferences FormeDocumentTiers directly, so it needs that reference to return a
                // view; EnumHelper.GetResourceString then turns the enum value into text.
                return Lanlavik.Data.EnumHelper.GetResourceString(this.FormeDocumentTiers.TypeFormeDocument);
            }
        }
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NrOrdre {
            get {
                return GetValue<System.Nullable<int>>(NrOrdreProperty);
            }
            set {
                SetValue<System.Nullable<int>>(NrOrdreProperty, value);
            }
        }
        
        /// <summary>
        /// Get-only: the reference is read through its descriptor, but this view offers no setter
        /// for replacing it.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FormeDocumentTiersView FormeDocumentTiers {
            get {
                return GetValue<FormeDocumentTiersView>(FormeDocumentTiersProperty);
            }
        }
    }
}
