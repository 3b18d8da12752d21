using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Journaux en cache (code des journaux)
    /// </summary>
    [DataContract]
    public class JournalRequeteCache : Lanlavik.GC.Common.RequetesCacheBase
    {
        /// <summary>
        /// Journaux en cache
        /// </summary>
        [DataMember]
        public List<Journal> JournauxRequetesCache { get; private set; } = new List<Journal>();
    }
}
