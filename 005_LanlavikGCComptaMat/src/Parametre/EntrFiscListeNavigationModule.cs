/*
 * Lists fiscal warehouses for navigation. LoadItems fetches them once from the service and keeps
 * them in a field, and each entry's id, company name, numbers, postcode and town are copied onto
 * its row view. MoveToEntrepot selects a warehouse by id and loads the list first when the view is
 * empty.
 */
using System.Linq;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Module de naviagation / liste des Entrées/Fiscales.
    /// </summary>
    public class EntrFiscListeNavigationModule : NavigationListeModule<EntrFiscLookup, EntityViewBase<EntrFiscLookup>>
    {
        /// <summary>
        /// Cached list that stays null until a load succeeds, so a load with violations is retried
        /// on the next call.
        /// </summary>
        private IList<EntrFiscLookup> _lstEntrFisc;
        /// <summary>
        /// Chargement des items.
        /// </summary>
        /// <returns>La liste des entrépôts fiscaux.</returns>
        protected override IList<EntrFiscLookup> LoadItems()
        {
            if (_lstEntrFisc == null)
            {
                BusinessResult lBusinessResult;
                var liste = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerListeEntrFiscLookup(out lBusinessResult);
                _lstEntrFisc = liste;
                if (lBusinessResult.HasViolations())
                {
                    // Clearing the cache on violations makes this call return null and the next
                    // call query again.
                    _lstEntrFisc = null;
                }
            }

            return _lstEntrFisc;
        }

        protected override void MiseAJourViewSuivantUneEntite(EntrFiscLookup entite, EntityViewBase<EntrFiscLookup> view)
        {
            view.Entity.RaisonSociale = entite.RaisonSociale;
            view.Entity.NrCVI = entite.NrCVI;
            view.Entity.NrAccise = entite.NrAccise;
            view.Entity.CodePostal = entite.CodePostal;
            view.Entity.Ville = entite.Ville;
            view.Entity.Id = entite.Id;
        }

        internal bool MoveToEntrepot(System.Guid? entrepotId)
        {
            if (entrepotId.HasValue)
            {
                // An empty view is loaded first so the search has rows to scan.
                if (!CurrentItems.Any())
                {
                    ChargerListe();
                }

                foreach (var item in CurrentItems)
                {
                    if (item.Entity.Id.IsEqual(entrepotId.Value))
                    {
                        return CurrentItems.MoveCurrentTo(item);
                    }
                }
            }

            // Returns false for a null id or when no row matches; otherwise it returns the
            // MoveCurrentTo result for the first matching row.
            return false;
        }

    }
}
