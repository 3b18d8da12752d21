using System;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Service de type windows associé la gestion du cache des journées de caisse
    /// </summary>
    public class JourneeCaisseUIService : UIServiceListeCacheBase<JourneeCaisseUIService, Guid, TPVJourneeCaisse>
    {

        #region Proctected Méthodes

        /// <summary>
        /// <see cref="UIServiceListeBase{TObject,TKey,TValue}.ChargerListe"/>
        /// </summary>
        protected override BusinessResult<IEnumerable<TPVJourneeCaisse>> ChargerListe()
        {
            // The server returns only the latest till day for each site, which is what the site
            // lookup below relies on.
            var br = new BusinessResult<IEnumerable<TPVJourneeCaisse>>();
            var brJourneeCaisse = ServiceProviderHelper<ICaisseService>.Instance.ChargerListeDerniereJourneeCaisse();
            br.Merge(brJourneeCaisse);
            // Value is copied even on failure, so it can be null when the call failed.
            br.Value = brJourneeCaisse.Value;
            return br;
        }

        #endregion

        #region Public Méthodes

        /// <summary>
        /// Retourne la journée caisse pour un site donné
        /// </summary>
        /// <param name="siteId">identifiant du site</param>
        /// <returns>Valeur</returns>
        public BusinessResult<TPVJourneeCaisse> DonnerElementParSiteId(Guid siteId)
        {
            BusinessResult<TPVJourneeCaisse> result = new BusinessResult<TPVJourneeCaisse>();
            BusinessResult<IEnumerable<TPVJourneeCaisse>> brListeJourneeCaisse = DonnerListe();
            result.Merge(brListeJourneeCaisse);
            // Value is read only when the list was loaded; otherwise it stays null. No day for the site
            // gives null.
            if (brListeJourneeCaisse.Value != null)
                result.Value = brListeJourneeCaisse.Value.FirstOrDefault(x => GuidHelper.IsEqual(x.SiteId, siteId));

            return result;
        }

        /// <summary>
        /// Permet à partir d'une journée caisse de remplacer l'ancienne journée du cache.
        /// </summary>
        /// <param name="journeeCaisse"></param>
        public void AjouterElementAuCache(TPVJourneeCaisse journeeCaisse)
        {
            // Puts a day the caller has just opened or updated into the cache without a reload,
            // replacing the earlier entry under the same key.
            Cache.Add(journeeCaisse);
        }

        #endregion Public Méthodes

        #region Override

        /// <summary>
        /// Connection scope: till days are loaded again on each new connection.
        /// </summary>
        protected override CacheDescription<Guid, TPVJourneeCaisse> GetCacheDescription()
        {
            return journeeCaisseCacheDescription;
        }

        // XmlDescription de l'objet.
        private static CacheDescription<Guid, TPVJourneeCaisse> journeeCaisseCacheDescription = new CacheDescription<Guid, TPVJourneeCaisse>(ObjectScope.Connection);

        #endregion Override

    }
}
