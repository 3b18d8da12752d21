// Missing from the first commit, written from its callers (LotVendangeRules, RemplissageRules, LotVendangeDAL):
// a harvest lot: date, quantity and unit, vine planting or grape variety, and the movement it went into.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class LotVendange
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public int Nr { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime? Heure { get; set; }
        [DataMember] public string Lot { get; set; }
        [DataMember] public decimal Quantite { get; set; }
        [DataMember] public Guid UniteId { get; set; }
        [DataMember] public Guid ContenuId { get; set; }
        [DataMember] public double? Coeff { get; set; }
        [DataMember] public Guid? QualiteVendangeId { get; set; }
        [DataMember] public Guid? FamPdtId { get; set; }
        [DataMember] public Guid? EncepagementId { get; set; }
        [DataMember] public Guid? CepageId { get; set; }
        [DataMember] public Guid? EtatVigneId { get; set; }
        [DataMember] public Guid? MaterielId { get; set; }
        [DataMember] public Guid? TypeVendangeId { get; set; }
        [DataMember] public Guid? MvtId { get; set; }
        [DataMember] public string Meteo { get; set; }
        [DataMember] public string Observations { get; set; }
    }
}
