// GC's own client cache service (Lanlavik GC client), missing from the first commit and written from its callers in
// part 015 (the Prestashop product-variant lookup and the product mapping screens), as its twin
// LangueExterneConnecteurUIService does for languages: the variants of a shop product are asked of the shop once, kept in
// the application cache, and given from there.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class DeclinaisonProduitConnecteurUIService : UIServiceListeCacheBase<DeclinaisonProduitConnecteurUIService, string, DeclinaisonProduitConnecteur>
    {
        private static readonly CacheDescription<string, DeclinaisonProduitConnecteur> DeclinaisonCacheDescription = new CacheDescription<string, DeclinaisonProduitConnecteur>(ObjectScope.Application);

        protected override CacheDescription<string, DeclinaisonProduitConnecteur> GetCacheDescription()
        {
            return DeclinaisonCacheDescription;
        }

        /// <summary>The variants of the filter's product on the filter's shop (asked of the shop when none is cached).</summary>
        public BusinessResult<IEnumerable<DeclinaisonProduitConnecteur>> ChargerListeAvecFiltre(PrestashopFiltre filtre)
        {
            var result = new BusinessResult<IEnumerable<DeclinaisonProduitConnecteur>>();
            if (!Cache.Values.Any(x => Concerne(x, filtre)))
            {
                result = PrestashopWebServiceHelper.ChargerListeDeclinaisonsParProduitConnecteur(filtre);
                if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                {
                    Cache.Add(result.Value);
                }
            }
            result.Value = Cache.Values.Where(x => Concerne(x, filtre)).ToList();
            return result;
        }

        private static bool Concerne(DeclinaisonProduitConnecteur declinaison, PrestashopFiltre filtre)
        {
            return GuidHelper.IsEqual(declinaison.ConnecteurId, filtre.ConnecteurId) && declinaison.CodeProduit == filtre.CodeProduitExterne;
        }
    }
}
