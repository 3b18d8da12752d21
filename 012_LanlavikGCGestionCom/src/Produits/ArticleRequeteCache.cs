using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Requete de cache des articles
    /// Concerne la lecture/écriture du cache
    /// </summary> 
    public class ArticleRequeteCache : RequeteCacheBase<Guid, Article>
    {
        #region prop

        #endregion

        #region ctor

        #endregion

        #region méthodes

        #endregion
    }
}
