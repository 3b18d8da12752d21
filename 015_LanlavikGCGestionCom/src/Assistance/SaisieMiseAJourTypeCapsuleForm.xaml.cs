/*
 * Dialog for moving selected capsules from one capsule type to another. The constructor builds the
 * visual tree and creates a SaisieMiseAJourTypeCapsuleModule through UIModuleFactory. It then
 * hooks the capsule lookup so the lookup's filter follows the module's origin type. The update
 * button hands the work to the module's LancerMiseAJour. Only on success does it show a
 * confirmation and run the Ok command to close the dialog; otherwise the handler does nothing
 * more.
 */
#region using
using Lanlavik.Windows.Controls;
using System;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Host;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
#endregion

namespace Lanlavik.GC.GestionCom.Assistance
{
    /// <summary>
    /// Interaction logic for SaisieMiseAJourTypeCapsuleForm.xaml
    /// </summary>
    public partial class SaisieMiseAJourTypeCapsuleForm : UIFormGC
    {
        #region Properties
        /// <summary>
        ///   Gets or sets the data object at the centre of the form.
        /// </summary>
        /// <value>The <see cref="SaisieMiseAJourTypeCapsuleModule"/> object representing the form.</value>
        /// <seealso cref="Lanlavik.Windows.Host.UIFormHost.InternalModule" />
        public new SaisieMiseAJourTypeCapsuleModule Module
        {
            // Casts the host's untyped InternalModule; a module of another type assigned there
            // makes this cast throw.
            get
            {
                return (SaisieMiseAJourTypeCapsuleModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Initializes the <see cref="SaisieMiseAJourTypeCapsuleModule" /> property.
        /// </summary>
        /// <seealso cref="Lanlavik.Windows.Host.UIFormHost.InitializeModule" />
        private void InitializeModule()
        {
            this.Module = UIModuleFactory.CreateModule<SaisieMiseAJourTypeCapsuleModule>();
        }
        #endregion

        #region Constructors
        /// <summary>
        ///   Instantiates an <see cref="SaisieMiseAJourTypeCapsuleForm" /> instance.
        /// </summary>
        /// 
        public SaisieMiseAJourTypeCapsuleForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            // Registered after InitializeComponent, because Lookup_caps exists only once the XAML
            // is loaded, and after InitializeModule, because the handler reads Module.
            CapsuleLookupModule.LookupEvents[this.Lookup_caps].Initialize += this.SaisieMiseAJourTypeCapsuleForm_Initialize;
        }
        #endregion

        /// <summary>
        /// Clears any buttons from the enclosing DialogHost so the host shows none of its own. It
        /// returns quietly when the sender is not a UIFormGC or when the form's direct parent is
        /// not a DialogHost.
        /// </summary>
        private void SaisieMiseAJourTypeCapsuleForm_Loaded(object sender, RoutedEventArgs e)
        {
            UIFormGC form = sender as UIFormGC;
            if (form == null)
            {
                return;
            }

            DialogHost dialogHost = form.Parent as DialogHost;
            if (dialogHost == null)
            {
                return;
            }
            if (dialogHost.DialogHostButton != DialogHostButton.None)
            {
                dialogHost.DialogHostButton = DialogHostButton.None;
            }
        }

        public DialogResult OuvrirSaisieMiseAJourTypeCapsule()
        {
            return this.ShowDialog(DialogHostButton.None);
        }

        /// <summary>
        /// Executes the Ok command, so callers using it close the dialog with the OK result.
        /// </summary>
        public void DeclencherSortieOK()
        {
            UICommands.Ok.Execute(null, this);
        }

        /// <summary>
        /// The confirmation is shown before the Ok command, so it appears while the dialog is still
        /// open.
        /// </summary>
        private void ExtendedButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Module.LancerMiseAJour() == true)
            {
                MessageBox.Show(ApplicationResources.Instance.GetString("GestionCom.Assistance.SaisieMiseAJourCapsuleForm.TraitementOK"));
                UICommands.Ok.Execute(null, this);
            }
        }

        /// <summary>
        /// When the capsule lookup initializes, copies the current TypeCapsuleOrigine into its
        /// filter. The lookup is therefore narrowed to capsules of whatever origin type is set at
        /// that moment.
        /// </summary>
        private void SaisieMiseAJourTypeCapsuleForm_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            e.Params.TypeCapsule = this.Module.TypeCapsuleOrigine;
        }
    }
}
