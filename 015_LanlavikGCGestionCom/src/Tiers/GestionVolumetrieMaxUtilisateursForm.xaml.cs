/*
 * Dialog that hosts the module for managing the number of users. The constructor builds the UI and
 * then creates the module, which is stored in InternalModule through the Module property.
 * OuvrirModalePourGestionVolumetrieUtilisateurs gives the module the maximum user count, adds an
 * Ok button and a "later" Cancel button, and shows the dialog modally.
 */
using Lanlavik.ApplicationBlocks.UpdateNotification;
using Lanlavik.Data.UpdateNotification;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Interaction logic for GestionVolumetrieMaxUtilisateursForm.xaml
	/// </summary>
	public partial class GestionVolumetrieMaxUtilisateursForm : UIForm
	{
        private void InitializeModule()
        {
            this.Module = new GestionVolumetrieMaxUtilisateursModule();
        }

        /// <summary>
        /// Module
        /// </summary>
        public new GestionVolumetrieMaxUtilisateursModule Module
        {
            get
            {
                // The getter casts InternalModule, so assigning a module of another type there
                // would make reading Module throw.
                return (GestionVolumetrieMaxUtilisateursModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        public GestionVolumetrieMaxUtilisateursForm()
		{
			this.InitializeComponent();
            this.InitializeModule();
		}

        /// <summary>
        /// Ouvre la modal du gestionnaire de volumétrie
        /// </summary>
        public void OuvrirModalePourGestionVolumetrieUtilisateurs(int nombreMaximumUtilisateurs)
        {
            // Set before the dialog is shown, so the volume label formats the right maximum when
            // it is first displayed.
            this.Module.NombreMaximumUtilisateurs = nombreMaximumUtilisateurs;

            this.SpecificButtonDescriptions.Add(new Lanlavik.Windows.Host.DialogButtonDescription { Button = Lanlavik.Windows.Host.DialogHostFlags.Ok });
            // The Cancel button carries a resource-based label and closes the dialog with a false
            // result.
            this.SpecificButtonDescriptions.Add(new Lanlavik.Windows.Host.DialogButtonDescription { Button = Lanlavik.Windows.Host.DialogHostFlags.Cancel, Content = ApplicationResources.Instance.GetString("GestionCom.Tiers.GestionVolumetrieMaxUtilisateursForm.PlusTard"), WindowDialogResult = false });

            this.ShowDialog(Windows.Host.DialogHostButton.Left);
        }
	}
}
