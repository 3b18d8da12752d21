#region using
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
#endregion

namespace Lanlavik.GC.GestionCom.Assistance
{
    /// <summary>
    /// Interaction logic for ActualisationRessourceReferenceForm.xaml
    /// </summary>
    public partial class ActualisationRessourceReferenceForm : UIForm
    {
        #region Methodes
        /// <summary>
        /// Initialise <see cref="ActualisationRessourceReferenceForm.ActualisationRessourceReferenceModule"/>.
        /// </summary>
        /// <seealso cref="Lanlavik.Progiciel.Windows.UIForm.InitializeModule" />
        private void InitializeModule()
        {
            // The module is built read-only and without edit notifications, since this form only
            // starts a server action and edits no data.
            this.Module = new ActualisationRessourceReferenceModule(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly);
        }
        #endregion

        #region Propriétés
        /// <summary>
        ///   Gets or sets the data object at the centre of the form.
        /// </summary>
        /// <value>The <see cref="ActualisationRessourceReferenceModule"/> object representing the form.</value>
        /// <seealso cref="Lanlavik.Windows.Host.UIFormHost.InternalModule" />
        public new ActualisationRessourceReferenceModule Module
        {
            get
            {
                return (ActualisationRessourceReferenceModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        ///   Instantiates an <see cref="ActualisationRessourceReferenceForm" /> instance.
        /// </summary>
        /// 
        public ActualisationRessourceReferenceForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
        }
        #endregion

        public DialogResult OuvrirActualisationRessourceReference()
        {
            // Opened with no host buttons, so the form's own button and commands decide the dialog
            // result.
            return this.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.None);
        }

        /// <summary>
        /// Executes the Ok command, so callers using it close the dialog with the OK result.
        /// </summary>
        public void DeclencherSortieOK()
        {
            UICommands.Ok.Execute(null, this);
        }

        /// <summary>
        /// The dialog closes with OK only when the refresh succeeds; a failing refresh throws from
        /// the module first.
        /// </summary>
        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Module.LancerActualisation() == true)
            {
                UICommands.Ok.Execute(null, this);
            }
        }
    }
}
