// Members of the blending that part 013's rules and transformation read (CoupageRules,
// CoupageTransformation); columns as part 014's CoupageDAL shows them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class Coupage : IEnteteMvt
    {
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime DtSysteme { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotObtenuId { get; set; }
        [DataMember] public Guid? EmplacementObtenuId { get; set; }
        /// <summary>The product obtained (columns ProduitId, CondiProduitId, MillesimeId, CuveeId, UniteStockId, LotId).</summary>
        [DataMember] public StockProduit ProduitDetail { get; set; } = new StockProduit();
        [DataMember] public double QtObtenue { get; set; }
        [DataMember] public double DegreObtenu { get; set; }
        [DataMember] public double PUObtenu { get; set; }
        [DataMember] public List<CoupageDetail> Lignes { get; set; } = new List<CoupageDetail>();
    }
}
