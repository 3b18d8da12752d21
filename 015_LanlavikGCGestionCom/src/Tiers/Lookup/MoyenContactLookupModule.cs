using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>Module de recherche sur les moyens de contact</summary>
    public class MoyenContactLookupModule : UICustomLookupModule<MoyenContactLookupModule, MoyenContact, string>
    {
        /// <summary>Constructeur</summary>
        public MoyenContactLookupModule()
        {
            // The handler stays attached for the module's lifetime so every lookup window gets the
            // creation command.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        /// <summary>Récupère le data provider Tiers</summary>
        /// <returns>Le data provider Tiers.</returns>
        private TiersDataProvider _tiersDataProvider => InstanceFor<Lanlavik.GC.GestionCom.Tiers.TiersDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<TiersDataProvider, TiersRequetesCache>.DefaultDescription);

        /// <summary>Méthode permettant d'obtenir une entité à partir de sa clé.</summary>
        /// <param name="key">Clé de l'entité recherchée.</param>
        /// <returns>Entité recherchée.</returns>
        protected override MoyenContact KeyToEntity(string key)
        {
            // The key is passed to the service as is; a failed result is raised by
            // CheckBusinessResult before Value is read.
            var bResult = _tiersDataProvider.MoyenContactUIService.DonnerElement(key);
            CheckBusinessResult(bResult);
            return bResult.Value;
        }
        /// <summary>Méthode permettant de charger les entités.</summary>
		/// <returns>Entités chargées.</returns>
		protected override IEnumerable<MoyenContact> LoadEntities()
        {
            var bResult = _tiersDataProvider.MoyenContactUIService.DonnerListe();
            CheckBusinessResult(bResult);
            return bResult.Value;
        }

        /// <summary>Méthode permettant de renvoyer le texte d'une entité sélectionnée dans <see cref="UICustomLookupModuleBase{TModule, TEntity, TKey, TUIFilter}.View"/>.</summary>
        /// <param name="view">Vue obtenue.</param>
        /// <returns>Texte de l'entité.</returns>
        protected override string ViewToText(EntityViewBase<MoyenContact> view)
        {
            return view.Entity.Libelle;
        }

        /// <summary>Ajouter la liste des paramètres à la liste des CommandBinding</summary>
		/// <param name="sender">Le lookupManager.</param>
        /// <param name="e"></param>
		private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Binds the static routed command to this instance so the button in the lookup list
            // runs OuvrirSaisie.
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie));
        }

        /// <summary>Commande de saisie depuis le formulaire de recherche du moyen de contact.</summary>
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(ActionBase));

        /// <summary>Exécute le OuvrirSaisieCommand.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {
            // Creation happens through the interop proxy; the lookup list itself is not reloaded
            // here.
            TiersInteropServiceProxy.Instance.CreerMoyenContactPreferentiel();
        }

        /// <summary>Méthode permettant d'obtenir la visibilité du bouton de création de nouveaux moyens de contact depuis la liste de recherche.</summary>
        public static Visibility VisibiliteOuvrirSaisieCommand
        {
            get
            {
                // The creation button only shows on a central site and is collapsed everywhere
                // else.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
    }
}
