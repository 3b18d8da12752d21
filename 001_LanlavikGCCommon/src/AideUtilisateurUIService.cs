/*
 * Session-scoped cache, keyed by help type, of the user-help entries that the service reports as
 * to be displayed, with a query telling whether a given type is among them.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class AideUtilisateurUIService : UIServiceListeCacheBase<AideUtilisateurUIService, CommonCst.TypeAideUtilisateurEnum, AideUtilisateur>
    {
        /// <summary>
        /// A single static description is shared by every instance; ObjectScope.Session ties the
        /// cached list's lifetime to the session.
        /// </summary>
        private static CacheDescription<CommonCst.TypeAideUtilisateurEnum, AideUtilisateur> AideUtilisateurSocieCacheDescription = new CacheDescription<CommonCst.TypeAideUtilisateurEnum, AideUtilisateur>(ObjectScope.Session);

        protected override CacheDescription<CommonCst.TypeAideUtilisateurEnum, AideUtilisateur> GetCacheDescription()
        {
            return AideUtilisateurSocieCacheDescription;
        }

        protected override BusinessResult<IEnumerable<AideUtilisateur>> ChargerListe()
        {
            return ServiceProviderHelper<IAideUtilisateurService>.Instance.ChargerListeAideUtilisateurAAfficher();
        }



        /// <summary>
        /// Returns true when at least one cached entry has the requested type. When the list fails
        /// to load, its errors are merged into the result and Value is never set.
        /// </summary>
        public BusinessResult<bool> EstTypeAideUtilisateurAAfficher(CommonCst.TypeAideUtilisateurEnum typeAideUtilisateur)
        {
            var result = new BusinessResult<bool>();

            var uiListeAideUtilisateur = DonnerListe();
            result.Merge(uiListeAideUtilisateur);

            if (result.IsSuccess)
            {
                var aideUtilisateur = uiListeAideUtilisateur.Value.FirstOrDefault(aide => aide.TypeAideUtilisateur == typeAideUtilisateur);
                result.Value = aideUtilisateur != null;
            }

            return result;
        }

    }
}
