// Missing from the first commit, written from its callers (part 013 ProduitRulesCV and ProduitLookupFilterRules,
// part 006 ProduitDAL, which loads it from Cuverie.Produit): a product of the cellar (wine, must, grapes, liqueurs...).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie
{
    [DataContract]
    public partial class Produit
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        /// <summary>Code of the cellar product type (CuverieCst.TypeProduit).</summary>
        [DataMember] public string TypeProduitId { get; set; }
        [DataMember] public string CouleurId { get; set; }
        [DataMember] public Guid? FamPdtId { get; set; }
    }
}
