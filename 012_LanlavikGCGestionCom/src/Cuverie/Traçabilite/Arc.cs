// Missing from the first commit, written from its callers (ArcDAL's reader, TraçabiliteRules): a link of the
// traceability graph, a quantity moved by a movement from a father content to a son content.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class Arc
    {
        [DataMember] public Guid PereId { get; set; }
        [DataMember] public Guid FilsId { get; set; }
        [DataMember] public Guid? GroupeContenuPereId { get; set; }
        [DataMember] public Guid? GroupeContenuFilsId { get; set; }
        [DataMember] public Guid UniteId { get; set; }
        [DataMember] public decimal Quantite { get; set; }
        [DataMember] public Guid MvtId { get; set; }
    }
}
