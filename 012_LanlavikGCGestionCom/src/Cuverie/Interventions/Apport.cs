// Missing from the first commit, written from its callers (InterventionRules, TraçabiliteRules,
// InterventionDAL's Apport reader and savers): a harvest intake, its grape lots and destinations.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Apport
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid ApporteurId { get; set; }
        [DataMember] public string Commune { get; set; }
        [DataMember] public Guid CepageId { get; set; }
        [DataMember] public string QualiteAlcId { get; set; }
        [DataMember] public string Numero { get; set; }
        [DataMember] public string NrInterprofession { get; set; }
        [DataMember] public string Immatriculation { get; set; }
        [DataMember] public int PoidsNet { get; set; }
        [DataMember] public List<LotVendange> LotsVendanges { get; set; } = new List<LotVendange>();
        [DataMember] public List<MvtDetail> Destinations { get; set; } = new List<MvtDetail>();
    }
}
