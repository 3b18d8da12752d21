// Missing from the first commit, written from its caller (part 005's DAI print, which prints the label of a taxable
// product category): the client cache of the taxable product categories, loaded from IDroitsTaxesService (part 004).
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class CategPdtImposableUIService : UIServiceListeCacheBase<CategPdtImposableUIService, string, CategPdtImposable>
    {
        private static readonly CacheDescription<string, CategPdtImposable> CategPdtImposableCacheDescription = new CacheDescription<string, CategPdtImposable>(ObjectScope.Session);

        protected override CacheDescription<string, CategPdtImposable> GetCacheDescription()
        {
            return CategPdtImposableCacheDescription;
        }

        protected override IEnumerable<CategPdtImposable> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeCategPdtImposable(out br);
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public CategPdtImposableUIService CategPdtImposableUIService
        {
            get { return InstanceFor<CategPdtImposableUIService>(CategPdtImposableUIService.DefaultDescription); }
        }
    }
}
