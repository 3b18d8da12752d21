using System;
using System.Collections.Generic;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Data;
using Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCiel;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe déclarant une interaction logique pour SaisieDRMLibCielForm.xaml.
    /// </summary>
    public partial class SaisieDRMLibCielForm : GC.Common.UIFormGC
    {
        #region Constructeurs

        /// <summary>
        /// Contstructeur par défaut.
        /// </summary>
        public SaisieDRMLibCielForm()
        {
            // The module must exist before the OK handler can reach it, so it is created right
            // after the XAML loads.
            this.InitializeComponent();
            InitializeModule();
            // Saving is tied to the dialog's OK button rather than to a separate save command.
            this.DialogButtonClick += new DialogHostButtonClickEventHandler(SaisieDRMLibCielForm_DialogButtonClick);
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Module associé au formulaire.
        /// </summary>
        public SaisieDRMLibCielModule Module
        {
            get
            {
                return (SaisieDRMLibCielModule)this.InternalModule;
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Méthode d'initialisation du module.
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<SaisieDRMLibCielModule>();
        }

        /// <summary>
        /// Méthode appelée lors du clic sur le bouton OK.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private void SaisieDRMLibCielForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            if (e.Action == DialogHostFlags.Ok)
            {
                // Saving triggers the module's save handler, which fills the list returned by
                // ShowModal.
                Module.Manager.SaveExecutedDefault(Module);
            }
        }

        /// <summary>
        /// Méthode surchargée d'affichage en mode modal.
        /// </summary>
        /// <returns>Liste faisant la correspondance entre les libellés cielSurPortail et package</returns>
        public List<DRMLibCielDouanes> ShowModal()
        {
            // Buttons are added on every call, so calling ShowModal twice on one form would add
            // them twice.
            this.SpecificButtonDescriptions.Add(new DialogButtonDescription() { Button = DialogHostFlags.Cancel });
            // Only OK sets a true dialog result; its caption is the "close" text from resources.
            this.SpecificButtonDescriptions.Add(new DialogButtonDescription() { Button = DialogHostFlags.Ok, Content = ApplicationResources.Instance.GetString("ComptaMat.Declarations.SaisieDRMLibCielForm.Cloturer"), WindowDialogResult = true });
            
            if (this.ShowDialog(DialogHostButton.Ok) == DialogResult.Ok)
            {
                // Holds the rows added during this session, filled when saving succeeded.
                return Module.ListeARenvoyer;
            }

            // Cancel or closing gives an empty list, never null.
            return new List<DRMLibCielDouanes>();
        }

        #endregion

        public override bool IsScrollableDefault
        {
            get
            {
                // The form is not wrapped in a scroll host; the grid handles its own scrolling
                // within the fixed height.
                return false;
            }
        }
    }
}
