// Missing from the first commit, written from its callers (StadeContenuDAL, StadeContenuService): a stage
// change of a content recorded with the direction (in/out) of the movement.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class StadeContenuMvt
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid ContenuId { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public Guid StadeId { get; set; }
        [DataMember] public string TypeMvtESId { get; set; }
    }
}
