/*
 * Lookup over ActionCommercialeListe rows keyed by Guid. LoadEntities fetches the rows from the
 * provider's ActionCommercialeListeUIService with the current filter (Params.UpdatingEntity),
 * KeyToEntity resolves one Guid through the same service, and ViewToText shows a row's Libelle.
 * The constructor hooks the manager's NeedCommandBindings event, so OuvrirSaisieCommand runs
 * OuvrirSaisie. That opens the entry form modally, adds the rows built from a saved action to
 * Items, then invalidates the service's list.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using static Lanlavik.GC.GestionCom.GRC.Rappel;
using Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.GC.GestionCom.GRC.Lookup
{
    public class ActionCommercialeLookupModule :
        UICustomLookupModule<ActionCommercialeLookupModule,
        ActionCommercialeListe,
        ActionCommercialeListeView,
        Guid,
        ActionCommercialeListeFiltre,
        ActionCommercialeListeFiltreView>
    {
        #region Constructeurs

        public ActionCommercialeLookupModule()
        {
            // The binding is added only when the manager raises NeedCommandBindings, so
            // OuvrirSaisieCommand does nothing until that event has fired.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        #endregion
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie));
        }

        #region Méthodes privées

        private void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {
            // The using block disposes the form once ShowModal returns, whether or not an action
            // was saved.
            using (SaisieActionCommercialeForm saisieForm = new SaisieActionCommercialeForm())
            {

                // A null result means nothing was saved, so no rows are added.
                ActionCommerciale actionCommerciale = saisieForm.ShowModal();

                if (actionCommerciale != null)
                {
                    // One ActionCommerciale can turn into several list rows, and each one is added
                    // to the displayed items.
                    foreach (ActionCommercialeListe actionCommercialeListeView in ActionCommercialeTransformation.ActionCommercialeVersActionCommercialeListe(actionCommerciale))
                    {
                        Items.AddEntity(actionCommercialeListeView);
                    }
                }
            }

            // This sits outside both the using block and the null test, so the service's list is
            // invalidated even when the form is cancelled.
            this.GestionComDataProvider.ActionCommercialeListeUIService.InvaliderListe();
        }
        #endregion

        #region Méthodes privées et protégées

        protected override IEnumerable<ActionCommercialeListe> LoadEntities()
        {
            // Params.UpdatingEntity carries the filter being edited, so the rows loaded reflect
            // the filter's current state.
            BusinessResult<System.Collections.Generic.IEnumerable<ActionCommercialeListe>> result =
                this.GestionComDataProvider.ActionCommercialeListeUIService.DonnerListeFiltre(Params.UpdatingEntity);
            // The business result is checked before Value is returned.
            CheckBusinessResult(result);
            return result.Value;
        }
        #endregion
        #region Propriétés statiques
        /// <summary>
        /// Static, so every instance of the module shares this one command object.
        /// </summary>
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(ActionCommercialeLookupModule));

        public GestionComDataProvider GestionComDataProvider
        {
            // Resolved on each access through InstanceFor with the provider's default description,
            // not stored in a field.
            get { return InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription); }
        }

        protected override ActionCommercialeListe KeyToEntity(Guid key)
        {
            BusinessResult<ActionCommercialeListe> result = GestionComDataProvider.ActionCommercialeListeUIService.DonnerElement(key);
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// A null view yields an empty string rather than a NullReferenceException.
        /// </summary>
        protected override string ViewToText(ActionCommercialeListeView view)
        {
            if (view != null)
                return view.Entity.Libelle;

            return string.Empty;
        }

        public override void ClearFilters()
        {
            this.Params.ReinitialiserLesFiltres();
        }

        /// <summary>
        /// Static, because it reads only the global site context. Hidden keeps the button's layout
        /// space when it is not shown.
        /// </summary>
        public static Visibility VisibiliteBoutonCreationActionCommerciale
        {
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                    return Visibility.Visible;

                return Visibility.Hidden;
            }
        }
        #endregion



    }
}
