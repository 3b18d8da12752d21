using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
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
    /// Logique d'interaction pour StatistiquesActionCommercialeOngletArticleUIControl.xaml
    /// </summary>
    public partial class StatistiquesActionCommercialeOngletArticleUIControl
    {
        #region Ctor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="StatistiquesActionCommercialeOngletArticleUIControl"/>.
        /// </summary>
        public StatistiquesActionCommercialeOngletArticleUIControl()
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
        private void ModifierArticle_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Passes the grid as the parameter, but the command reads the selection from the bound
            // view, not from the sender, so a click anywhere in the grid uses whatever rows are
            // currently selected there.
            ModifierArticleCommand_Execute(sender);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Commande ModifierArticle
        /// </summary>
        private DelegateCommand _modifierArticleCommand;

        /// <summary>
        /// Propriété pour la gestion de la modification de fiche article depuis le clic de la grille
        /// </summary>
        public DelegateCommand ModifierArticleCommand
        {
            get
            {
                if (_modifierArticleCommand == null)
                {
                    // Created lazily on first access and then reused, so every binding to this
                    // property shares one command instance.
                    _modifierArticleCommand = new DelegateCommand("ModifierArticleCommand", typeof(StatistiquesActionCommercialeOngletArticleUIControl), ModifierArticleCommand_Execute);
                }
                return _modifierArticleCommand;
            }
        }

        /// <summary>
        /// Pevene l'évènement de clic sur le bouton de modification de l'article selectionné
        /// </summary>
        /// <param name="parameter">parametres</param>
        private void ModifierArticleCommand_Execute(object parameter)
        {
            // The article sheet opens only when exactly one row is selected; zero or several rows
            // show a warning and open nothing.
            bool canSaisirClient = true;
            // Si on a séléctionné un seul élément.
            if (Articles.StatistiquesArticles.SelectedItems.Count != 1)
            {
                // Si on n'a pas selectionné un seul élément on affiche un message
                canSaisirClient = false;
                // The same warning is used for an empty selection and for a multiple one.
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.GRC.PlusieursArticles"));
            }

            // Si on a sélectionné un article on peut ouvrir la fiche.
            if (canSaisirClient)
            {
                // The interop object is disposed as soon as the request to open the article sheet
                // has been sent.
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    // Indexing the first selected item is only reached after the count was checked
                    // to be exactly one.
                    menuInterop.OuvrirSaisieArticleSuivantId(Articles.StatistiquesArticles.SelectedItems[0].ArticleId);
                }
            }
        }

        /// <summary>
        /// Recupère le contexte des fenêtres appelantes
        /// </summary>
        public ActionCommercialeStatistiquesArticlesUIView Articles
        {
            // Holds null until a parent window sets it; the grid binding and the double-click
            // handler both depend on it, and the handler reads it without a null check.
            get { return (ActionCommercialeStatistiquesArticlesUIView)GetValue(ArticlesProperty); }
            set { SetValue(ArticlesProperty, value); }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Propriété de dépendance per referencing ArticlesProperty
        /// </summary>
        public static readonly DependencyProperty ArticlesProperty = DependencyProperty.Register(
            "Articles", typeof(ActionCommercialeStatistiquesArticlesUIView), typeof(StatistiquesActionCommercialeOngletArticleUIControl), new PropertyMetadata(null));

        #endregion

        #region Grille methods

        #region Public methods

        /// <summary>
        /// Récupère la valeur pour l'activation du bouton Excel
        /// </summary>
        /// <returns>Valeur pour l'activation du bouton Excel</returns>
        public bool ExporterContenuGrilleDansExcelCanExecute => OfficeHelper.PasteInExcelCanExecute(this, xDataGridArticles, xDataGridArticles.ItemsSource);

        /// <summary>
        /// Exporte le contenu de la grille dans Excel
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            // Récupération de la liste des cases cochées
            IEnumerable listCheckedLines = xDataGridArticles.SelectedItems;

            // Only the selected rows are exported, while the enabling test above looks at the
            // whole item source, so the button can be enabled with nothing selected.
            OfficeHelper.PasteInExcelExecute(this, xDataGridArticles, listCheckedLines);
        }

        /// <summary>
        /// Copie les lignes sélectionnées de la grille dans le presse papier.
        /// </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            // Copie les lignes sélectionnées.
            ClipboardCopyHelper.CopyAll(xDataGridArticles);
        }

        /// <summary>
        /// Imprime la grille configurée
        /// </summary>
        public void ImprimerGrille()
        {
            // The print helper is disposed right after printing, so a new one is built on each
            // call.
            using (ImpressionExtendedDataGrid impressionGrid = new ImpressionExtendedDataGrid())
            {
                string titre = ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreImpressionOngletArticle");
                // The title comes from a resource key specific to the article tab; the two flags
                // are passed unchanged to the print helper.
                impressionGrid.PrintGrid(xDataGridArticles, titre, true, false);
            }
        }

        #endregion

        #endregion
    }
}
