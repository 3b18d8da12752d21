using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de type windows associé à la gestion du cache de la liste de GRC.
    /// </summary>
    public class ActionCommercialeListeUIService : UIServiceListeCacheBase<ActionCommercialeListeUIService, Guid, ActionCommercialeListe>
    {
        #region GetCacheDescription
        /// <summary>
        /// <see cref="UIServiceCacheBase{TObject,TKey,TValue}.GetCacheDescription"/>
        /// </summary>
        protected override CacheDescription<Guid, ActionCommercialeListe> GetCacheDescription()
        {
            return _actionCommercialeCacheDescription;
        }
        #endregion GetCacheDescription

        #region ChargerListe
        /// <summary>
        /// <see cref="UIServiceListeCacheBase{TObject,TKey,TValue}.ChargerListe"/>
        /// </summary>
        protected override BusinessResult<IEnumerable<ActionCommercialeListe>> ChargerListe()
        {
            // Null passes no filter, so every commercial action is loaded and filtering is done on
            // the client.
            var brService = ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerListeActionCommercialeListe(null);
            var br = new BusinessResult<IEnumerable<ActionCommercialeListe>>();
            br.Merge(brService);

            // An empty or failed result leaves Value null rather than an empty list.
            if (brService.IsSuccess && !brService.Value.IsNullOrEmpty())
            {
                br.Value = brService.Value;
            }
            return br;
        }
        #endregion ChargerListe

        #region DonnerListeFiltre
        /// <summary>
        /// retourner une liste d’actions commercial ListeActionListe par filtrage et par informations de dossier si clé d'accès est répertorié
        /// </summary>
        /// <param name="filtre">informations de filtrage</param>
        /// <returns>liste d’actions commercialListeActionListe</returns>
        public BusinessResult<IEnumerable<ActionCommercialeListe>> DonnerListeFiltre(ActionCommercialeListeFiltre filtre)
        {
            // On failure the cache result is returned as is, with its errors, and no filter is
            // applied.
            var br = DonnerListe();
            if (!br.IsSuccess)
            {
                return br;
            }

            // Filtering runs on the cached list each call, so changing the filter needs no reload.
            br.Value = ActionCommercialeListeRules.FiltrerListeActionCommercialeListe(br.Value, filtre);
            return br;
        } 
        #endregion DonnerListeFiltre
        
        // description de l'objet.
        private static CacheDescription<Guid, ActionCommercialeListe> _actionCommercialeCacheDescription = new CacheDescription<Guid, ActionCommercialeListe>(ObjectScope.Session);
    }
}
