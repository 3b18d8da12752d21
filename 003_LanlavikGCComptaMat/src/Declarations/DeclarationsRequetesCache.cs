/*
 * Extends the shared request cache base with three lists of cached requests: campaigns,
 * declarations and monthly declaration history per fiscal entity. Each list is created with the
 * object and has only a private setter, so callers add to these lists and cannot replace them.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

using Lanlavik.GC.Common;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Ecriture;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DeclarationsRequetesCache : RequetesCacheBase
    {
        /// <summary>
        /// Exposes the list itself, so additions by a caller are visible to anyone holding this
        /// cache.
        /// </summary>
        [DataMember]
        public List<CampagneRequeteCache> CampagneRequeteCache
        {
            get { return _CampagneRequeteCache; }
            private set { _CampagneRequeteCache = value; }
        }
        private List<CampagneRequeteCache> _CampagneRequeteCache = new List<CampagneRequeteCache>();

        [DataMember]
        public List<DRMRequeteCache> DRMRequeteCache
        {
            get { return _DRMRequeteCache; }
            private set { _DRMRequeteCache = value; }
        }
        private List<DRMRequeteCache> _DRMRequeteCache = new List<DRMRequeteCache>();

        [DataMember]
        public List<EntrFiscMoisHistoDRMRequeteCache> EntrFiscMoisHistoDRMRequeteCache
        {
            get { return _entrFiscMoisHistoDRMRequeteCache; }
            private set { _entrFiscMoisHistoDRMRequeteCache = value; }
        }
        private List<EntrFiscMoisHistoDRMRequeteCache> _entrFiscMoisHistoDRMRequeteCache = new List<EntrFiscMoisHistoDRMRequeteCache>();

        /// <summary>
        /// Empty constructor; the lists are already created by their field initializers before it
        /// runs.
        /// </summary>
        public DeclarationsRequetesCache()
        {}
    }
}
