using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    /// <summary>
    /// Logique d'interaction pour StatistiquesActionCommercialeOngletClientUIControl.xaml
    /// </summary>
    public partial class StatistiquesActionCommercialeOngletClientUIControl
    {
        #region Ctor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="StatistiquesActionCommercialeOngletClientUIControl"/>.
        /// </summary>
        public StatistiquesActionCommercialeOngletClientUIControl()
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
        private void ModifierClient_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The grid is forwarded as the parameter, but the selection is taken from the bound
            // clients view rather than from the sender.
            ModifierClientCommand_Execute(sender);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Commande ModifierClient
        /// </summary>
        private DelegateCommand _modifierClientCommand;

        /// <summary>
        /// Propriété pour la gestion de la modification de fiche client depuis le clic de la grille
        /// </summary>
        public DelegateCommand ModifierClientCommand
        {
            get
            {
                if (_modifierClientCommand == null)
                {
                    // Built once on first read and then reused for every later access.
                    _modifierClientCommand = new DelegateCommand("ModifierClientCommand", typeof(StatistiquesActionCommercialeOngletClientUIControl), ModifierClientCommand_Execute);
                }
                return _modifierClientCommand;
            }
        }

        /// <summary>
        /// Pevene l'évènement de clic sur le bouton de modification du client selectionné
        /// </summary>
        /// <param name="parameter">parametres</param>
        private void ModifierClientCommand_Execute(object parameter)
        {
            // The client sheet opens only for exactly one selected row; any other count shows a
            // warning and stops.
            bool canSaisirClient = true;
            // Si on a séléctionné un seul élément.
            if (Clients.StatistiquesClients.SelectedItems.Count != 1)
            {
                // Si on n'a pas selectionné un seul élément on affiche un message
                canSaisirClient = false;
                // One message covers both the empty and the multiple selection.
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.GRC.Erreur.GRC.PlusieursClients"));
            }

            // Si on a sélectionné un client on peut ouvrir la fiche.
            if (canSaisirClient)
            {
                // The client form is addressed by the client code of the selected row, not by an
                // identifier, so that code must be filled in on each row's client.
                ParamClientFournisseurUI modeleParam = new ParamClientFournisseurUI();

                // Safe to index the first item here because the count was just checked to be
                // exactly one; a row whose Client is null would still throw.
                modeleParam.CodeTiers = Clients.StatistiquesClients.SelectedItems[0].Client.Code;
                // Hides the record navigator, since the form is opened on a single client picked
                // from the statistics rather than on a browsable list.
                modeleParam.NePasAfficherNavigateur = true;
                // The form is shown through the shared proxy instance for the client entry screen.
                Lanlavik.Windows.UIFormProxy<SaisieClientFormProxy>.Instance.Show(modeleParam);
            }
        }

        /// <summary>
        /// Recupère le contexte des fenêtres appelantes
        /// </summary>
        public ActionCommercialeStatistiquesClientsUIView Clients
        {
            get { return (ActionCommercialeStatistiquesClientsUIView)GetValue(ClientsProperty); }
            set { SetValue(ClientsProperty, value); }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Propriété de dépendance per referencing ClientsProperty
        /// </summary>
        public static readonly DependencyProperty ClientsProperty = DependencyProperty.Register(
            "Clients", typeof(ActionCommercialeStatistiquesClientsUIView), typeof(StatistiquesActionCommercialeOngletClientUIControl), new UIPropertyMetadata(null));

        #endregion

        #region Grille methods

        #region Public methods

        /// <summary>
        /// Récupère la valeur pour l'activation du bouton Excel
        /// </summary>
        /// <returns>Valeur pour l'activation du bouton Excel</returns>
        public bool ExporterContenuGrilleDansExcelCanExecute => OfficeHelper.PasteInExcelCanExecute(this, xDataGridClients, xDataGridClients.ItemsSource);

        /// <summary>
        /// Exporte le contenu de la grille dans Excel
        /// </summary>
        public void ExporterContenuGrilleDansExcel()
        {
            // Récupération de la liste des cases cochées
            IEnumerable listCheckedLines = xDataGridClients.SelectedItems;

            // Exports only the selected rows, whereas the enabling test covers the full item
            // source.
            OfficeHelper.PasteInExcelExecute(this, xDataGridClients, listCheckedLines);
        }

        /// <summary>
        /// Copie les lignes sélectionnées de la grille dans le presse papier.
        /// </summary>
        public void CopierSelectionGrilleDansPressePapiers()
        {
            // Copie les lignes sélectionnées.
            ClipboardCopyHelper.CopyAll(xDataGridClients);
        }

        /// <summary>
        /// Imprime la grille configurée
        /// </summary>
        public void ImprimerGrille()
        {
            // A fresh print helper per call, disposed once the grid has been printed.
            using (ImpressionExtendedDataGrid impressionGrid = new ImpressionExtendedDataGrid())
            {
                string titre = ApplicationResources.Instance.GetString("GestionCom.GRC.StatistiquesActionCommercialeForm.TitreImpressionOngletClient");
                impressionGrid.PrintGrid(xDataGridClients, titre, true, false);
            }
        }

        #endregion

        #endregion
    }
}
