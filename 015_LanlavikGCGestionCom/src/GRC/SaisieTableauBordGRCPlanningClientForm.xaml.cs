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
    /// Logique d'interaction pour SaisieTableauBordGRCPlanningClientForm.xaml
    /// </summary>
    public partial class SaisieTableauBordGRCPlanningClientForm : Lanlavik.GC.Common.UIFormGC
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

        public SaisieTableauBordGRCPlanningClientForm()
        {
            InitializeComponent();
            // The module is created after InitializeComponent and before Initialiser, since the
            // Module property only casts InternalModule and is null until this runs.
            InitializeModule();
            // Client selects the partner type; the supplier form shares the same module and passes
            // Fournisseur.
            this.Module.Initialiser(TypeTiersEnum.Client);
        }

        /// <summary>
        /// Permet de savoir si l'on ferme directement l'écran ou si l'on rentre dans une logique d'annulation.
        /// </summary>
        /// <param name="e">Annulation ?</param>
        public override void OnClosing(CancelEventArgs e)
        {
            // The filter is saved before the base closing logic runs, and SauvegarderFiltre
            // receives the event so it can set Cancel to keep the screen open.
            this.Module.SauvegarderFiltre(e);

            // When the save step has cancelled the close, the base closing logic is skipped and
            // the screen stays open.
            if (!e.Cancel)
            {
                base.OnClosing(e);
            }
        }
    }
}
