/*
 * Data contract that extends Common.RequetesCacheBase with a list of ArticleRequeteCache entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Json;

using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract]
    public class InteropRequetesCache : Common.RequetesCacheBase
    {
        #region Attributs privés

        /// <summary>
        /// The list starts empty when the object is built with new. Its private setter lets the
        /// serializer assign the list from the payload, while callers can only add or remove
        /// entries.
        /// </summary>
        private List<ArticleRequeteCache> _articleRequeteCache = new List<ArticleRequeteCache>();
 
        #endregion

        #region Attributs publics

        ///<summary>
        /// Liste d'objets ArticleRequeteCache
        /// </summary>
        [DataMember]
        public List<ArticleRequeteCache> ArticleRequeteCache
        {
            get { return _articleRequeteCache; }
            private set { _articleRequeteCache = value; }
        }
        #endregion
    }
}
