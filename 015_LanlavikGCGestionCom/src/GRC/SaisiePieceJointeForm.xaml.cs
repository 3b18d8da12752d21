namespace Lanlavik.GC.GestionCom.GRC
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Host;

    /// <summary>
    /// Fenêtre de saisie des pièces jointes
    /// </summary>
    public partial class SaisiePieceJointeForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisiePieceJointeForm"/>.
        /// </summary>
        public SaisiePieceJointeForm()
        {
            // Components are created before the module so the bindings find the controls when the
            // module is set.
            this.InitializeComponent();
            this.InitializeModule();
        }

        #endregion // Constructeur

        #region Module

        /// <summary>
        /// Retourne le module de la fenêtre en appliquant une conversion.
        /// </summary>
        public new SaisiePieceJointeModule Module
        {
            get { return (SaisiePieceJointeModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Initialisation du module.
        /// </summary>
        private void InitializeModule()
        {
            this.Module = new SaisiePieceJointeModule();
        }

        #endregion // Module

        #region Interop

        /// <summary>
        /// Afficher la saisie d'une pièce jointe avec du passage de paramètres (L'id de la pièce jointe sélectionnée).
        /// </summary>
        /// <param name="listePieceJointeId">La liste des pièces jointes.</param>
        /// <param name="listPieceJointeSortante">La liste des pièces jointes sortante.</param>
        /// <returns>Dialog result</returns>
        public Windows.DialogResult ShowDialogAvecPassageDeParametre(List<Guid> listePieceJointeId, out List<Guid> listPieceJointeSortante)
        {
            // The grid must be filled before the dialog opens, because the dialog shows and edits
            // this list.
            this.Module.Initialiser(listePieceJointeId);

            Windows.DialogResult dialogResult = this.ShowDialog(DialogHostButton.Ok | DialogHostButton.Cancel);

            // The list is read back whatever the user pressed, so the caller gets the edited ids
            // even on Cancel and must check the dialog result itself.
            listPieceJointeSortante = this.Module.DonnerListePieceJointeId();

            return dialogResult;
        }

        #endregion

        #region Private Méthodes

        /// <summary>
        /// Evènement double-clic sur une ligne de la grille de pièces jointes
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Evènement.</param>
        private void XGridPieceJointe_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click on an empty area or the header leaves no current row, so nothing is
            // opened.
            if (this.Module.CurrentItems.CurrentItem != null)
            {
                this.Module.OuvrirVisualisationPieceJointe(this.Module.CurrentItems.CurrentItem.Id);
            }
        }

        #endregion
    }
}
