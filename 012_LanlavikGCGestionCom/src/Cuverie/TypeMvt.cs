// Missing from the first commit, written from its callers (part 006 TypeMvtService on CodeResourceServiceBaseCV, part 013
// CahierCaveRules): a cellar movement type, a text id (the codes of CuverieCst.TypeMvt) and its label (a resource).
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie
{
    [DataContract]
    public partial class TypeMvt : ICodeResource
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
