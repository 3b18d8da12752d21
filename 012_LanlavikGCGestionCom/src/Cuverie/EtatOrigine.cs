// Missing from the first commit, written from its callers (part 006 EtatOrigineService on CodeResourceServiceBaseCV): the state a container was in when it came (its origin state),
// a text id and its label (a resource).
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Entities
{
    [DataContract]
    public class EtatOrigine : ICodeResource
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
