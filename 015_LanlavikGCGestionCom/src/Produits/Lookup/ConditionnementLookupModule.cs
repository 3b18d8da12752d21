using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>
    /// Liste de choix des conditionnements visibles (clé : Id du conditionnement), lus par le service des conditionnements
    /// du client (ConditionnementUIService) et filtrés par le filtre des appelants (logés / non logés).
    /// </summary>
    public class ConditionnementLookupModule : UICustomLookupModule<ConditionnementLookupModule, Conditionnement, Guid, ConditionnementLookupFilter>
    {
        protected override IEnumerable<Conditionnement> LoadEntities()
        {
            BusinessResult res;
            IEnumerable<Conditionnement> conditionnements = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerListeVisible(Entity == null ? null : Entity.Params, out res);
            ThrowBusinessResult(res);
            return conditionnements == null ? null : conditionnements.ToList();
        }

        protected override Conditionnement KeyToEntity(Guid key)
        {
            BusinessResult res;
            Conditionnement conditionnement = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return conditionnement;
        }

        protected override string ViewToText(EntityViewBase<Conditionnement> view)
        {
            return view.Entity.Code;
        }
    }
}
