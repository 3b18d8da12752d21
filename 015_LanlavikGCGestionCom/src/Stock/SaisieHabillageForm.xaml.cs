using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Saisie d'un habillage 
    /// </summary>
    public partial class SaisieHabillageForm : UIFormGC
    {
        /// <summary>
        /// Le module UI de saisie d'un habillage.
        /// </summary>
        public new SaisieHabillageModule Module
        {
            get { return (SaisieHabillageModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Indique que la form n'est pas défilable par défaut.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Initialise le module.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisieHabillageModule();
        }

        /// <summary>
        /// Créée une nouvelle instance de SaisieHabillageForm.
        /// </summary>
        public SaisieHabillageForm()
        {
            InitializeComponent();
            InitializeModule();
            // InitializeModule must run first, because the navigation list binds to the module's
            // manager.
            xListeNavigation.DataContext = Module.Manager.ListeNavigation;
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieHabillageForm_ParamChanged);
        }

        /// <summary>
        /// Evènement provoquée loesque l'on passe des paramètres à la form.
        /// </summary>
        /// <param name="sender">l'expéditeur</param>
        /// <param name="e">les paramètres éventuels reçus </param>
        void SaisieHabillageForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // A bare Guid starts a new entry from a bottling run; any other parameter type is
            // ignored.
            if (e.Param is Guid)
            {
                Module.SaisieDepuisMiseBt((Guid)e.Param);
            }
            else if (e.Param is ParamHabillageUI)
            {
                ParamHabillageUI param = (ParamHabillageUI)e.Param;
                if (param.EstEnConsultation)
                {
                    // Viewing mode loads the existing operation by its id instead of starting a
                    // new entry.
                    Module.ChargerUnHabillage(param.HabillageId);
                }
                else
                {
                    // Any parameter not in viewing mode is assumed to come from a manufacturing
                    // order; another ParamHabillageUI subtype here throws InvalidCastException.
                    ParamHabillageOrdreFabricationUI paramOrdre = (ParamHabillageOrdreFabricationUI)param;
                    Module.SaisieDepuisOrdreFabrication(paramOrdre);
                }
            }
        }

        /// <summary>
        /// Méthode exécutée lors du clic sur le bouton "terminer".
        /// </summary>
        /// <param name="sender">expéditeur</param>
        /// <param name="e">les paramètres.</param>
        private void Button_Click_Terminer(object sender, RoutedEventArgs e)
        {
            // DialogResult is set only when the save succeeds, so a failed save leaves the form
            // open for correction.
            if (this.Module.EnregistrerDepuisMiseBt()) this.DialogResult = DialogResult.OK;
        }

        private void UIForm_Loaded(object sender, RoutedEventArgs e)
        {
            // The fixed 800 x 500 size applies only when the form is shown as a dialog; otherwise
            // the host keeps its own layout.
            if (UIManager.Instance.IsDialogShowing(this))
            {
                this.Height = 500;
                this.Width = 800;
            }
        }
    }
}
