using System;
using Lanlavik.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Lots are loaded one at a time by id and cached per session.
    /// </summary>
    public class LotUIService : UIServiceCacheBase<LotUIService, Guid, Lot>
    {
        private static CacheDescription<Guid, Lot> _lotCacheDesscription =
            new CacheDescription<Guid, Lot>(ObjectScope.Session);

        #region Gestion du cache sur l'UI

        protected override CacheDescription<Guid, Lot> GetCacheDescription()
        {
            return _lotCacheDesscription;
        }

        protected override Lot ChargerElement(Guid key, out BusinessResult br)
        {
            return ServiceProviderHelper<ILotService>.Instance.Charger(key, out br);
        }
        #endregion

        /// <summary>
        /// Méthode servant à récupérer un lot à partir d'un code
        /// </summary>
        /// <param name="codeLot"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public Lot DonnerElementParCode(string codeLot, out BusinessResult businessResult)
        {
            // cas où on récupère un lot avec un code (concaténation stock + site + code lot dans nr lot)
            foreach (var lot in Cache.Values)
            {
                // Test si les codes sont les mêmes
                if (String.Equals(lot.NrLot, codeLot))
                {
                    // Found in the session cache, so the result is an empty success and no server
                    // call is made.
                    businessResult = new BusinessResult();
                    return lot;
                }
            }

            // Si le lot n'est pas présent dans les caches du workstation, recherche sur le serveur
            using (LotInteropService lotInteropService = new LotInteropService())
            {
                // Falls back to the server when the lot code is not cached; the lot returned here
                // is not added to the cache.
                return lotInteropService.ChargerLotParCode(codeLot, out businessResult);
            }
        }
    }
}
