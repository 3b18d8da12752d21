// Missing from the first commit, written from its callers (part 006 InterventionDAL.ConstruireClauseWhereOperation,
// FicheInfoService): the criteria of a search for operations: a period (both bounds optional), operation types and
// oenological products (empty lists: no criterion).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class OperationLookupFilter
    {
        public OperationLookupFilter()
        {
            TypesOperationsIds = new List<Guid>();
            PdtOenosIds = new List<Guid>();
        }

        [DataMember] public DateTime? DtDebut { get; set; }
        [DataMember] public DateTime? DtFin { get; set; }
        [DataMember] public List<Guid> TypesOperationsIds { get; set; }
        [DataMember] public List<Guid> PdtOenosIds { get; set; }
    }
}
