using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>
    /// Liste de choix des produits en stock (clé : EntityKey du produit : produit, conditionnement, millésime, cuvée,
    /// état fiscal logé, unité de stock), lus par le service de stock (ChargerListeProduit) selon le filtre des appelants
    /// (ProduitListeFilter) ; un produit est relu par le service des produits-liste du client (ProduitListeUIService).
    /// </summary>
    public partial class ProduitListeLookupModule : UICustomLookupModule<ProduitListeLookupModule, ProduitListe, ProduitListeView, EntityKey, ProduitListeFilter, ProduitListeFilterView>
    {
        protected override IEnumerable<ProduitListe> LoadEntities()
        {
            BusinessResult res;
            List<ProduitListe> produits = StockServiceProxy.Instance.ChargerListeProduit(Entity.Params, out res);
            ThrowBusinessResult(res);
            return produits;
        }

        protected override ProduitListe KeyToEntity(EntityKey key)
        {
            if (key == null)
            {
                return null;
            }
            BusinessResult res;
            ProduitListe produit = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitListeUIService.DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return produit;
        }

        protected override EntityKey EntityToKey(ProduitListe entity)
        {
            return entity == null ? null : EntityKey.Create(entity);
        }

        protected override string ViewToText(ProduitListeView view)
        {
            return view.Entity.Code;
        }
    }
}
