/*
 * Presents a Lanlavik.GC.GestionCom.Documents.TaxeUI entity as a view with Code, Libelle, a
 * nullable EstSelectionne flag and a Guid. Each property reads and writes through the base
 * GetValue and SetValue with its own static descriptor, so the descriptors are shared by every
 * instance while the values belong to each view. The entity type lives in the Documents namespace
 * even though this view sits in SaisieFamilleTiers, so the view is bound to that namespace's
 * TaxeUI.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers {
    using IF=Lanlavik.Windows.Data;
    using IF_PD=Lanlavik.Windows.Data.PropertyDescription;
    using IF_SF=Lanlavik.Windows.Data.Filters;
    using IF_IN=Lanlavik.Windows.Data.Internal;
    using RCD=System.CodeDom.Compiler.GeneratedCodeAttribute;
    
    
    public class TaxeUIView : IF.EntityViewBase<Lanlavik.GC.GestionCom.Documents.TaxeUI> {
        
        /// <summary>
        /// Describes the view instance as a whole and, unlike the value descriptors, is built
        /// without a name string.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView> TaxeUIViewInstance = new IF_PD.EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView>();
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, string> CodeProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, string>("Code");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, string> LibelleProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, string>("Libelle");
        
        /// <summary>
        /// Nullable bool, so EstSelectionne has three states (true, false and null), and code that
        /// tests it must decide how null counts.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, System.Nullable<bool>> EstSelectionneProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, System.Nullable<bool>>("EstSelectionne");
        
        /// <summary>
        /// Same name and Guid type as IdFictifOutils on FormeDocumentTiersView, but a separate
        /// descriptor typed to TaxeUI and this view, so the two never share a descriptor.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, System.Guid> IdFictifOutilsProperty = new IF_PD.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.TaxeUI, TaxeUIView, System.Guid>("IdFictifOutils");
        
        /// <summary>
        /// Nothing to configure: unlike FormeDocumentTiersView, this view sets no lookup events and
        /// no value bounds.
        /// </summary>
        public TaxeUIView() {
        }
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code {
            get {
                return GetValue<string>(CodeProperty);
            }
            set {
                SetValue<string>(CodeProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle {
            get {
                return GetValue<string>(LibelleProperty);
            }
            set {
                SetValue<string>(LibelleProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstSelectionne {
            get {
                // Returns bool?, so GetValueOrDefault() gives false for null when null should
                // count as not selected, while == true matches only an explicit true.
                return GetValue<System.Nullable<bool>>(EstSelectionneProperty);
            }
            set {
                SetValue<System.Nullable<bool>>(EstSelectionneProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils {
            get {
                // Non-nullable, so reading IdFictifOutils always yields a Guid and never null.
                return GetValue<System.Guid>(IdFictifOutilsProperty);
            }
            set {
                SetValue<System.Guid>(IdFictifOutilsProperty, value);
            }
        }
    }
}
