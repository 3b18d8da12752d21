/*
 * Supplies an application-scoped, Guid-keyed cache of FamArtListe entries to the base list-cache
 * service. The entries are loaded through IProduitService.ChargerListeProduitVrac rather than a
 * general product list. It adds a code lookup over the entries that DonnerListeVisible returns,
 * and it returns a load failure before any search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Dao;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitVracVinAlcUIService : UIServiceListeCacheBase<ProduitVracVinAlcUIService, Guid, FamArtListe>
    {
        private static CacheDescription<Guid, FamArtListe> _produitVracVinAlcCacheDescription = new CacheDescription<Guid, FamArtListe>(ObjectScope.Application);

        protected override IEnumerable<FamArtListe> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitService>.Instance.ChargerListeProduitVrac(out br);
        }

        protected override CacheDescription<Guid, FamArtListe> GetCacheDescription()
        {
            return _produitVracVinAlcCacheDescription;
        }

        public BusinessResult<FamArtListe> DonnerElementParCode(string code)
        {
            var result = new BusinessResult<FamArtListe>();

            var famArtList = this.DonnerListeVisible();
            result.Merge(famArtList);
            if (!result.IsSuccess)
            {
                return result;
            }

            // The comparison is ordinal and case-sensitive, so "ab" does not match "AB". A null
            // code matches only an entry whose Code is null. When nothing matches, Value is null
            // but the result still succeeds.
            result.Value = famArtList.Value.FirstOrDefault(famArt => string.Equals(code, famArt.Code, StringComparison.Ordinal));
            return result;
        }
    }
}
