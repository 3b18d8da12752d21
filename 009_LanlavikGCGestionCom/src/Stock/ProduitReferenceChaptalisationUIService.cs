/*
 * Gives its base list-cache class a shared, DataProvider-scoped cache description and a loader for
 * the chaptalisation reference products. The loader rewraps the service's typed list result as the
 * enumerable result that the override signature requires.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ProduitReferenceChaptalisationUIService : UIServiceListeCacheBase<ProduitReferenceChaptalisationUIService, string, ProduitReferenceChaptalisation>
    {
        private static CacheDescription<string, ProduitReferenceChaptalisation> _produitReferenceChaptalisationCacheDescription = new CacheDescription<string, ProduitReferenceChaptalisation>(ComponentModel.ObjectScope.DataProvider);

        protected override CacheDescription<string, ProduitReferenceChaptalisation> GetCacheDescription()
        {
            return _produitReferenceChaptalisationCacheDescription;
        }

        protected override BusinessResult<IEnumerable<ProduitReferenceChaptalisation>> ChargerListe()
        {
            BusinessResult<List<ProduitReferenceChaptalisation>> resultat = ServiceProviderHelper<IProduitReferenceChaptalisationService>.Instance.ChargerListe();
            BusinessResult<IEnumerable<ProduitReferenceChaptalisation>> retour = new BusinessResult<IEnumerable<ProduitReferenceChaptalisation>>();
            // Merging copies the service status into the new result. The list is attached only on
            // success, so after a failure Value is left unset and only the status tells the caller
            // what happened.
            retour.Merge(resultat);
            if (retour.IsSuccess == true)
                retour.Value = resultat.Value;
            return retour;
        }
    }
}
