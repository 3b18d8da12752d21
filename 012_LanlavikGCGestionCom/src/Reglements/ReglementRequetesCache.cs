/*
 * A RequetesCacheBase that can hold child caches of its own type, so caches can nest as a tree to
 * any depth.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Reglements
{
    [DataContract]
    public class ReglementRequetesCache: RequetesCacheBase
    {
        /// <summary>
        /// Starts empty, so a leaf cache has an empty child list rather than null; the private
        /// setter keeps the list instance fixed for callers.
        /// </summary>
        private List<ReglementRequetesCache> _reglementRequetesCaches = new List<ReglementRequetesCache>();

        [DataMember]
        public List<ReglementRequetesCache> ReglementRequetesCaches
        {
            get { return _reglementRequetesCaches; }
            private set { _reglementRequetesCaches = value; }
        }
    }
}
