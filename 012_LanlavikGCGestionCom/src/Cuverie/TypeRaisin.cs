// Missing from the first commit, written from its callers (part 006 TypeRaisinService on CodeResourceServiceBaseCV): a kind of grape,
// a text id and its label (a resource).
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Entities
{
    [DataContract]
    public class TypeRaisin : ICodeResource
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
