using System;
using System.Collections.Generic;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.Query.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.Windows;
using static Lanlavik.Windows.Controls.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
	/// <summary>
	/// Lookup module for staff roles, keyed by Guid, with a quick-entry dialog that creates a role
	/// and then selects it in the refreshed list.
	/// </summary>
	public class FonctionCollaborateurLookupModule : UICustomLookupModule<FonctionCollaborateurLookupModule, FonctionCollaborateur, Guid>
	{
		public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(FonctionCollaborateurLookupModule));
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
		public FonctionCollaborateurLookupModule()
        {
            // The command binding is supplied on demand through the manager event, so the
            // quick-entry command only works inside this module's lookup.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

		void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
		{
            // The can-execute handler always allows the command; whether the button shows is
            // decided elsewhere.
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie, OuvrirSaisieCanExecute));
        }
        /// <summary>
        /// Proxy de liaison de la source de donnée
        /// </summary>
        public TiersDataProvider TiersDataProvider { get { return InstanceFor<TiersDataProvider>(); } }
        #region Overrides

        /// <summary>
        /// Méthode chargée de retrouver une `FonctionCollaborateur` dans la source de données.
        /// </summary>
        /// <param name="key">La clé à récupérer.</param>
        /// <returns>L'entité ayant la clé indiquée.</returns>
        protected override FonctionCollaborateur KeyToEntity(Guid key)
        {
            BusinessResult<FonctionCollaborateur> result = TiersDataProvider.FonctionCollaborateurUIService.DonnerElement(key);
            // A failed business result is checked before the value is read; the return value of
            // the check is ignored here.
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Méthode chargée de retrouver la liste des `FonctionCollaborateur` dans la source de données.
        /// </summary>
        /// <returns>La liste complète des `FonctionCollaborateur`.</returns>
        protected override IEnumerable<FonctionCollaborateur> LoadEntities()
        {
            BusinessResult<IEnumerable<FonctionCollaborateur>> result = TiersDataProvider.FonctionCollaborateurUIService.DonnerListe();
            CheckBusinessResult(result);
            return result.Value;
        }



        /// <summary>
        /// Méthode permettant de retourner une représenation textuelle de la vue passée en argument.
        /// </summary>
        /// <param name="view">La vue sélectionnée.</param>
        /// <returns>La représentation sous forme de chaîne de la vue.</returns>
        protected override string ViewToText(EntityViewBase<FonctionCollaborateur> view)
        {
            // The list shows the label, not a code.
            return view.Entity.Libelle;
        }
        #endregion
        protected void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {

            //Création de la fenêtre de saisie
            var modal = new SaisieFonctionCollaborateurFormProxy();
            FonctionCollaborateur nouvelFonctionCollaborateur = new FonctionCollaborateur();
            // The current manager is captured before the dialog opens, so the selection is
            // committed to the lookup that was active when the command ran.
            LookupManagerBase manager = CurrentManager;

            // Ouverture de la fenêtre d'ajout
            DialogResult dlgResult = modal.ShowDialog(nouvelFonctionCollaborateur, DialogHostButton.OkCancelReset);

            // Si validation réussie
            switch (dlgResult)
            {
                // On OK the list is reloaded so the new role, which the dialog filled in including
                // its Id, is present before it is selected.
                case DialogResult.OK:
                    // Chargement de tous les items
                    LoadItems();
                    // Sélection de l'item
                    foreach (EntityViewBase<FonctionCollaborateur> item in Items)
                    {

                        // Exactly one item ends up selected: the matching one is selected and any
                        // other selected item is cleared. If no Id matches, nothing stays
                        // selected.
                        if (item.Entity.Id.IsEqual(nouvelFonctionCollaborateur.Id))
                        {
                            item.IsSelected = true;
                        }
                        else if (item.IsSelected)
                        {
                            item.IsSelected = false;
                        }
                    }
                    break;
                // Si reset demandé
                case DialogResult.Reset:
                    // Rechargement des Items
                    LoadItems();
                    // Reset only reloads the list; Cancel falls through with no reload.
                    break;
            }
            // Valide la sélection
            CommitSelectionCommand.Execute(manager);
        }

        /// <summary>
        /// CanExecute de la commande OuvrirSaisie
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">E</param>
        private void OuvrirSaisieCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always true, so the command is never greyed out by this handler.
            e.CanExecute = true;

        }
    }
}
