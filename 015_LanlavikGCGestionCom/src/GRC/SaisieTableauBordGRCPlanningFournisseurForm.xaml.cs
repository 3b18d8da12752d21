namespace Lanlavik.GC.GestionCom.GRC
{
    using System;
    using System.Windows;
    using Lanlavik.Windows.Data.Internal;
    using System.ComponentModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.GC.GestionCom.Client;
    using WpfToolkit.Controls;
    using Lanlavik.Windows.Presentation;
    using Tiers;
    using IP = Lanlavik.IP;

    /// <summary>
    /// Logique d'interaction pour SaisieTableauBordGRCPlanningFournisseurForm.xaml
    /// </summary>
    public partial class SaisieTableauBordGRCPlanningFournisseurForm : Lanlavik.GC.Common.UIFormGC
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SaisieTableauBordPlanningModule>();
        }

        /// <summary>
        /// Retourne la classe Metier associée.
        /// </summary>
        public SaisieTableauBordPlanningModule Module
        {
            get
            {
                return (SaisieTableauBordPlanningModule)InternalModule;
            }
        }

        public SaisieTableauBordGRCPlanningFournisseurForm()
        {
            InitializeComponent();
            // The module must exist before Initialiser, because Module only casts InternalModule.
            InitializeModule();

            // Fournisseur selects the partner type; the client form passes Client to the same
            // module.
            this.Module.Initialiser(TypeTiersEnum.Fournisseur);
        }

        /// <summary>
        /// Permet de savoir si l'on ferme directement l'écran ou si l'on rentre dans une logique d'annulation.
        /// </summary>
        /// <param name="e">Annulation ?</param>
        public override void OnClosing(CancelEventArgs e)
        {
            // Saving the filter comes first so that it can cancel the close through e before the
            // base class handles it.
            Module.SauvegarderFiltre(e);

            // A cancelled close skips the base logic and leaves the screen open.
            if (!e.Cancel)
            {
                base.OnClosing(e);
            }
        }
    }
}
