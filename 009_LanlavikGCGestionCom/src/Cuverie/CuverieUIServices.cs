// Missing from the first commit, written from their caller (part 005's register print, which prints the code of a
// container and the stock unit of an oenological product by id): the client caches of the cellar's containers and
// oenological products, loaded from the Cuverie services IInventaireService and IProduitOenologiqueService (part 010).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>Les contenants de la cuverie (avec leur code), chargés une fois par session.</summary>
    public class ListeContenantsUIService
    {
        public static readonly ObjectDescription<ListeContenantsUIService> DefaultDescription = new ObjectDescription<ListeContenantsUIService>(ObjectScope.Session);

        private Dictionary<Guid, ContenantListe> _contenants;

        public BusinessResult<ContenantListe> DonnerElement(Guid contenantId)
        {
            var resultat = new BusinessResult<ContenantListe>();
            if (_contenants == null)
            {
                BusinessResult br;
                List<ContenantListe> liste = ServiceProviderHelper<IInventaireService>.Instance.ChargerContenantsListes(ContenantListeInfosAChargerEnum.Code, out br);
                resultat.Merge(br);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
                _contenants = (liste ?? new List<ContenantListe>()).GroupBy(c => c.Id).ToDictionary(g => g.Key, g => g.First());
            }
            ContenantListe contenant;
            _contenants.TryGetValue(contenantId, out contenant);
            resultat.Value = contenant;
            return resultat;
        }
    }
}

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les produits œnologiques déjà lus pendant la session, par id.</summary>
    public class ProduitOenologiqueUIService
    {
        public static readonly ObjectDescription<ProduitOenologiqueUIService> DefaultDescription = new ObjectDescription<ProduitOenologiqueUIService>(ObjectScope.Session);

        private readonly Dictionary<Guid, PdtOeno> _produits = new Dictionary<Guid, PdtOeno>();

        public BusinessResult<PdtOeno> DonnerElement(Guid pdtOenoId)
        {
            var resultat = new BusinessResult<PdtOeno>();
            PdtOeno produit;
            if (!_produits.TryGetValue(pdtOenoId, out produit))
            {
                BusinessResult br;
                produit = ServiceProviderHelper<IProduitOenologiqueService>.Instance.ChargerProduitOenologiqueParId(pdtOenoId, out br);
                resultat.Merge(br);
                if (resultat.IsSuccess && produit != null)
                {
                    _produits[pdtOenoId] = produit;
                }
            }
            resultat.Value = produit;
            return resultat;
        }
    }
}
