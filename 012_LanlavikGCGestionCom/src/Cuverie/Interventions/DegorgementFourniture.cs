// Missing from the first commit, written from its callers (DegorgementRules: to and from a consumption bill line's
// supply): a supply consumed by a disgorging: product, depot and location, lot, supplier, quantity and unit.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class DegorgementFourniture
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
        [DataMember] public double Qt { get; set; }
        [DataMember] public double QuantiteDispo { get; set; }
        [DataMember] public string UniteStockId { get; set; }
    }
}
