// Missing from the first commit, written from its callers (StadeContenuDAL, StadeContenuService,
// InterventionService): the stage of a content from a date (no stage after an outgoing movement).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class StadeContenu
    {
        [DataMember] public Guid ContenuId { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public Guid? StadeId { get; set; }
    }
}
