/*
 * Presents a FormeDocumentTiers entity as a view with two form codes (FormPapier, FormMail),
 * FormModeleMailId, a copy count, a TypeFormeDocument enum, a Guid, and a
 * System.Windows.Visibility value. Entity values go through the base GetValue and SetValue, keyed
 * by static Entity descriptors, while VisibiliteFormeDocument uses a view-level descriptor of a
 * different kind. The constructor hooks the lookups tied to FormPapier and FormMail so that,
 * whenever either one initializes, its filter is set to the document form type with codes shown.
 * It also bounds NbExemplaires to 0 through 9.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers {
    using IF=Lanlavik.Windows.Data;
    using IF_PD=Lanlavik.Windows.Data.PropertyDescription;
    using IF_SF=Lanlavik.Windows.Data.Filters;
    using IF_IN=Lanlavik.Windows.Data.Internal;
    using RCD=System.CodeDom.Compiler.GeneratedCodeAttribute;
    using Common = Lanlavik.GC.Common;
    
    
    public class FormeDocumentTiersView : IF.EntityViewBase<FormeDocumentTiers> {
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityInstanceProperty<FormeDocumentTiers, FormeDocumentTiersView> FormeDocumentTiersViewInstance = new IF_PD.EntityInstanceProperty<FormeDocumentTiers, FormeDocumentTiersView>();
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string> FormMailProperty = new IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string>("FormMail");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string> FormPapierProperty = new IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, string>("FormPapier");

        /// <summary>
        /// Declared as ViewBase&lt;FormeDocumentTiers&gt;.ViewValueProperty rather than as an
        /// entity value, and registered under "VisibiliteFormeDocument", the name of the property
        /// it backs rather than this field's own name.
        /// </summary>
        public static readonly IF_IN.ViewBase<FormeDocumentTiers>.ViewValueProperty<FormeDocumentTiersView, System.Windows.Visibility> VisibiliteProperty = new IF_IN.ViewBase<FormeDocumentTiers>.ViewValueProperty<FormeDocumentTiersView, System.Windows.Visibility>("VisibiliteFormeDocument");
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, System.Nullable<System.Guid>> FormModeleMailIdProperty = new IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, System.Nullable<System.Guid>>("FormModeleMailId");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, System.Nullable<int>> NbExemplairesProperty = new IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, System.Nullable<int>>("NbExemplaires");
        
        /// <summary>
        /// Holds the enum that FormeDocumentTiersUIView.FormeDocument reads through its reference
        /// and turns into display text.
        /// </summary>
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, TiersCst.TypeFormeDocumentEnum> TypeFormeDocumentProperty = new IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, TiersCst.TypeFormeDocumentEnum>("TypeFormeDocument");
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, System.Guid> IdFictifOutilsProperty = new IF_PD.EntityValueProperty<FormeDocumentTiers, FormeDocumentTiersView, System.Guid>("IdFictifOutils");
        
        /// <summary>
        /// Runs for each new instance; its four steps are independent of one another, so their
        /// order carries no meaning.
        /// </summary>
        public FormeDocumentTiersView() {

            // LookupEvents is indexed by the value descriptor, so the handler attaches to the
            // lookup tied to FormPapierProperty; the same instance handler goes on FormMail next,
            // so both lookups receive identical filter settings.
            Common.Lookup.FormImpressionLookupModule.LookupEvents[FormPapierProperty].Initialize += LookupEventsManager_Initialize;
            Common.Lookup.FormImpressionLookupModule.LookupEvents[FormMailProperty].Initialize += LookupEventsManager_Initialize;
            // MinValue and MaxValue are set on the static descriptor, so the range 0 to 9 is
            // shared by every instance, and each construction writes the same two numbers again.
            NbExemplairesProperty.MinValue = 0;
            NbExemplairesProperty.MaxValue = 9;
        }

        public System.Windows.Visibility VisibiliteFormeDocument { 
            // Backed by the view-level VisibiliteProperty rather than by an entity value
            // descriptor.
            get { return GetValue<System.Windows.Visibility>(VisibiliteProperty); } 
            set { SetValue<System.Windows.Visibility>(VisibiliteProperty, value); }
        }

        /// <summary>
        /// Runs when either hooked lookup initializes; e.Params is that lookup's
        /// FormImpressionLookupFilter, and only FormType and AfficherCode are set, leaving every
        /// other filter setting as the lookup module supplied it.
        /// </summary>
        private void LookupEventsManager_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Common.Lookup.FormImpressionLookupFilter> e)
        {
            // Both the paper lookup and the mail lookup get the same form type, TypForm_Doc.
            e.Params.FormType = Common.CommonCst.TypForm.TypForm_Doc;
            e.Params.AfficherCode = true;
        }
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormMail {
            get {
                return GetValue<string>(FormMailProperty);
            }
            set {
                SetValue<string>(FormMailProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormPapier {
            get {
                return GetValue<string>(FormPapierProperty);
            }
            set {
                SetValue<string>(FormPapierProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FormModeleMailId {
            get {
                return GetValue<System.Nullable<System.Guid>>(FormModeleMailIdProperty);
            }
            set {
                SetValue<System.Nullable<System.Guid>>(FormModeleMailIdProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbExemplaires {
            get {
                // A nullable int: null is possible alongside the 0 to 9 bounds that the
                // constructor sets on NbExemplairesProperty.
                return GetValue<System.Nullable<int>>(NbExemplairesProperty);
            }
            set {
                SetValue<System.Nullable<int>>(NbExemplairesProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TiersCst.TypeFormeDocumentEnum TypeFormeDocument {
            get {
                return GetValue<TiersCst.TypeFormeDocumentEnum>(TypeFormeDocumentProperty);
            }
            set {
                SetValue<TiersCst.TypeFormeDocumentEnum>(TypeFormeDocumentProperty, value);
            }
        }
        
        [RCD("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils {
            get {
                return GetValue<System.Guid>(IdFictifOutilsProperty);
            }
            set {
                SetValue<System.Guid>(IdFictifOutilsProperty, value);
            }
        }
    }
}
