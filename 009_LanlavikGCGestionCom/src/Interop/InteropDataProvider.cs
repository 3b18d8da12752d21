namespace Lanlavik.GC.GestionCom.Interop
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Produits;

    /// <summary>
    /// Loads missing cached articles through the interop service and feeds them into the article UI
    /// cache.
    /// </summary>
    public class InteropDataProvider : DataProviderGCBase<InteropDataProvider, InteropRequetesCache>
    {
        #region "UIServiceBase"

        /// <summary>
        /// Le service UI article
        /// </summary>
        public ArticleUIService ArticleUIService
        {
            get 
            {
                return InstanceFor<ArticleUIService>(ArticleUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Le service UI ParamArticle
        /// </summary>
        public ParamArticleUIService ParamArticleUIService
        {
            get
            {
                return InstanceFor<ParamArticleUIService>(ParamArticleUIService.DefaultDescription);
            }
        }

        #endregion

        #region "Overrides"

        /// <summary>
        /// <para>Rechercher le paris suivant les paramètres passés dans la requête cache.</para>
        /// </summary>
        /// <param name="requetesCache">La requeteCache.</param>
        /// <param name="businessResult">Les messages</param>
        protected override void ChargerRequetesCache(InteropRequetesCache requetesCache, out BusinessResult businessResult)
        {
            // Any error from the load is returned through businessResult, and the cache is still
            // filled with whatever was loaded.
            var retourArticleRequeteCache = InteropDataProviderServiceProxy.Instance.Charger(requetesCache, out businessResult);

            #region "Articles"

            this.ArticleUIService.AjouterRequeteCacheAuCache(retourArticleRequeteCache.ArticleRequeteCache);

            #endregion

        }

        /// <summary>
        /// <para>Indique s'il faut faire un appel au service de rafraichissement de la requête cache.</para>
        /// </summary>
        /// <param name="requetesCache">Requêtes cache.</param>
        /// <returns>Vrai si il faut faire un appel au service de rafraichissement.</returns>
        protected override bool RechercherDonneesManquantes(InteropRequetesCache requetesCache)
        {
            // Returns true when the article UI cache still lacks some of the requested entries.
            return this.ArticleUIService.DonnerRequeteCacheACharger(requetesCache.ArticleRequeteCache);
        }

        #endregion
    }
}
