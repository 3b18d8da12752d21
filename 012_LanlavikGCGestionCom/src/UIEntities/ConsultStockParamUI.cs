// GC's own UI entity (Lanlavik GC client): the data that the ConsultStockParam screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockParamUI
    {
        public ConsultStockParam ConsultStockParam { get; set; }
        public List<ConsultStockCaracUI> ListeCaracDispo { get; set; } = new List<ConsultStockCaracUI>();
        public List<ConsultStockCaracUI> ListeCaracChoisi { get; set; } = new List<ConsultStockCaracUI>();
    }
}
