/*
 * Dialog form for creating a stock parameter through an assistant module. The constructor builds
 * the XAML component, creates the module, and then hooks dialog-button and parameter events.
 * ShowModal passes a ParamStock to ShowDialog. When the form receives that parameter, the module
 * starts its entry from it, and OK or Yes finishes the module while any other action cancels it.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.UIContracts;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.InteropServices;
using Lanlavik.GC.GestionCom.Stock.SaisieAssistantParamStock;
using Lanlavik.Windows.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Formulaire de saisie (création) d'un ParamStockView.
    /// </summary>
    public partial class SaisieAssistantParamStockForm : UIFormGC
    {
        private void InitializeModule()
        {
            // Création du Module
            Module = new SaisieAssistantParamStockModule();
        }

        /// <summary>
        /// L'UIModuleParamStockView.
        /// </summary>
        public new SaisieAssistantParamStockModule Module
        {
            get
            {
                return (SaisieAssistantParamStockModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisieAssistantParamStockForm()
            : base()
        {
            // Appel nécessaire pour le concepteur.
            this.InitializeComponent();
            // The module has to exist before the handlers are attached, because both handlers call
            // Module.
            InitializeModule();
            this.DialogButtonClick += new DialogHostButtonClickEventHandler(SaisieAssistantParamStockForm_DialogButtonClick);
            this.ParamChanged += new System.EventHandler<ParamChangeEventArgs>(SaisieAssistantParamStockForm_ParamChanged);
        }






        /// <summary>
        /// Réagit lorsqu'on demande la fermeture de cette fenêtre.
        /// </summary>
        void SaisieAssistantParamStockForm_DialogButtonClick(object sender, Lanlavik.Windows.Host.DialogHostButtonClickEventArgs e)
        {
            // Only OK and Yes commit. Every other action goes to Annuler and returns Cancel.
            switch (e.Action)
            {
                case DialogHostFlags.OK:
                case DialogHostFlags.Yes:
                    this.Module.Terminer();
                    e.DialogResult = Lanlavik.Windows.DialogResult.OK;
                    break;
                default:
                    this.Module.Annuler();
                    e.DialogResult = Lanlavik.Windows.DialogResult.Cancel;
                    break;
            }
        }

        void SaisieAssistantParamStockForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored, leaving the module without a starting
            // ParamStock.
            if (e.Param is ParamStock)
            {

                this.Module.SaisieDepuisParamStock((ParamStock)e.Param);
            }
        }




        private void RadioButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

            
            // PreviewMouseDown fires before the radio button handles the click, so editing on the
            // current item begins before the bound value changes.
            this.Module.CurrentItem.BeginEdit();
        }

        /// <summary>
        /// Affichage de la fenetre d'aide
        /// </summary>
        /// <param name="paramStock">Paramètre stock</param>
        /// <returns>Résultats de la fenêtre de saisie</returns>
        public Lanlavik.Windows.DialogResult ShowModal(ParamStock paramStock)
        {
            // The dialog result is returned unchanged, so callers check for OK to know whether
            // Terminer ran.
            return ShowDialog(paramStock);
        }
    }
}
