using System;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Expeditions;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Interaction logic for SaisiePalettisationAutoForm.xaml
	/// </summary>
    public partial class SaisiePalettisationAutoForm
    {
        /// <summary>
        /// Instancie le Module de la fenêtre SaisiePalettisationAutoForm.
        /// </summary>
        private void InitializeModule()
        {
            // Must run after InitializeComponent and before the PrepareParamChanged handler, which
            // uses Module.
            this.Module = new SaisiePalettisationAutoModule();
        }

        /// <summary>
        /// Obtient ou définit le Module de la fenêtre SaisiePalettisationAutoForm.
        /// </summary>
        public SaisiePalettisationAutoModule Module
        {
            get { return (SaisiePalettisationAutoModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Crée une nouvelle instance de <see cref="SaisiePalettisationAutoForm"/>.
        /// </summary>
        public SaisiePalettisationAutoForm()
        {
            InitializeComponent();

            this.InitializeModule();

            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisiePalettisationAutoForm_PrepareParamChanged);
        }
        
        /// <summary>
        /// Evénement déclenché avant l'ouverture de la fenêtre.
        /// </summary>
        void SaisiePalettisationAutoForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Any other parameter type is ignored, and the module is not initialised from a
            // shipment entry.
            if (e.Param is ParamModalePaletAuto)
            {
                ParamModalePaletAuto param = (ParamModalePaletAuto)e.Param;
                Module.AppelDepuisSaisieExpedition(param);
                
            }
        }

        /// <summary>
        /// Evénement déclenché lors du click sur le bouton OK
        /// </summary>
        private void _xEBOK_Click(object sender, RoutedEventArgs e)
        {
            // Each button sets the return mode before closing, so the caller can read the user's
            // choice from ParamModalePaletAutoRetour.
            Module.ParamModalePaletAutoRetour.ModePalettisationEnum = ExpeditionCst.ModePalettisationEnum.Auto;
            UICommands.Ok.Execute(null, this);
        }

        /// <summary>
        /// Evénement déclenché lors du click sur le bouton Annuler et fermeture de la fenêtre
        /// </summary>
        private void _xEBAnnuler_Click(object sender, RoutedEventArgs e)
        {
            // Cancel returns the mode Aucune and closes through the Cancel command.
            Module.ParamModalePaletAutoRetour.ModePalettisationEnum = ExpeditionCst.ModePalettisationEnum.Aucune;
            UICommands.Cancel.Execute(null, this);
        }

        /// <summary>
        /// Evénement déclenché lors du click sur le bouton Palettisation manuelle
        /// </summary>
        private void _xEBPalManuelle_Click(object sender, RoutedEventArgs e)
        {
            // Manual palletisation still closes through the Ok command; only the returned mode
            // tells it apart from automatic.
            Module.ParamModalePaletAutoRetour.ModePalettisationEnum = ExpeditionCst.ModePalettisationEnum.ManuelleEditionComplete;
            UICommands.Ok.Execute(null, this); 
        }
    }
}
