// Member missing from the first commit, written from its caller (part 013 DocumentTransformation.DocumentVersIntervention):
// the place (depot) where a synchronised stock entry happens.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class Intervention
    {
        [DataMember] public Guid? LieuId { get; set; }
    }
}
