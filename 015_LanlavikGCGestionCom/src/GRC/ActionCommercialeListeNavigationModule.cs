using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    #region class ActionCommercialeListeFiltreModule

    /// <summary>
    /// Module de filtre de la liste des actions commerciales
    /// </summary>
    public class ActionCommercialeListeFiltreModule : FiltreListeModule<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView>
    {
    }

    #endregion

    #region class ActionCommercialeListeNavigationModule

    /// <summary>
    /// Module de navigation de la liste des actions commerciales
    /// </summary>
    public class ActionCommercialeListeNavigationModule : NavigationListeModule<ActionCommercialeListe, ActionCommercialeListeView>
    {
        #region Propriétés

        /// <summary>
        /// The filter module is created with the navigation module and never replaced, so the
        /// FilterChanged subscription in the constructor stays valid.
        /// </summary>
        private ActionCommercialeListeFiltreModule _filtreModule = new ActionCommercialeListeFiltreModule();
        /// <summary>
        /// Retourne le module de filtre de la liste
        /// </summary>
        public ActionCommercialeListeFiltreModule FiltreModule
        {
            get
            {
                return _filtreModule;
            }
        }

        #endregion Propriétés

        #region Constructeur

        /// <summary>
        /// Instancier un nouvel objet ActionCommercialeListeNavigationModule:
        /// on construit le module de filtre de la liste des actions commerciales
        /// </summary>
        public ActionCommercialeListeNavigationModule()
        {
            _filtreModule.FilterChanged += _filtreModule_FilterChanged;
        }

        #endregion Constructeur

        #region Méthodes protected override

        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();
            // Code ascending is added after the base defaults, so it applies after any sort
            // descriptions the base already defined.
            CurrentItems.SortDescriptions.Add(new SortDescription("Code", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Gestion du changement de filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _filtreModule_FilterChanged(object sender, EventArgs e)
        {
            // Every filter change reloads the whole list through LoadItems using the current
            // FiltreEntite.
            base.ChargerListe();
        }

        /// <summary>
        /// Chargement de la liste des actions commerciales
        /// </summary>
        protected override IList<ActionCommercialeListe> LoadItems()

        {
            Lanlavik.Wait.EnableWaitStatus();

            try
            {
                // The service call runs between enabling and disabling the wait status; the
                // finally block clears it even if the call throws.
                BusinessResult<List<ActionCommercialeListe>> resultatService = ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerListeActionCommercialeListe(FiltreModule.FiltreEntite);

                if (CheckBusinessResult(resultatService))
                {
                    return resultatService.Value;
                }
                else
                {
                    // A failed business result yields an empty list rather than null, so the list
                    // view always gets a collection.
                    return new List<ActionCommercialeListe>();
                }
            }
            finally
            {
                Lanlavik.Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Rafraichit un élément de la vue
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="view"></param>
        protected override void MiseAJourViewSuivantUneEntite(ActionCommercialeListe entite, ActionCommercialeListeView view)
        {
            Requires.NotNull(view, "view");
            // The entity is deep-copied into the existing view entity so the view object keeps its
            // identity in the list, then property change notifications refresh the bindings.
            CloneableManager.DeepCopy(entite, view.Entity);
            ActionCommercialeListeView.ActionCommercialeListeViewInstance.RaisePropertiesChanged(view);
        }
        #endregion Méthodes protected override

    }
    #endregion
}
