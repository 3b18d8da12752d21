using CFGIP.General.Contracts;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Service de type windows associé à la gestion du cache de la liste des installations de caisse
    /// </summary>
    public class SiteCaisseUIService : UIServiceListeCacheBase<SiteCaisseUIService, Guid, Site>
    {
        /// <summary>
        /// <see cref="UIAncServiceCacheBase{TObject,TKey,TValue}.GetCacheDescription"/>
        /// </summary>
        protected override CacheDescription<Guid, Site> GetCacheDescription()
        {
            // Session scope keeps till sites for the whole session, so changes on the server
            // appear only after a new session or an invalidation.
            return siteCaisseCacheDescription;
        }

        #region ChargerListe

        /// <summary>
        /// <see cref="UIServiceListeCacheBase{TObject,TKey,TValue}.ChargerListe"/>
        /// </summary>
        protected override IEnumerable<Site> ChargerListe(out BusinessResult br)
        {
            // The service fills br; the base class reads it to decide whether the returned list is
            // usable.
            return ServiceProviderHelper<ICaisseService>.Instance.ChargerListeSiteCaisse(out br); 
        }
        #endregion ChargerListe

        // XmlDescription de l'objet.
        private static CacheDescription<Guid, Site> siteCaisseCacheDescription = new CacheDescription<Guid, Site>(ObjectScope.Session);
        
    }
}
