// Missing from the first commit, written from its caller (the bottling view, which sets the filter of the cellar product
// obtained by a run when the lookup opens): the lookup of the cellar's products (key: the product's Id), read by the
// cellar's product service of the client (ProduitUIService) and limited by the filter (ProduitLookupFilterRules).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Cuverie.Lookup
{
    public class ProduitLookupModule : UICustomLookupModule<ProduitLookupModule, Produit, Guid, ProduitLookupFilter>
    {
        protected override IEnumerable<Produit> LoadEntities()
        {
            BusinessResult res;
            ProduitLookupFilter filtre = Entity == null ? null : Entity.Params;
            IEnumerable<Produit> produits = filtre == null
                ? InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerListeVisible(out res)
                : InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerListeVisible(filtre, out res);
            ThrowBusinessResult(res);
            return produits;
        }

        protected override Produit KeyToEntity(Guid key)
        {
            BusinessResult res;
            Produit produit = InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return produit;
        }

        protected override string ViewToText(EntityViewBase<Produit> view)
        {
            return view.Entity.Libelle;
        }
    }
}
