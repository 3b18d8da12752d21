// Missing from the first commit, written from its callers (OperationRules, OpeDetailRules, InterventionDAL):
// one line of an operation: a content (or a container group and its contents), the dose and quantity of product.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class OpeDetail
    {
        public OpeDetail()
        {
            ContenusDuGroupe = new List<Guid>();
            Collaborateurs = new List<Guid>();
        }

        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid? ContenuId { get; set; }
        [DataMember] public Guid? GroupeContenantsId { get; set; }
        [DataMember] public List<Guid> ContenusDuGroupe { get; set; }
        [DataMember] public double? Dose { get; set; }
        [DataMember] public double? Quantite { get; set; }
        [DataMember] public string Observations { get; set; }
        [DataMember] public List<Guid> Collaborateurs { get; set; }
    }
}
