using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Logique d'interaction pour SaisieEmailsContactForm.xaml
    /// </summary>
    public partial class SaisieEmailsContactForm : UIFormGC
    {
        /// <summary>
        /// Obtient le module de saisie des emails du contact
        /// </summary>
        public new SaisieEmailsContactModule Module
        {
            get
            {
                // The cast fails if InternalModule was set to another module type; the setter
                // below is only given a SaisieEmailsContactModule here.
                return (SaisieEmailsContactModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        /// <summary>
        /// Must run after InitializeComponent and before PrepareParamChanged is subscribed, since
        /// the handler calls Module.ChargementDonnees.
        /// </summary>
        private void InitializeModule()
        {
            // Crée l'instance du module de saisie des emails
            this.Module = new SaisieEmailsContactModule();
        }

        /// <summary>
        /// Constructeur. 
        /// Initialise les composants graphiques et le module
        /// </summary>
        public SaisieEmailsContactForm()
        {
            // Initialise les composants graphiques
            this.InitializeComponent();

            // Initialise le module d'entité UIListModule
            this.InitializeModule();

            // Met à jour les données du module grâce au ParamChangeEventArgs
            // transmis par le module principal (fenêtre Intranet) à sa
            // création
            PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(SaisieEmailsContactForm_PrepareParamChanged);
           
        }

        /// <summary>
        /// Préparer la gestion du ParamChanged
        /// Gestion du paramètre contenant la liste des emails à saisir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieEmailsContactForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // récupérer la liste des emails à traiter
            List<EmailUI> emails = (List<EmailUI>)e.Param;

            // A null parameter is ignored, so the module keeps whatever list it loaded before; a
            // parameter of another type fails the cast above with an exception.
            if (emails != null)
            {
                // Loading goes through the module so the list is stored before the manager's load
                // runs; the grid then shows the same EmailUI objects the caller passed.
                Module.ChargementDonnees(emails);
            }
        }
    }
}
