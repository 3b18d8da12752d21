/*
 * Holds the single ParamArticle of general article settings in an application-scope entity cache,
 * loaded through the article interop proxy. The cache type is keyed by int, but no key is involved
 * in loading.
 */
using System;
using Lanlavik.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ParamArticleUIService : UIServiceEntityCacheBase<ParamArticleUIService, int, ParamArticle>
    {
        private static CacheDescription<int, ParamArticle> _paramArticleCacheDescription =
        new CacheDescription<int, ParamArticle>(ObjectScope.Application);

        #region Gestion du cache sur l'ui

        protected override CacheDescription<int, ParamArticle> GetCacheDescription()
        {
            return _paramArticleCacheDescription;
        }

        /// <summary>
        /// Takes no key: the one ParamArticle comes from ChargerParametreGeneralArticle, and that
        /// call's br is passed out.
        /// </summary>
        protected override ParamArticle ChargerElement(out BusinessResult br)
        {
            return ArticleInteropServiceProxy.Instance.ChargerParametreGeneralArticle(out br);

        }
        #endregion
    }
}
