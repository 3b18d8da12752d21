// Missing from the first commit, written from its caller (TraçabiliteDAL, columns of
// Cuverie.MvtLotPdtAdditionnel): an additive product lot put into a harvest content.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class ContenuPdtAdditionnel
    {
        [DataMember] public Guid ContenuId { get; set; }
        [DataMember] public Guid LotId { get; set; }
        [DataMember] public Guid ProduitAdditionnelId { get; set; }
        [DataMember] public decimal Quantite { get; set; }
    }
}
