using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Cuverie.Parametres.Lookup
{
    /// <summary>
    /// Liste de choix des produits additionnels (clé : Id du produit), lus par le service des produits additionnels du
    /// client (ProduitAdditionnelUIService) selon le filtre des appelants (gestion de stock, type, famille).
    /// </summary>
    public class ProduitAdditionnelLookupModule : UICustomLookupModule<ProduitAdditionnelLookupModule, PdtAdditionnel, Guid, PdtAdditionnelLookupFilter>
    {
        protected override IEnumerable<PdtAdditionnel> LoadEntities()
        {
            BusinessResult<IEnumerable<PdtAdditionnel>> res = InstanceFor<ProduitAdditionnelUIService>(ProduitAdditionnelUIService.DefaultDescription).DonnerListeFiltre(Entity == null ? null : Entity.Params);
            ThrowBusinessResult(res);
            return res.Value == null ? null : res.Value.ToList();
        }

        protected override PdtAdditionnel KeyToEntity(Guid key)
        {
            BusinessResult res;
            PdtAdditionnel produit = InstanceFor<ProduitAdditionnelUIService>(ProduitAdditionnelUIService.DefaultDescription).DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return produit;
        }

        protected override string ViewToText(EntityViewBase<PdtAdditionnel> view)
        {
            return view.Entity.Code;
        }
    }
}
