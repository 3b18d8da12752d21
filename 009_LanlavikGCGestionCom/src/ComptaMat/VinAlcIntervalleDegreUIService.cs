// Missing from the first commit, written from its callers (part 005's regional settings' checks and part 015's family entry,
// which check a wine's tax label against the degrees it takes): the client cache of each wine/spirit's degree range, read
// from the hosted IVinAlcService (part 004) one wine at a time.
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class VinAlcIntervalleDegreUIService : UIAncServiceCacheBase<VinAlcIntervalleDegreUIService, Guid, VinAlcIntervalleDegre>
    {
        private static readonly CacheDescription<Guid, VinAlcIntervalleDegre> VinAlcIntervalleDegreCacheDescription = new CacheDescription<Guid, VinAlcIntervalleDegre>(ObjectScope.Session);

        protected override CacheDescription<Guid, VinAlcIntervalleDegre> GetCacheDescription()
        {
            return VinAlcIntervalleDegreCacheDescription;
        }

        protected override VinAlcIntervalleDegre ChargerElement(Guid vinAlcId, out BusinessResult br)
        {
            return ServiceProviderHelper<IVinAlcService>.Instance.ChargerVinAlcIntervalleDegre(vinAlcId, out br);
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public VinAlcIntervalleDegreUIService VinAlcIntervalleDegreUIService
        {
            get { return InstanceFor<VinAlcIntervalleDegreUIService>(VinAlcIntervalleDegreUIService.DefaultDescription); }
        }
    }
}
