/*
 * Serializable bundle of cached INAO queries that extends RequetesCacheBase with one list per
 * level of the tree: appellations, denominations and products. Each list holds RequeteCacheBase
 * entries keyed by integer. Every list starts empty and has a private setter, so callers add
 * entries rather than replace whole lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class ParametreComptaMatRequetesCache : RequetesCacheBase
    {
        [DataMember]
        public List<INAOAppellationRequeteCache> INAOAppellationRequeteCache { get { return _INAOAppellationRequeteCache; } private set { _INAOAppellationRequeteCache = value; } }
        private List<INAOAppellationRequeteCache> _INAOAppellationRequeteCache = new List<INAOAppellationRequeteCache>();

        [DataMember]
        public List<INAODenominationRequeteCache> INAODenominationRequeteCache { get { return _INAODenominationRequeteCache; } private set { _INAODenominationRequeteCache = value; } }
        private List<INAODenominationRequeteCache> _INAODenominationRequeteCache = new List<INAODenominationRequeteCache>();

        [DataMember]
        public List<INAOProduitRequeteCache> INAOProduitRequeteCache { get { return _INAOProduitRequeteCache; } private set { _INAOProduitRequeteCache = value; } }
        private List<INAOProduitRequeteCache> _INAOProduitRequeteCache = new List<INAOProduitRequeteCache>();
        
    }
}
