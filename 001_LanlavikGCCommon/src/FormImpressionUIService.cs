using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Service pour la gestion des form imprression
    /// </summary>
    public class FormImpressionUIService : UIServiceListeCacheBase<FormImpressionUIService, EntityKey, FormImpression>
    {
        /// <summary>
        /// Session scope, unlike the other caches here, so print forms are kept per session and
        /// cleared by ViderCaches.
        /// </summary>
        private static CacheDescription<EntityKey, FormImpression> formImpressionCacheDescription = new CacheDescription<EntityKey, FormImpression>(ObjectScope.Session);

        /// <inheritdoc/>
        protected override IEnumerable<FormImpression> ChargerListe(out BusinessResult br)
        {
            // The base list load returns nothing; forms are only brought into the cache by type
            // through DonnerListeSuivantTypForm.
            br = new BusinessResult();
            return null;
        }

        /// <summary>
        /// Donne la liste des Formimpression par type Form
        /// </summary>
        /// <param name="typForm">type Form</param>
        /// <param name="formImpressionId">formImpression de l'élément suivant</param>
        /// <param name="businessResult">business result</param>
        /// <returns>Liste des FormImpression</returns>
        public FormImpression DonnerElementSuivantTypForm(string typForm, string formImpressionId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // Called for its side effect of filling the cache for this form type; its return value
            // is not used.
            this.DonnerListeSuivantTypForm(typForm, out businessResult);
            Requires.NotNull(businessResult, nameof(businessResult));
            if (businessResult.IsSuccess)
            {
                // Form id and type are compared case-sensitively; null is returned when the load
                // fails or no form matches.
                return this.Cache.Values.Where(item => item.FormImpressionId.Equals(formImpressionId, System.StringComparison.Ordinal) && item.TypForm.Equals(typForm, System.StringComparison.Ordinal)).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Donne la liste des Formimpression par type Form
        /// </summary>
        /// <param name="typForm">type Form</param>
        /// <param name="businessResult">business result</param>
        /// <returns>Liste des FormImpression</returns>
        public IEnumerable<FormImpression> DonnerListeSuivantTypForm(string typForm, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // Any cached form of this type counts as a hit, so once a type is loaded the service
            // is not called again for it until the cache is cleared.
            var res = this.Cache.Values.Where(item => item.TypForm.Equals(typForm, System.StringComparison.Ordinal));
            if (res.Any())
            {
                return res;
            }

            var liste = FormImpressionInteropServiceProxy.Instance.ChargerListeFormImpression(typForm, out businessResult);
            Requires.NotNull(businessResult, nameof(businessResult));
            if (businessResult.IsSuccess)
            {
                // Only a successful load is cached; the list is returned even when the load
                // failed.
                this.Cache.Add(liste);
            }

            return liste;
        }

        /// <inheritdoc/>
        protected override CacheDescription<EntityKey, FormImpression> GetCacheDescription()
        {
            return formImpressionCacheDescription;
        }

        /// <summary>
        /// Vide les caches de ce service
        /// </summary>
        public static void ViderCaches()
        {
            CacheHelper.ClearAllCache(formImpressionCacheDescription);
        }
    }
}
