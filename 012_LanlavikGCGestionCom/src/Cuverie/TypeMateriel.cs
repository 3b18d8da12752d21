// Missing from the first commit, written from its callers (part 006 TypeMaterielService on CodeResourceServiceBaseCV): a kind of cellar equipment,
// a text id and its label (a resource).
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Entities
{
    [DataContract]
    public class TypeMateriel : ICodeResource
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
