// Missing from the first commit, written from its callers (LotPdtAdditionnelRules, InterventionDAL loader):
// a quantity of an additional product (sugar, liqueur...) taken from a depot, lot and supplier for a content.
// Lot and depot may be unset (MisesBtTransformation copies them from a bottling's optional ones).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class LotPdtAdditionnel
    {
        [DataMember] public Guid ProduitAdditionnelId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public Guid ContenuId { get; set; }
        [DataMember] public Guid? DepotId { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
        [DataMember] public decimal Quantite { get; set; }
    }
}
