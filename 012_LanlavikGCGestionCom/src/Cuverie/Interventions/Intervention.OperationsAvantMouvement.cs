// Missing from the first commit, written from its callers (InterventionRules, InterventionTransformation,
// InterventionDAL): the operations made before and after an intervention's movement, and the disgorging and
// sugar-melting movements it can carry.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class Intervention
    {
        [DataMember]
        public List<Operation> OperationsAvantMouvement { get; set; } = new List<Operation>();

        [DataMember]
        public List<Operation> OperationsApresMouvement { get; set; } = new List<Operation>();

        [DataMember]
        public Degorgement Degorgement { get; set; }

        [DataMember]
        public FonteSucre FonteSucre { get; set; }
    }
}
