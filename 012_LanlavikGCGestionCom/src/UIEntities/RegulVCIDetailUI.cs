// GC's own UI entity (Lanlavik GC client): the data that the RegulVCIDetail screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRegulVCI
{
    public partial class RegulVCIDetailUI
    {
        public System.Guid Id { get; set; }
        public System.Guid ProduitId { get; set; }
        public System.Nullable<System.Guid> LotId { get; set; }
        public System.Guid ConditionnementId { get; set; }
        public string UniteStockId { get; set; }
        public decimal Volume { get; set; }
    }
}
