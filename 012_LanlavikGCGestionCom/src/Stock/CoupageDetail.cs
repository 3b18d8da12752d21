// Missing from the first commit, written from its callers (part 013 CoupageRules, part 014 CoupageDAL,
// table GcGestCom.CoupageDetail): a wine used in a blending.
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class CoupageDetail
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public StockProduit ProduitDetail { get; set; } = new StockProduit();
        [DataMember] public double Quantite { get; set; }
        [DataMember] public double PrixUnitaire { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
    }
}
