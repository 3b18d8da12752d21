// GC's own UI entity (Lanlavik GC client): the data that the RegulVCI screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRegulVCI
{
    public partial class RegulVCIUI
    {
        public System.Guid Id { get; set; }
        public string CodeMillesime { get; set; }
        public StockCst.UnitesVolEnum UniteVol { get; set; }
        public System.Guid DepotId { get; set; }
        public List<RegulVCIDetailUI> Lignes { get; set; } = new List<RegulVCIDetailUI>();
    }
}
