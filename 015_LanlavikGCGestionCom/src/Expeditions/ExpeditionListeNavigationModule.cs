/*
 * Lists shipments for navigation, reloading them from the shipment service whenever the attached
 * filter changes and sorting them by descending shipment number. MoveToExpedition and
 * RafraichirListeEtRepositionner move the current item onto a given shipment number after a load
 * or refresh.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using IWUIServices = Lanlavik.Windows.Services;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Navigation des expeditions
    /// </summary>
    public class ExpeditionListeNavigationModule : NavigationListeModule<ExpeditionListe, EntityViewBase<ExpeditionListe>>
    {
        #region Variables privées

        /// <summary>
        /// Not reassigned anywhere in this class, so the FilterChanged subscription made in the
        /// constructor stays on the same instance.
        /// </summary>
        private ExpeditionListeFiltreModule _filtreModule = new ExpeditionListeFiltreModule();

        #endregion

        #region Constructeurs

        public ExpeditionListeNavigationModule()
            : base()
        {
            // Any filter change reloads the list through ChargerListe, so callers need not refresh
            // it themselves.
            FiltreModule.FilterChanged += FiltreModule_FilterChanged;
        }
        #endregion

        #region Méthodes événementielles

        private void FiltreModule_FilterChanged(object sender, EventArgs e)
        {
            ChargerListe();
        }

        #endregion

        #region Propriétés

        public ExpeditionListeFiltreModule FiltreModule
        {
            get { return _filtreModule; }
        }

        #endregion

        #region Méthodes

        protected override IList<ExpeditionListe> LoadItems()
        {
            BusinessResult result;

            // The query uses the filter's UpdatingEntity, the values being edited. A failed
            // BusinessResult is thrown before the list is returned.
            List<ExpeditionListe> listeExpedition = ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeExpeditionLookupFiltre(FiltreModule.Filtre.UpdatingEntity, out result);

            ThrowBusinessResult(result);

            return listeExpedition.ToList();
        }

        protected override void MiseAJourViewSuivantUneEntite(ExpeditionListe entite, EntityViewBase<ExpeditionListe> view)
        {
            // The view object is kept and only its entity receives the copied values.
            CloneableManager.DeepCopy(entite, view.Entity);
        }

        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();

            // Added after the base defaults, so the highest number comes first, e.g. 120, 119, 87.
            CurrentItems.SortDescriptions.Add(new SortDescription("NrExpedition", ListSortDirection.Descending));
        }

        internal bool MoveToExpedition(int nrExpedition)
        {
            // An empty list is loaded first. The scan stops at the first matching number and
            // returns MoveCurrentTo's result, or false when no item matches.
            if (!CurrentItems.Any())

                ChargerListe();

            foreach( var item in CurrentItems)
            {
                if(nrExpedition == item.Entity.NrExpedition)
                {
                    return CurrentItems.MoveCurrentTo(item);
                }
            }

            return false;
        }

        public void RafraichirListeEtRepositionner(bool forcerChargementListe, int nrExpedition)
        {
            RafraichirListe(forcerChargementListe);

            // The bool from MoveToExpedition is dropped here.
            MoveToExpedition(nrExpedition);
        }
        #endregion
    }
}
