using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.Common.UIEntities;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Interaction logic for SaisieRepDestinationDTI.xaml
    /// </summary>
    public partial class SaisieRepDestinationDTI : Lanlavik.GC.Common.UIFormGC
    {
        #region Constructeur
        /// <summary>
        /// Constructeur de la fenêtre permettant la sélection du répertoire de destination des DTI
        /// </summary>
        public SaisieRepDestinationDTI()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        /// Evenenent de click sur le bouton "Parcourir"
        /// </summary>
        /// <param name="sender">Ce contrôle</param>
        /// <param name="e">pramètres de l'événement</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // Opens the picker on the folder currently shown in the text box, which is the
                // previous folder or the drive root.
                dialog.SelectedPath = this.xTxtRepertoire.Text;
                dialog.ShowNewFolderButton = true;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    xTxtRepertoire.Text = dialog.SelectedPath;
                    // Adds a trailing backslash only when one is missing, so the caller can append
                    // a file name directly. For example, "D:\Export" becomes "D:\Export\", while a
                    // drive root such as "C:\" is left unchanged.
                    if (!xTxtRepertoire.Text.EndsWith(@"\", StringComparison.Ordinal))
                    {
                        xTxtRepertoire.Text += @"\";
                    }
                }
            }
        }
        #endregion

        #region Méthode
        /// <summary>
        /// Méthode publique appelé par la fenêtre affichant la liste des fichiers DTI
        /// qui permet à l'utilisateur de sélectionner son répertoire
        /// </summary>
        /// <returns>le résultat de la fenêtre</returns>
        public Lanlavik.Windows.DialogResult SelectionnerRepertoire(string repertoirePrecedent, out string repertoireSelectionne)
        {
            if (!string.IsNullOrEmpty(repertoirePrecedent))
            {
                xTxtRepertoire.Text = repertoirePrecedent;
            }
            else
            {
                // With no previous folder, or an empty one, the dialog starts from the drive root.
                xTxtRepertoire.Text = @"C:\";
            }

            // The out parameter must be assigned on every path. It stays empty unless the user
            // confirms, so a cancelled dialog never returns a folder.
            repertoireSelectionne = "";

            // On affiche la fenêtre modale
            Lanlavik.Windows.DialogResult selection = base.ShowDialog();
            //L'utilisateur a terminé la saisie du texte, on récupère la valeur saisi
            if (selection == Lanlavik.Windows.DialogResult.OK)
            {
                // The value is taken from the text box, so a path typed by hand is returned as
                // entered, without the added backslash.
                repertoireSelectionne = xTxtRepertoire.Text;
            }
            return selection;
        }
        #endregion
    }
}
