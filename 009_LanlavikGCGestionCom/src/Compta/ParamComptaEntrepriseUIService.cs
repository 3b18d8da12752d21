/*
 * Supplies the per-company accounting parameters to a list service that caches them. The base
 * class receives a cache description and a loader. The loader fetches the list from
 * IParamGenComptaService and rewraps it in the result type the base class expects.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.ServiceModel;

    /// <summary>
    ///     Service pour la gestion des paramètres comptables par entreprise
    /// </summary>
    public class ParamComptaEntrepriseUIService : UIServiceListeCacheBase<ParamComptaEntrepriseUIService, System.Guid, ParamComptaEntreprise>
    {
        private static CacheDescription<System.Guid, ParamComptaEntreprise> _paramComptaEntrepriseCacheDescription = new CacheDescription<System.Guid, ParamComptaEntreprise>(
            ObjectScope.PerResolve);

        protected override CacheDescription<System.Guid, ParamComptaEntreprise> GetCacheDescription()
        {
            return _paramComptaEntrepriseCacheDescription;
        }

        protected override BusinessResult<IEnumerable<ParamComptaEntreprise>> ChargerListe()
        {
            BusinessResult<List<ParamComptaEntreprise>> businessResult = ServiceProviderHelper<IParamGenComptaService>.Instance.ChargerParamComptaEntreprise();
            // The List-typed result is turned into an IEnumerable-typed one by merging its errors
            // and messages and then assigning the same list as the value. On failure the value is
            // whatever the service returned, possibly null.
            BusinessResult<IEnumerable<ParamComptaEntreprise>> result = new BusinessResult<IEnumerable<ParamComptaEntreprise>>();
            result.Merge(businessResult);
            result.Value = businessResult.Value;
            return result;
        }
    }
}
