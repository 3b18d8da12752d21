// Missing from the first commit, written from its callers (part 006 InventaireService.DonnerStockEnCaveParFamille, part 015
// SaisieRecolteModule and the generated StockEnCaveParFamilleView): the quantity held in the cellar at a date for one product
// family (lees products share one line), and the criteria of that computation.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [DataContract]
    public partial class StockEnCaveParFamille
    {
        [DataMember] public Guid FamPdtId { get; set; }
        [DataMember] public decimal? Quantite { get; set; }
        [DataMember] public bool EstProduitLies { get; set; }
    }

    [DataContract]
    public partial class StockEnCaveLookupFilter
    {
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public Guid? EntrepriseId { get; set; }
        [DataMember] public Guid? LieuId { get; set; }
    }
}
