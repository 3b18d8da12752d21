// Missing from the first commit, written from its callers (InterventionRules, TraçabiliteRules,
// InterventionDAL): the intake, chaptalisation, stock-entry and bottling movements an intervention
// can carry.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class Intervention
    {
        [DataMember] public Apport Apport { get; set; }
        [DataMember] public Chaptalisation Chaptalisation { get; set; }
        [DataMember] public EntreeStock EntreeStock { get; set; }
        [DataMember] public MiseBt MiseBt { get; set; }
    }
}
