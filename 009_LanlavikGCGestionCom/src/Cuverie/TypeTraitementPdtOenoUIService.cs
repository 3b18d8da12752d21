// Missing from the first commit, written from its callers (part 015's miscellaneous movements entry, which reads whether an
// oenological product's treatment type gives an excise-accounting movement): the client cache of the oenological treatment
// types, loaded from the hosted IProduitOenologiqueService (part 006).
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class TypeTraitementPdtOenoUIService : UIServiceListeCacheBase<TypeTraitementPdtOenoUIService, string, TypeTraitementPdtOeno>
    {
        private static readonly CacheDescription<string, TypeTraitementPdtOeno> TypeTraitementPdtOenoCacheDescription = new CacheDescription<string, TypeTraitementPdtOeno>(ObjectScope.Session);

        protected override CacheDescription<string, TypeTraitementPdtOeno> GetCacheDescription()
        {
            return TypeTraitementPdtOenoCacheDescription;
        }

        protected override BusinessResult<IEnumerable<TypeTraitementPdtOeno>> ChargerListe()
        {
            BusinessResult<List<TypeTraitementPdtOeno>> resultat = ServiceProviderHelper<IProduitOenologiqueService>.Instance.ChargerListeTypeTraitementPdtOeno();
            var retour = new BusinessResult<IEnumerable<TypeTraitementPdtOeno>>();
            retour.Merge(resultat);
            if (retour.IsSuccess)
                retour.Value = resultat.Value;
            return retour;
        }
    }
}
