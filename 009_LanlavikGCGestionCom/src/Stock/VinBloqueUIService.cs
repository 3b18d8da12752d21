/*
 * Two session-scope UI caches. VinBloquePdtUIService loads the whole VinBloquePdt list from
 * ISaisieVinBloqueService and filters it in memory. VinBloqueUIService caches single VinBloque
 * records, each fetched from the same service by its Guid when requested.
 */
using System;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.Collections.Generic;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class VinBloquePdtUIService : UIServiceListeCacheBase<VinBloquePdtUIService, System.Guid, VinBloquePdt>
    {
        private static CacheDescription<Guid, VinBloquePdt> VinBloqueListeCacheDescription =
            new CacheDescription<Guid, VinBloquePdt>(ObjectScope.Session);

        protected override CacheDescription<Guid, VinBloquePdt> GetCacheDescription()
        {
            return VinBloqueListeCacheDescription;
        }

        public IEnumerable<VinBloquePdt> DonnerVinBloqueListe(Guid vinBloquePdtId, string typeDeBlocageId, DateTime dateDuJour, Guid entrFiscId, out BusinessResult br)
        {
            // The cached items are copied into a new list, so FindAll works on that copy and
            // returns yet another list. br comes from this read.
            List<VinBloquePdt> listVinBloque = new List<VinBloquePdt>();
            listVinBloque.AddRange(DonnerListe(out br));

            return listVinBloque.FindAll
                (delegate(VinBloquePdt vbpdt)
                {
                    // An item is kept only if every one of these holds: it has no due date, or one
                    // on or before the date part of dateDuJour; SoldeBloque is above zero; its
                    // type equals typeDeBlocageId ignoring case, or its Id equals vinBloquePdtId;
                    // and EntrFiscId matches. A matching Id still needs a valid due date, a
                    // positive balance and the same EntrFiscId. For example, a record with the
                    // right type but a SoldeBloque of 0 is excluded.
                    if ((!vbpdt.DtEcheance.HasValue || 
                        vbpdt.DtEcheance.Value <= dateDuJour.Date) &&
                        (vbpdt.SoldeBloque > 0) &&                        
                        (((vbpdt.TypeDeBlocageId.ToUpper() == typeDeBlocageId.ToUpper() ||
                        vbpdt.Id == vinBloquePdtId)))                          
                        && (vbpdt.EntrFiscId == entrFiscId))
                    {
                        return true;
                    }
                    return false;
                }
                );
        }

        protected override IEnumerable<VinBloquePdt> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ChargerListeVinBloquePdt(out br);
        }
    }

    public class VinBloqueUIService : UIServiceCacheBase<VinBloqueUIService, System.Guid, VinBloque>
    {
        private static CacheDescription<Guid, VinBloque> VinBloqueCacheDescription =
            new CacheDescription<Guid, VinBloque>(ObjectScope.Session);

        protected override CacheDescription<Guid, VinBloque> GetCacheDescription()
        {
            return VinBloqueCacheDescription;
        }

        /// <summary>
        /// Fetches a single VinBloque by its key through ChargerParId and passes that call's br
        /// back out.
        /// </summary>
        protected override VinBloque ChargerElement(Guid key, out BusinessResult br)
        {
            return ServiceProviderHelper<ISaisieVinBloqueService>.Instance.ChargerParId(key, out br);
        }
    }
}
