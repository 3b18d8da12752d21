#region Usings

using System;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
#endregion

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    /// <summary>
    /// View class around the 'ActionCommercialeSelectionUI' entity class.
    /// </summary>
    public partial class ActionCommercialeSelectionUIView : EntityViewBase<ActionCommercialeSelectionUI>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ActionCommercialeSelectionUIView()
        {
            ActionCommDisposProperty.PreviewFilter += ActionCommDisposProperty_PreviewFilter;
            EstAfficheActionsCommercialesTermineesProperty.Changed += EstAfficheActionsCommercialesTermineesProperty_Changed;
        }

        private void ActionCommDisposProperty_PreviewFilter(object sender, PreviewFilterEventArgs<ActionCommercialeListeView> e)
        {
            if (e.EntityView.ParentView != this)
                return;
            if (!EstAfficheActionsCommercialesTerminees.Value)
            {
                e.Accept = e.EntityView.Visibilite.Value;
            }
            else
            {
                e.Accept = true;
            }
        }

        private void EstAfficheActionsCommercialesTermineesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ActionCommercialeSelectionUI, ActionCommercialeSelectionUIView, Nullable<bool>> e)
        {
            e.EntityView.ActionCommDispos.Refresh();
        }
        /// <summary>
        /// Get or set the 'EstAfficheActionsCommercialesTerminees' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstAfficheActionsCommercialesTerminees
        {
            get
            {
                return this.GetValue(EstAfficheActionsCommercialesTermineesProperty);
            }
            set
            {
                this.SetValue(EstAfficheActionsCommercialesTermineesProperty, value);
            }
        }

        /// <summary>
        /// Get or set the 'ActionCommDispos' business property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<ActionCommercialeListeView> ActionCommDispos
        {
            get
            {
                return this.GetValue(ActionCommDisposProperty);
            }
        }

    }

}
