/*
 * Creates its business module when the form is built and, once the form is loaded, moves keyboard
 * focus to the justification lookup inside the sale display control. The module is kept in the
 * inherited InternalModule and exposed through a typed cast.
 */
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRegistreCaveVenteForm : UIFormGC
    {
        public SaisieRegistreCaveVenteModule Module
        {
            // The cast needs InitializeModule to have stored a SaisieRegistreCaveVenteModule
            // first; any other module type would make it throw.
            get { return (SaisieRegistreCaveVenteModule)InternalModule; }
        }

        public SaisieRegistreCaveVenteForm()
        {
            InitializeComponent();

            //Instanciation du module métier
            InitializeModule();

            Loaded += SaisieRegistreCaveVenteForm_Loaded;
        }

        private void SaisieRegistreCaveVenteForm_Loaded(object sender, RoutedEventArgs e)
        {
            DonnerFocusSurLookupJustification();
        }

        public void DonnerFocusSurLookupJustification()
        {
            // The lookup is found by name within the display control's namescope, so renaming it
            // in the XAML breaks this lookup.
            UIFocusManager.SetFocus((IInputElement)xDisplayDataControl_Vente.FindName("LookupJustification"));
        }

        #region "Methodes d'initialisation"

        /// <summary>
        /// Initialisation du module de la vue
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<SaisieRegistreCaveVenteModule>();
        }

        #endregion
    }
}
