using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale;
using Lanlavik.GC.Menus;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    /// <summary>
    /// Logique d'interaction pour StatistiquesActionCommercialeOngletDocumentUIControl.xaml
    /// </summary>
    public partial class StatistiquesActionCommercialeOngletDocumentUIControl
    {
        #region Ctor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="StatistiquesActionCommercialeOngletDocumentUIControl"/>.
        /// </summary>
        public StatistiquesActionCommercialeOngletDocumentUIControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event

        /// <summary>
        /// Pevene l'évènement de double clic sur la ligne
        /// </summary>
        /// <param name="sender">la grille</param>
        /// <param name="e">parametres</param>
        private void ModifierDocument_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The grid is passed along, but the selected document is read from the bound documents
            // view.
            ModifierDocumentCommand_Execute(sender);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Commande ModifierDocument
        /// </summary>
        private DelegateCommand _modifierDocumentCommand;

        /// <summary>
        /// Propriété pour la gestion de la modification de document depuis le clic de la grille
        /// </summary>
        public DelegateCommand ModifierDocumentCommand
        {
            get
            {
                if (_modifierDocumentCommand == null)
                {
                    _modifierDocumentCommand = new DelegateCommand("ModifierDocumentCommand", typeof(StatistiquesActionCommercialeOngletDocumentUIControl), ModifierDocumentCommand_Execute);
                }
                return _modifierDocumentCommand;
            }
        }

        /// <summary>
        /// Pevene l'évènement de clic sur le bouton de modification du document selectionné
        /// </summary>
        /// <param name="parameter">parametres</param>
        private void ModifierDocumentCommand_Execute(object parameter)
        {
            // Three conditions must all hold before the entry screen opens: exactly one selected
            // row, a central site, and a document that is neither accounted nor a receipt.
            bool canSaisirClient = true;
            // Si on a séléctionné un seul élément.
            if (Documents.StatistiquesDocuments.SelectedItems.Count != 1)
            {
                // Si on n'a pas selectionné un seul élément on affiche un message
                canSaisirClient = false;
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.GRC.PlusieursDocuments"));
            }

            // Stays null when the selection count is wrong; every later use is guarded by the
            // flag, so the null is never dereferenced.
            ActionCommercialeStatistiquesDocumentView documentToUpd = canSaisirClient ? Documents.StatistiquesDocuments.SelectedItems[0] : null;

            // Si le document n'est pas modifiable
            if (canSaisirClient && !EstDocumentModifiable(documentToUpd.Document))
            {
                // The refusal message has already been shown inside the check, so no further
                // warning is needed here.
                canSaisirClient = false;
            }

            // Si on a sélectionné un document on peut ouvrir la saisie.
            if (canSaisirClient)
            {
                // The interop object only lives for the call that opens the document entry screen.
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    // The document is reopened by its type's data value, its number and the code
                    // of its company, so the same number under another company opens the right
                    // record.
                    menuInterop.OuvrirSaisieDocument(EnumHelper.GetDataValue(documentToUpd.Document.TypeDocument), documentToUpd.Document.NrDocument, documentToUpd.SocieteCode);
                }
            }
        }

        /// <summary>
        /// Recupère le contexte des fenêtres appelantes
        /// </summary>
        public ActionCommercialeStatistiquesDocumentsUIView Documents
        {
            // Null until the caller assigns it; the handler above reads it without a null check.
            get { return (ActionCommercialeStatistiquesDocumentsUIView)GetValue(DocumentsProperty); }
            set { SetValue(DocumentsProperty, value); }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Propriété de dépendance per referencing DocumentsProperty
        /// </summary>
        public static readonly DependencyProperty DocumentsProperty = DependencyProperty.Register(
            "Documents", typeof(ActionCommercialeStatistiquesDocumentsUIView), typeof(StatistiquesActionCommercialeOngletDocumentUIControl), new UIPropertyMetadata(null));

        #endregion

        #region Grille methods

        #region Public methods

        /// <summary>
        /// Récupère la valeur pour l'activation du bouton Excel
        /// </summary>
        /// <returns>Valeur pour l'activation du bouton Excel</returns>
        public bool ExporterContenuGrilleDansExcelCanExecute => OfficeHelper.PasteInExcelCanExecute(this, xDataGridDocuments, xDataGridDocuments.ItemsSource);

        /// <summary>
        /// Exporte le contenu de la grille dans Excel
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            // Récupération de la liste des cases cochées
            IEnumerable listCheckedLines = xDataGridDocuments.SelectedItems;

            // Exports the selected rows only, while the enabling test looks at the whole item
            // source.
            OfficeHelper.PasteInExcelExecute(this, xDataGridDocuments, listCheckedLines);
        }

        #region Events

        /// <summary>
        /// Copie les lignes sélectionnées de la grille dans le presse papier.
        /// </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            // Copie les lignes sélectionnées.
            ClipboardCopyHelper.CopyAll(xDataGridDocuments);
        }

        /// <summary>
        /// Imprime la grille configurée
        /// </summary>
        public void ImprimerGrille()
        {
            // Disposed after printing, so each print builds its own helper.
            using (ImpressionExtendedDataGrid impressionGrid = new ImpressionExtendedDataGrid())
            {
                string titre = ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreImpressionOngletDocument");
                impressionGrid.PrintGrid(xDataGridDocuments, titre, true, false);
            }
        }

        #endregion

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Teste si le document est modifiable
        /// </summary>
        /// <param name="document">le document à tester</param>
        /// <returns>true si le document est modifiable</returns>
        public static bool EstDocumentModifiable(DocumentBase document)
        {
            // On ne peut modifier un document que sur un site central et s'il n'est pas comptabilisé
            // car on effectuerait des modifications non couvertes par la comptabilité

            if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral || document.DocumentInformation.EstComptabilise)
            {
                // Shows the warning and refuses the edit when the application is not on a central
                // site or the document is already accounted, as editing it would change figures
                // the accounts already cover. The same message is used for both cases.
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.GRC.DocumentComptabilise", document.TypeDocument, document.NrDocument));
                return false;
            }

            // Si le document est un ticket il n'est pas modifiable
            if (document.TypeDocument == DocumentCst.TypeDocumentEnum.Ticket)
            {
                // Receipts are refused even on a central site and when not accounted, because the
                // accounting check above runs first.
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.GRC.TicketNonModifiable", document.TypeDocument, document.NrDocument));
                return false;
            }

            // Reached only when every check passed; each refusal has already warned the user, so
            // callers only need the boolean.
            return true;
        }

        #endregion

    }
}
