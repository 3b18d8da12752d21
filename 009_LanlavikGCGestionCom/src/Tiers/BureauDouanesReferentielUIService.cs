/*
 * Caches BureauDouanesReferentiel entries by their string code for the session scope. ChargerListe
 * loads the whole list, and ChargerElement fetches a single entry by code. Both pass the service's
 * BusinessResult straight through without merging or filtering. GetCacheDescription hands the base
 * class one static description shared by every instance.
 */
using System;
using System.Collections.Generic;
using CFGIP.General.Contracts;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de type windows associé à la gestion du cache des bureaux de douanes du référentiel
    /// </summary>
    public class BureauDouanesReferentielUIService : UIServiceListeCacheBase<BureauDouanesReferentielUIService, string, BureauDouanesReferentiel>
    {
        #region Override
        /// <summary>
        /// <see cref="UIAncServiceCacheBase{TObject,TKey,TValue}.GetCacheDescription"/>
        /// </summary>
        protected override CacheDescription<string, BureauDouanesReferentiel> GetCacheDescription()
        {
            return _bureauDouanesReferentielCacheDescription;
        }
        /// <summary>
        /// <see cref="UIServiceListeBase{TObject,TKey,TValue}.ChargerListe"/>
        /// </summary>
        protected override BusinessResult<IEnumerable<BureauDouanesReferentiel>> ChargerListe()
        {
            // Nothing is filtered or checked here. The service result, whether it succeeded or
            // failed, is exactly what the cache base receives.
            return ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauxDouanesReferentiel();
        }
        /// <summary>
        /// <see cref="UIServiceListeBase{TObject,TKey,TValue}.ChargerElement"/>
        /// </summary>
        protected override BusinessResult<BureauDouanesReferentiel> ChargerElement(string key)
        {
            // The cache key is the code, which is passed unchanged to the service lookup by code.
            return ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauDouanesReferentielParCode(key);
        }
        #endregion Override

        /// <summary>
        /// The description is static, so all instances share one session-scoped description.
        /// </summary>
        private static CacheDescription<string, BureauDouanesReferentiel> _bureauDouanesReferentielCacheDescription = new CacheDescription<string, BureauDouanesReferentiel>(ObjectScope.Session);
    }
}
