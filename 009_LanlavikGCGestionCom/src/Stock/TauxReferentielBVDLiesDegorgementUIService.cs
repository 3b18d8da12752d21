/*
 * Gives its base list-cache class the referential BVD and lees rates for disgorging, keyed by
 * DateTime, with a shared, session-scoped cache description. The loader reads the list from
 * IDegorgementService and rewraps it as the enumerable result that the override signature
 * requires.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class TauxReferentielBVDLiesDegorgementUIService : UIServiceListeCacheBase<TauxReferentielBVDLiesDegorgementUIService, DateTime, DegorgementTauxBVDLiesReferentiel>
    {
        /// <summary>
        /// Entries are keyed by date, so each rate is told apart by its DateTime.
        /// </summary>
        private static CacheDescription<DateTime, DegorgementTauxBVDLiesReferentiel> degorgementTauxBVDLiesReferentielCacheDescription = new CacheDescription<DateTime, DegorgementTauxBVDLiesReferentiel>(ComponentModel.ObjectScope.Session);

        protected override CacheDescription<DateTime, DegorgementTauxBVDLiesReferentiel> GetCacheDescription()
        {
            return degorgementTauxBVDLiesReferentielCacheDescription;
        }

        protected override BusinessResult<IEnumerable<DegorgementTauxBVDLiesReferentiel>> ChargerListe()
        {
            BusinessResult<IEnumerable<DegorgementTauxBVDLiesReferentiel>> retour = new BusinessResult<IEnumerable<DegorgementTauxBVDLiesReferentiel>>();
            BusinessResult<List<DegorgementTauxBVDLiesReferentiel>> resultat = ServiceProviderHelper<IDegorgementService>.Instance.ChargerListeTauxBVDLies();

            retour.Merge(resultat);
            // The status is merged first, and the list is attached only when that status is a
            // success; after a failure Value is left unset.
            if (retour.IsSuccess == true)
                retour.Value = resultat.Value;
            return retour;
        }
    }
}
