/*
 * Hosts the customer history screen. The constructor builds the XAML components, creates a
 * HistoriqueClientModule and subscribes to the load, parameter-change and closing events. On load
 * the module refreshes its company filter. When a parameter passed to the form is a Tiers.Client,
 * it is handed to the module's SaisieDepuisTicket.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Common.CommonEntities;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Prototype;
using Lanlavik.Windows.Prototype.CFGIP;


namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Interaction logic for HistoriqueClientForm.xaml
    /// </summary>
    public partial class HistoriqueClientForm : UIForm
    {
        private void InitializeModule()
        {
            this.Module = new HistoriqueClientModule();
        }

        /// <summary>
        /// Typed view of the base InternalModule. The cast throws if a module of another type is
        /// stored there.
        /// </summary>
        new public HistoriqueClientModule Module
        {
            get { return (HistoriqueClientModule)InternalModule; }
            set { InternalModule = value; }
        }

        public HistoriqueClientForm()
        {
            InitializeComponent();
            // The module is created before the Loaded subscription, so Module is set by the time
            // the load handler uses it.
            InitializeModule();
            this.Loaded += new RoutedEventHandler(HistoriqueClientForm_Loaded);
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(HistoriqueClientForm_PrepareParamChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(HistoriqueClientForm_Closing);
        }

        void HistoriqueClientForm_Loaded(object sender, RoutedEventArgs e)
        {

            // Recuperation filtre societe
            Module.ChangementFiltreSociete();

        }

        void HistoriqueClientForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored.
            if (e.Param is Tiers.Client)
            {
                Tiers.Client cli = e.Param as Tiers.Client;
                Module.SaisieDepuisTicket(cli);
            }
        }

        void HistoriqueClientForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
