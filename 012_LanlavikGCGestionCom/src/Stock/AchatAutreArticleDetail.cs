// Missing from the first commit, written from its callers (part 013 AchatAutreArticleTransformation, part 014
// AchatAutreArticleDAL, table GCGestCom.AchatAutreArticleDetail): a line of a purchase of another article.
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class AchatAutreArticleDetail
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public StockProduit Produit { get; set; } = new StockProduit();
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
        [DataMember] public double Quantite { get; set; }
        [DataMember] public double PrixUnitaire { get; set; }
        [DataMember] public string TypeTitreMvtId { get; set; }
    }
}
