// Missing from the first commit, written from its callers (part 006 InventaireDataProviderService, part 015's stock screens that
// key the cache with EntityKey.Create(new ContenusDuJour { ContenantId, Date })): the contents of a container on a day, the cached
// request of them (its technical key is that EntityKey) and the inventory's set of cached requests.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [DataContract]
    public class ContenusDuJour
    {
        [DataMember]
        [Key]
        public Guid ContenantId { get; set; }

        [DataMember]
        [Key]
        public DateTime Date { get; set; }

        [DataMember]
        public List<ContenuListe> ListeContenusDuJour { get; set; } = new List<ContenuListe>();
    }

    public class ContenusDuJourRequeteCache : RequeteCacheBase<EntityKey, ContenusDuJour>
    {
    }

    [DataContract]
    public class InventaireRequetesCache : RequetesCacheBase
    {
        [DataMember]
        public List<ContenusDuJourRequeteCache> ContenusDuJourRequetesCache { get; set; } = new List<ContenusDuJourRequeteCache>();
    }
}
