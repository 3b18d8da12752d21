// Missing from the first commit, written from its callers (ModeleOperationRules, OperationRules, ModeleInterventionDAL):
// an operation template: operation type, oenological product and its dose, equipment, justification, notes.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class ModeleOperation
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid? TypeOperationId { get; set; }
        [DataMember] public Guid? PdtOenoId { get; set; }
        [DataMember] public double? Dose { get; set; }
        [DataMember] public Guid? MaterielId { get; set; }
        [DataMember] public Guid? JustificationOperationId { get; set; }
        [DataMember] public string Observations { get; set; }
    }
}
