// Missing from the first commit, written from their caller (part 005's register print, which prints the code of a
// container and the stock unit of an oenological product by id): the client caches of the cellar's containers and
// oenological products, loaded from the Cuverie services IInventaireService and IProduitOenologiqueService (part 010).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>Les contenants de la cuverie (avec leur code), chargés une fois (seuls ou avec les données de référence de la cuverie).</summary>
    public partial class ListeContenantsUIService : UIServiceListeCacheBase<ListeContenantsUIService, Guid, ContenantListe>
    {
        private static readonly CacheDescription<Guid, ContenantListe> _contenantsCacheDescription = new CacheDescription<Guid, ContenantListe>(ObjectScope.Session);

        protected override CacheDescription<Guid, ContenantListe> GetCacheDescription()
        {
            return _contenantsCacheDescription;
        }

        protected override IEnumerable<ContenantListe> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IInventaireService>.Instance.ChargerContenantsListes(ContenantListeInfosAChargerEnum.Code, out br);
        }
    }
}

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les produits œnologiques : la liste est chargée une fois (seule ou avec les données de référence de la cuverie) ; un produit absent est lu seul.</summary>
    public class ProduitOenologiqueUIService : UIServiceListeCacheBase<ProduitOenologiqueUIService, Guid, PdtOeno>
    {
        private static readonly CacheDescription<Guid, PdtOeno> _produitsCacheDescription = new CacheDescription<Guid, PdtOeno>(ObjectScope.Session);

        protected override CacheDescription<Guid, PdtOeno> GetCacheDescription()
        {
            return _produitsCacheDescription;
        }

        protected override PdtOeno ChargerElement(Guid key, out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitOenologiqueService>.Instance.ChargerProduitOenologiqueParId(key, out br);
        }

        protected override IEnumerable<PdtOeno> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IProduitOenologiqueService>.Instance.ChargerProduitsOenologiques(out br);
        }
    }
}
