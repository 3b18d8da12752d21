// Missing from the first commit, written from its caller (part 005's regional settings' checks, which hand the INAO lookups of
// each wine/spirit the domain's production municipalities): the client cache of the production municipalities of the domain,
// read from the hosted ICommuneProductionService (part 004).
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class CommuneProductionUIService : UIServiceListeCacheBase<CommuneProductionUIService, int, CommuneProduction>
    {
        private static readonly CacheDescription<int, CommuneProduction> CommuneProductionCacheDescription = new CacheDescription<int, CommuneProduction>(ObjectScope.Session);

        protected override CacheDescription<int, CommuneProduction> GetCacheDescription()
        {
            return CommuneProductionCacheDescription;
        }

        protected override IEnumerable<CommuneProduction> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<ICommuneProductionService>.Instance.ChargerListeCommunesProduction(out br);
        }

        /// <summary>The production municipalities of the domain, from the cached list.</summary>
        public BusinessResult<List<CommuneProduction>> DonnerListeCommunesProduction()
        {
            BusinessResult br;
            IEnumerable<CommuneProduction> liste = DonnerListe(out br);
            var resultat = new BusinessResult<List<CommuneProduction>> { Value = liste == null ? null : liste.ToList() };
            resultat.Merge(br);
            return resultat;
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public CommuneProductionUIService CommuneProductionUIService
        {
            get { return InstanceFor<CommuneProductionUIService>(CommuneProductionUIService.DefaultDescription); }
        }
    }
}
