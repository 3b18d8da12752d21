using CFGIP.General.Contracts;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Service de type windows associé à la gestion du cache des paramètres de caisse
    /// </summary>
    public class ParamGenCaisseUIService : UIServiceListeCacheBase<ParamGenCaisseUIService, EntityKey, ParamGenCaisse>
    {
        #region Implémentation de UIServiceListeCacheBase

        #region GetCacheDescription

        /// <summary>
        /// <see cref="UIServiceCacheBase{TObject,TKey,TValue}.GetCacheDescription"/>
        /// </summary>
        protected override CacheDescription<EntityKey, ParamGenCaisse> GetCacheDescription()
        {
            // The description is static and scoped to the connection, so every instance on one
            // connection shares one cached list.
            return paramGenCaisseCacheDescription;
        }

        #endregion GetCacheDescription

        /// <summary>
        /// Le cache doit il être invalidé ?
        /// </summary>
        public bool CacheInvalide
        {
            // Starts true and is only ever set to true here; nothing in this class resets it to
            // false.
            get { return _cacheInvalide; }
            private set { _cacheInvalide = value; }
        }

        #region ChargerListe

        /// <summary>
        /// <see cref="UIServiceListeCacheBase{TObject,TKey,TValue}.ChargerListe"/>
        /// </summary>
        protected override BusinessResult<IEnumerable<ParamGenCaisse>> ChargerListe()
        {
            // The server result is merged first so its errors travel with the answer; the list is
            // copied only on success and otherwise stays null.
            BusinessResult<IEnumerable<ParamGenCaisse>> result = new BusinessResult<IEnumerable<ParamGenCaisse>>();
            BusinessResult<List<ParamGenCaisse>> brListeParamGenCaisse = ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerListeParamGenCaisse();

            result.Merge(brListeParamGenCaisse);
            if (result.IsSuccess)
            {
                result.Value = brListeParamGenCaisse.Value;
            }

            return result;
        }

        #endregion ChargerListe

        #region InvaliderListe

        /// <summary>
        /// Invalider la liste des paramétres de caisse
        /// </summary>
        public void InvaliderListe()
        {
            // Clears the cached list in the base class and then raises the flag, so callers
            // reading CacheInvalide see the invalidation.
            base.InvaliderListe();
            CacheInvalide = true;
        }

        #endregion InvaliderListe

        #endregion Implémentation de UIServiceListeCacheBase

        #region DonnerElementParSiteId

        /// <summary>
        /// Retourne les paramétres de site pour un site donné
        /// </summary>
        /// <param name="siteId">identifiant du site</param>
        /// <returns>Valeur</returns>
        public BusinessResult<ParamGenCaisse> DonnerElementParSiteId(Guid siteId)
        {
            BusinessResult<ParamGenCaisse> result = new BusinessResult<ParamGenCaisse>();
            // Works from the cached list, which loads from the server only when the cache is empty
            // or invalidated.
            BusinessResult<IEnumerable<ParamGenCaisse>> brListeParamGenCaisse = DonnerListe();
            result.Merge(brListeParamGenCaisse);

            // On failure or a null list the result keeps the merged errors and a null Value.
            if (brListeParamGenCaisse.IsSuccess && brListeParamGenCaisse.Value != null)
            {
                // Only the Id of the first entry for the site is taken; if several entries share a
                // site, later ones are ignored.
                Guid paramGenCaisseId = brListeParamGenCaisse.Value.Where(x => GuidHelper.IsEqual(x.SiteId, siteId)).Select(x => x.Id).FirstOrDefault();
                // An unknown site gives Guid.Empty here, and the method then returns success with
                // a null Value instead of an error.
                if (!GuidHelper.IsNullOrEmpty(paramGenCaisseId))
                {
                    // The key is built from Id and SiteId, so both must match how the cache keys
                    // its entries or the lookup misses.
                    ParamGenCaisse paramGenCaisse = new ParamGenCaisse {Id = paramGenCaisseId, SiteId = siteId};
                    BusinessResult<ParamGenCaisse> br = DonnerElement(EntityKey.Create(paramGenCaisse));

                    result.Merge(br);
                    // A null element from the cache leaves Value null even when the result is a
                    // success.
                    if (result.IsSuccess && br.Value != null)
                    {
                        result.Value = br.Value;
                    }
                }
            }

            return result;
        }

        #endregion DonnerElementParSiteId

        #region DonnerElementPourSite

        /// <summary>
        /// Retourne les paramétres de site pour un site donné
        /// </summary>
        /// <param name="siteId">identifiant du site</param>
        /// <returns>Valeur</returns>
        public BusinessResult<ParamGenCaisse> DonnerElementPourSite(Guid siteId)
        {
            // Same lookup under another name; both must stay in step.
            return DonnerElementParSiteId(siteId);
        }

        #endregion DonnerElementPourSite

        #region DonnerListeTPVCategorieMvtEspeceUtilisable

        /// <summary>
        /// Permet de retourner la liste des types entry utilisables à l'entrée, les types entry utilisables à la sortie ou les types entry utilisables
        /// mixte (entrée et sortie).
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="entrepriseFacturanteId">EntrepriseFacturante</param>
        /// <param name="typeCategorieCaisse">Type de categorie à ramener</param>
        /// <returns>Liste de TPVCategorieMvtEspece utilisable</returns>
        public BusinessResult<IEnumerable<TPVCategorieMvtEspece>> DonnerListeTPVCategorieMvtEspeceUtilisable(Guid siteId, Guid entrepriseFacturanteId, TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse)
        {
            BusinessResult<IEnumerable<TPVCategorieMvtEspece>> result = new BusinessResult<IEnumerable<TPVCategorieMvtEspece>>();
            // Failures and unknown sites both end with a null Value, so callers must check Value
            // as well as IsSuccess.
            BusinessResult<ParamGenCaisse> brParamGenCaisse = DonnerElementParSiteId(siteId);
            result.Merge(brParamGenCaisse);

            if (result.IsSuccess && brParamGenCaisse.Value != null)
            {
                // The filter is deferred and runs over the cached list each time it is enumerated.
                // Categories marked unusable are dropped; the type and billing company must match
                // exactly.
                result.Value = brParamGenCaisse.Value.ListeCategorieMvtEspece.Where(t => t.EstInutilisable == false 
                                                                                    && t.TypeCategorieCaisse == typeCategorieCaisse
                                                                                    && object.Equals(t.EntrepriseFacturanteId, entrepriseFacturanteId));
            }
            return result;
        }

        #endregion DonnerListeTPVCategorieMvtEspeceUtilisable

        #region DonnerListeTPVCategorieMvtEspece

        /// <summary>
        /// Permet de retourner la liste des types entry utilisables à l'entrée ou des types entry utilisables
        /// mixte (entrée et sortie).
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="entrepriseFacturanteId">EntrepriseFacturante</param>
        /// <param name="typeCategorieCaisse">Type de categorie à ramener</param>
        /// <returns>Liste de TPVCategorieMvtEspece</returns>
        public BusinessResult<IEnumerable<TPVCategorieMvtEspece>> DonnerListeTPVCategorieMvtEspece(Guid siteId, Guid entrepriseFacturanteId, TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse)
        {
            BusinessResult<IEnumerable<TPVCategorieMvtEspece>> result = new BusinessResult<IEnumerable<TPVCategorieMvtEspece>>();
            BusinessResult<ParamGenCaisse> brParamGenCaisse = DonnerElementParSiteId(siteId);
            result.Merge(brParamGenCaisse);

            if (result.IsSuccess && brParamGenCaisse.Value != null)
            {
                // Same as the usable version but keeps unusable categories, for example to show
                // historic movements.
                result.Value = brParamGenCaisse.Value.ListeCategorieMvtEspece.Where(t => t.TypeCategorieCaisse == typeCategorieCaisse
                                                                                  && object.Equals(t.EntrepriseFacturanteId, entrepriseFacturanteId));
            }
            return result;
        }

        #endregion DonnerListeTPVCategorieMvtEspece

        #region DonnerTPVCategorieMvtEspece

        /// <summary>
        /// Permet de retourner une catégorie d'espèce à partir de son Id
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="categorieId">Id de la catégorie</param>
        /// <returns>TPVCategorieMvtEspece</returns>
        public BusinessResult<TPVCategorieMvtEspece> DonnerTPVCategorieMvtEspece(Guid siteId, Guid categorieId)
        {
            BusinessResult<TPVCategorieMvtEspece> result = new BusinessResult<TPVCategorieMvtEspece>();
            BusinessResult<ParamGenCaisse> brParamGenCaisse = DonnerElementParSiteId(siteId);
            result.Merge(brParamGenCaisse);

            if (result.IsSuccess && brParamGenCaisse.Value != null)
            {
                // Returns null when the category is not in this site's settings, even though the
                // result is a success.
                result.Value = brParamGenCaisse.Value.ListeCategorieMvtEspece.FirstOrDefault(t => object.Equals(t.Id, categorieId));
            }
            return result;
        }
        #endregion DonnerTPVCategorieMvtEspece

        // booleen indiquant si le cache doit être invalidé
        private bool _cacheInvalide = true;

        /// <summary>
        /// Connection scope means the settings are reloaded for each new connection.
        /// </summary>
        private static CacheDescription<EntityKey, ParamGenCaisse> paramGenCaisseCacheDescription = new CacheDescription<EntityKey, ParamGenCaisse>(ObjectScope.Connection);
    }
}
