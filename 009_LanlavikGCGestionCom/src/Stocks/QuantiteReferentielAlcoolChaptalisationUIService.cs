/*
 * Supplies chaptalisation reference quantities, keyed by EntityKey, to the cached list base class
 * in application scope. It overrides the form of ChargerListe that returns a BusinessResult rather
 * than using an out parameter. The service result is merged into a new result, and its list is
 * copied across only when that merged result is still a success.
 */
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Common;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stocks
{
    /// <summary>
    /// Service UI sur les QuantiteReferentielChaptalisation.
    /// </summary>
    public class QuantiteReferentielAlcoolChaptalisationUIService : UIServiceListeCacheBase<QuantiteReferentielAlcoolChaptalisationUIService, EntityKey, QuantiteReferentielChaptalisation>
    {
        /// <summary>
        /// Application scope, like the apposition modes, rather than the Session scope used by the
        /// depot and tiers lists.
        /// </summary>
        private static CacheDescription<EntityKey, QuantiteReferentielChaptalisation> quantiteReferentielChaptalisationCacheDescription = new CacheDescription<EntityKey, QuantiteReferentielChaptalisation>(ObjectScope.Application); 

        protected override CacheDescription<EntityKey, QuantiteReferentielChaptalisation> GetCacheDescription()
        {
            return quantiteReferentielChaptalisationCacheDescription;
        }

        protected override BusinessResult<IEnumerable<QuantiteReferentielChaptalisation>> ChargerListe()
        {
            var retVal = ServiceProviderHelper<IQuantiteReferentielChaptalisationService>.Instance.ChargerListeQuantiteReferentielChaptalisation();
            var retour = new BusinessResult<IEnumerable<QuantiteReferentielChaptalisation>>();
            // Merge carries the service's outcome into retour before the success test, so a failed
            // load reaches the caller with its messages and with Value left unset instead of a
            // partial list.
            retour.Merge(retVal);
            if (retour.IsSuccess)
                retour.Value = retVal.Value;

            return retour;
        }
    }
}
