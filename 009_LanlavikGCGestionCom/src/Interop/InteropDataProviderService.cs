/*
 * Refreshes cached article entries by loading each requested article through the article interop
 * service. Charger builds a new InteropRequetesCache holding only the articles that could be
 * loaded, and merges any load violations into a single BusinessResult. The proxy exposes one
 * shared instance.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using System.Collections.Generic;
    using System;

    using Lanlavik.Data;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.GestionCom.Produits;

    public class InteropDataProviderServiceProxy
    {
        /// <summary>
        /// Created once, on first use of the proxy type, and shared by all callers.
        /// </summary>
        private static IInteropDataProviderService _instance = new InteropDataProviderService();

        private InteropDataProviderServiceProxy()
        {
        }

        /// <summary>
        /// Renvoi l'instance courante
        /// </summary>
        public static IInteropDataProviderService Instance
        {
            get
            {
                return _instance;
            }
        }
    }

    public class InteropDataProviderService : InteropServiceBase, IInteropDataProviderService
    {
        #region "InteropServiceBase"

        /// <summary>
        /// Méthode qui appelle les méthodes en fonction de la demande d'exécution
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">BusinessCallBackEventArg</param>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
        }

        #endregion
        #region Implémentation de IInteropDataProviderService

        /// <summary>
        /// Charger les donnees
        /// </summary>
        /// <param name="requetesCache">Requetes de cache</param>
        /// <param name="businessResult">Messages d'erreur</param>
        /// <returns>Requetes du cache rafraichies</returns>
        public InteropRequetesCache Charger(InteropRequetesCache requetesCache, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            InteropRequetesCache retour = new InteropRequetesCache();
            // A null or empty article list skips loading, so the result stays an empty cache with
            // a success result.
            if (requetesCache.ArticleRequeteCache != null && requetesCache.ArticleRequeteCache.Count > 0)
            {
                // Article
                retour.ArticleRequeteCache.AddRange(ChargerArticleRequeteCache(requetesCache.ArticleRequeteCache, businessResult));                
            }

            return retour;
        }

        #endregion

        #region "Methodes privées"

        /// <summary>
        /// Charger les articles par requete cache
        /// </summary>
        /// <param name="listeACharger">Articles a charger</param>
        /// <param name="businessResult">Messages d'erreur</param>
        /// <returns>liste des requetes</returns>
        public static List<ArticleRequeteCache> ChargerArticleRequeteCache(List<ArticleRequeteCache> listeACharger, BusinessResult businessResult)
        {
            BusinessResult br;
            List<ArticleRequeteCache> retour = new List<ArticleRequeteCache>();
            // Each article is loaded by its technical key, one interop call per entry, in list
            // order.
            foreach (var article in listeACharger)
            {
                var aCharger = ArticleInteropServiceProxy.Instance.ChargerArticleParId(article.CleTechnique, out br);
                // Violations from each load are added to the shared result, so the caller sees the
                // errors of every article, not only the last one.
                if (br.HasViolations())
                {
                    businessResult.Merge(br);
                }
                // An article that is not found is left out, so the returned list can be shorter
                // than the requested one.
                if (aCharger != null)
                {
                    ArticleRequeteCache articleCharge = new ArticleRequeteCache();
                    articleCharge.CleTechnique = article.CleTechnique;
                    articleCharge.Entite = aCharger;
                    retour.Add(articleCharge);
                }
            }

            return retour;
        }

        #endregion
    }
}
