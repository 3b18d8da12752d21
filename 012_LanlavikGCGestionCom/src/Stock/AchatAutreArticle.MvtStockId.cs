// Members of the purchase of another article that part 013's rules and transformation read
// (AchatAutreArticleRules, AchatAutreArticleTransformation); columns as part 014's AchatAutreArticleDAL shows them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AchatAutreArticle : IEnteteMvt
    {
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public int NrPiece { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime DtSysteme { get; set; }
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? MvtComptaMatId { get; set; }
        [DataMember] public StockCst.AchatAutreArticleTypeAchatEnum TypeAchat { get; set; }
        [DataMember] public List<AchatAutreArticleDetail> Details { get; set; } = new List<AchatAutreArticleDetail>();
    }
}
