using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System;
using System.Windows.Input;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Couche IHM : Interface de l'IHM de la tracabilité SSCC.
    /// </summary>
    public partial class TracabiliteSSCCForm : UIForm
    {
        /// <summary>
        /// Module
        /// </summary>
        public new TracabiliteSSCCModule Module
        {
            get { return (TracabiliteSSCCModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public TracabiliteSSCCForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
        }

        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // The module is created right after the components so the Module property cast always
            // finds a TracabiliteSSCCModule.
            Module = new TracabiliteSSCCModule();
        }

        /// <summary>
        /// Gestion de l'évènement OnKeyDown
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'évènement.</param>
        /// <param name="e">Evènement clavier</param>
        private void _xTextBoxNrSSCC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The typed text is passed as the parameter, so the search uses what is in the box
                // even if the binding to NrSSCC has not pushed it yet.
                Module.RechercherSSCCCommand.Execute(this.xTextBoxNrSSCC.Text);
                // Marking the key handled keeps Return from reaching parent handlers such as a
                // default button.
                e.Handled = true;
            }
        }
    }
}
