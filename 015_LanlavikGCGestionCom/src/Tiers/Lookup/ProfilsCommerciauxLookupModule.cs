using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Data.Query.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Tiers;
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
    /// Module de liste `ProfilCommercial` utilisé dans le `Lookup` des `ProfilCommercial`.
    /// <para>
    /// <seealso cref="ProfilCommercial" />
    /// </para>
    /// </summary>
    public class ProfilsCommerciauxLookupModule : UICustomLookupModule<ProfilsCommerciauxLookupModule, ProfilCommercial, Guid>
    {
        /// <summary>
        /// Ouvrir saisie
        /// </summary>
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(ProfilsCommerciauxLookupModule));

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ProfilsCommerciauxLookupModule()
        {
            // The command binding is requested through the manager event, so the command only
            // works inside this lookup.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // No can-execute handler is given, so WPF treats the command as always executable.
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie));
        }

        #region Overrides

        /// <summary>
        /// Méthode chargée de retrouver la liste de `ProfilCommercial` dans la source de données.
        /// </summary>
        /// <returns>La liste complète des `ProfilCommercial`.</returns>
        protected override IEnumerable<ProfilCommercial> LoadEntities()
        {
            BusinessResult res;
            IEnumerable<ProfilCommercial> results = InstanceFor<ProfilCommercialUIService>().DonnerListe(out res);
            ThrowBusinessResult(res);
            return results;
        }

        /// <summary>
        /// Méthode chargée de retrouver un `ProfilCommercial` dans la source de données.
        /// </summary>
        /// <param name="key">La clé à récupérer.</param>
        /// <returns>L'entité ayant la clé indiquée.</returns>
        protected override ProfilCommercial KeyToEntity(Guid key)
        {
            // An empty Guid never reaches the service and yields null, meaning no profile is
            // selected.
            if (!key.IsNullOrEmpty())
            {
                BusinessResult res;
                // The business result is not checked here, so a service error surfaces only as
                // whatever entity or null the service returns.
                return InstanceFor<ProfilCommercialUIService>().DonnerElement(key, out res);
            }
            return null;
        }

        /// <summary>
        /// Méthode permettant de retourner une représenation textuelle de la vue passée en argument.
        /// </summary>
        /// <param name="view">La vue sélectionnée.</param>
        /// <returns>La représentation sous forme de chaîne de la vue.</returns>
        protected override string ViewToText(EntityViewBase<ProfilCommercial> view)
        {
            return view.Entity.Libelle;
        }

        #endregion
        /// <summary>
        /// OuvrirSaisie
        /// </summary>
        /// <param name="sender">Element concerné</param>
        /// <param name="e">Arguments de l'événement</param>
        protected void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {

            //Création de la fenêtre de saisie
            var modal = new ParamGenTiersProfCommProxy();
            // The dialog edits a CodeLibelle, not a ProfilCommercial; only its Id is used
            // afterwards to find the new profile in the reloaded list.
            CodeLibelle nouvelCodeLibelle = new CodeLibelle();
            // Captured before the modal opens so the commit goes to the lookup active when the
            // command ran.
            LookupManagerBase manager = CurrentManager;

            // Ouverture de la fenêtre d'ajout
            DialogResult dlgResult = modal.ShowDialog(nouvelCodeLibelle, DialogHostButton.OkCancelReset);

            // Si validation réussie
            switch (dlgResult)
            {
                // Reload first so the created profile is in the items before selecting it by Id.
                case DialogResult.OK:
                    // Chargement de tous les items
                    LoadItems();
                    // Sélection de l'item
                    foreach (EntityViewBase<ProfilCommercial> item in Items)
                    {

                        // Keeps a single selection: the match is selected and any previously
                        // selected item is cleared.
                        if (item.Entity.Id.IsEqual(nouvelCodeLibelle.Id))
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
                    // Reset reloads without selecting; Cancel leaves the list untouched but still
                    // commits the selection below.
                    break;
            }

            // Valide la sélection
            CommitSelectionCommand.Execute(manager);
        }

        /// <summary>
        /// Visibilité de la commande d'ouverture de la saisie : visible uniquement sur un site central
        /// </summary>
        public static Visibility VisibiliteOuvrirSaisieCommand
        {
            get
            {
                // Read on every access, so the visibility follows the current file context; the
                // dialog is hidden rather than disabled off a central site.
                return InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
