using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Entité permettant de transporter les infos sur les requêtes cache pour les stocks
    /// </summary>
    [DataContract]
    public class StockRequetesCache : Common.RequetesCacheBase
    {
        #region Propriétés

        /// <summary>
        /// Cache-request lists start empty rather than null, so callers can add to them directly.
        /// </summary>
        private List<EmplacementRequeteCache> _emplacementRequeteCache = new List<EmplacementRequeteCache>();
        /// <summary>
        /// Requêtes cache pour les emplacements
        /// </summary>
        [DataMember]
        public List<EmplacementRequeteCache> EmplacementRequeteCache
        {
            get { return _emplacementRequeteCache; }
            // Private setter: the serializer may replace the list, other code may not.
            private set { _emplacementRequeteCache = value; }
        }

        /// <summary>
        /// Same never-null list pattern as the emplacement cache.
        /// </summary>
        private List<DepotSocieteRequeteCache> _depotSocieteRequeteCache = new List<DepotSocieteRequeteCache>();
        /// <summary>
        /// Requêtes cache pour les dépots
        /// </summary>
        [DataMember]
        public List<DepotSocieteRequeteCache> DepotSocieteRequeteCache
        {
            get { return _depotSocieteRequeteCache; }
            private set { _depotSocieteRequeteCache = value; }
        }
        #endregion

    }
}
