// Missing from the first commit, written from its proxy (SaisieDRMDeclotureFormProxy, which opens it modal with the tax warehouse in a
// GuidContainer) and its module: the DRM reopening window; its save button reopens the month through the module.
using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Interaction logic for SaisieDRMDeclotureForm.xaml
    /// </summary>
    public partial class SaisieDRMDeclotureForm : UIFormGC
    {
        void InitializeModule()
        {
            Module = new SaisieDRMDeclotureModule();
            PrepareParamChanged += SaisieDRMDeclotureForm_PrepareParamChanged;
        }

        public SaisieDRMDeclotureModule Module
        {
            get { return (SaisieDRMDeclotureModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        public SaisieDRMDeclotureForm()
        {
            this.InitializeComponent();

            InitializeModule();
            Loaded += SaisieDRMDeclotureForm_Loaded;
        }

        /// <summary>
        /// L'entrepôt fiscal dont on rouvre le dernier mois déclaré.
        /// </summary>
        private void SaisieDRMDeclotureForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            GuidContainer entrFisc = e.Param as GuidContainer;
            if (entrFisc != null)
            {
                Module.Initialiser(entrFisc.GuidId);
            }
        }

        /// <summary>
        /// La fenêtre s'ouvre avec le bouton d'enregistrement (la déclôture) et l'annulation.
        /// </summary>
        private void SaisieDRMDeclotureForm_Loaded(object sender, RoutedEventArgs e)
        {
            DialogHost dialogHost = Parent as DialogHost;
            if (dialogHost != null && dialogHost.DialogHostButton != DialogHostButton.SaveCancel)
            {
                dialogHost.DialogHostButton = DialogHostButton.SaveCancel;
            }
        }
    }
}
