// Missing from the first commit, written from its callers (OperationRules, InterventionDAL operation loader/savers):
// an operation on contents (type, oenological product taken from a depot and lot, equipment, justification),
// with its lines and the people who made it.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Operation
    {
        public Operation()
        {
            Details = new List<OpeDetail>();
            Collaborateurs = new List<Guid>();
        }

        [DataMember] public Guid Id { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime? Heure { get; set; }
        [DataMember] public Guid? TypeOperationId { get; set; }
        [DataMember] public Guid? PdtOenoId { get; set; }
        /// <summary>Depot the oenological product is taken from (column DepotDestockageId).</summary>
        [DataMember] public Guid? LieuDestockageId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public Guid? MaterielId { get; set; }
        [DataMember] public Guid? JustificationOperationId { get; set; }
        [DataMember] public string Observations { get; set; }
        [DataMember] public double? QuantitePerte { get; set; }
        [DataMember] public List<OpeDetail> Details { get; set; }
        [DataMember] public List<Guid> Collaborateurs { get; set; }
    }
}
