// GC's own UI entity (Lanlavik GC client): the data that the ConsultStockCarac screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
    public partial class ConsultStockCaracUI
    {
        public string Libelle { get; set; }
        public Nullable<int> Position { get; set; }
        public ConsultStockCritere ConsultStockCritere { get; set; }
    }
}
