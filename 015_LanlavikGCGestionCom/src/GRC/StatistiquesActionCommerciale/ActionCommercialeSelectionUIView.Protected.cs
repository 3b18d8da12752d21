using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale {

    public partial class ActionCommercialeSelectionUIView {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView> ActionCommercialeSelectionUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView>();

        /// <summary>
        /// Business property description for the 'EstAfficheActionsCommercialesTerminees' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView, System.Nullable<bool>> EstAfficheActionsCommercialesTermineesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView, System.Nullable<bool>>("EstAfficheActionsCommercialesTerminees");

        /// <summary>
        /// Business property description for the 'ActionCommDispos' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView, ActionCommercialeListe, ActionCommercialeListeView> ActionCommDisposProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView, ActionCommercialeListe, ActionCommercialeListeView>("ActionCommDispos");

    }

}
