// Missing from the first commit, written from its callers (part 006 TypeProduitService on CodeResourceServiceBaseCV): a kind of cellar product (wine, must, grapes, lees...),
// a text id and its label (a resource).
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Entities
{
    [DataContract]
    public class TypeProduit : ICodeResource
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
