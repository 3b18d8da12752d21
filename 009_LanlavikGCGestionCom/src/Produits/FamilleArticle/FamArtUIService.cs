/*
 * Supplies an application-scoped, Guid-keyed cache of FamArt to the base list-cache service, with
 * IFamArtService.ChargerListe as the loader. It adds a lookup by VinAlcId over the entries
 * returned by DonnerListeVisible.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public class FamArtUIService : UIServiceListeCacheBase<FamArtUIService, Guid, FamArt>
    {
        private static CacheDescription<Guid, FamArt> _famArtCacheDescription = new CacheDescription<Guid, FamArt>(ObjectScope.Application);

        protected override IEnumerable<FamArt> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IFamArtService>.Instance.ChargerListe(out br);
        }

        protected override CacheDescription<Guid, FamArt> GetCacheDescription()
        {
            return _famArtCacheDescription;
        }

        public BusinessResult<FamArt> DonnerFamArtParVinAlcId(Guid vinAlcId)
        {
            var result = new BusinessResult<FamArt>();

            BusinessResult<IEnumerable<FamArt>> dictFamArt = DonnerListeVisible();
            result.Merge(dictFamArt);

            // A failed list load is returned as is, with Value left unset.
            if (!result.IsSuccess)
            {
                return result;
            }
            // With no match, Value is null while the result stays successful. With several
            // matches, the first in list order wins.
            result.Value = dictFamArt.Value.FirstOrDefault(x => x.VinAlcId.IsEqual(vinAlcId));

            return result;
        }
    }
}
