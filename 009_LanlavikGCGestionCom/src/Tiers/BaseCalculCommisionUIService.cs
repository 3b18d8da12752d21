/*
 * Caches, by string key and for the connection scope, the RessourceSysteme entries that
 * IRessourceSystemeService returns for the arguments "GCGestCom" and "BaseCalculCommission". The
 * base class fills the cache through ChargerListe, and GetCacheDescription supplies the static
 * description shared by all instances.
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
    public class BaseCalculCommisionUIService : UIServiceListeCacheBase<BaseCalculCommisionUIService, string, RessourceSysteme>
    {
        #region Proctected Méthodes
        protected override IEnumerable<RessourceSysteme> ChargerListe(out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult<IEnumerable<RessourceSysteme>> brRessourcesSytemes = ServiceProviderHelper<IRessourceSystemeService>.Instance.ChargerRessourcesSysteme("GCGestCom", "BaseCalculCommission");
            // The service outcome is merged into the out result. The value is returned as is even
            // when that outcome failed, so callers must check br before using the list.
            br.Merge(brRessourcesSytemes);
            return brRessourcesSytemes.Value;
        }
        #endregion

        #region Override
        protected override CacheDescription<string, RessourceSysteme> GetCacheDescription()
        {
            return _baseCalculCommissionCacheDescription;
        }
        #endregion 

        // XmlDescription de l'objet.
        private static  CacheDescription<string, RessourceSysteme> _baseCalculCommissionCacheDescription = new CacheDescription<string, RessourceSysteme>(ObjectScope.Connection);
    }
}
