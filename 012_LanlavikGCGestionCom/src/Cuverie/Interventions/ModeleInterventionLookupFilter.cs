// Missing from the first commit, written from its caller (ModeleInterventionDAL.ConstruireClauseWhere): the criteria
// of a search for intervention templates: still in use at a date, movement type, operation type, equipment, product.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class ModeleInterventionLookupFilter
    {
        [DataMember] public DateTime? DtReforme { get; set; }
        [DataMember] public string TypeMvtId { get; set; }
        [DataMember] public Guid? TypeOperationId { get; set; }
        [DataMember] public Guid? MaterielId { get; set; }
        [DataMember] public Guid? PdtOenoId { get; set; }
    }
}
