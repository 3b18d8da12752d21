// GC's own UI entity (Lanlavik GC client): the data that the GrapheValeur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class GrapheValeurUI
    {
        public string Id { get; set; }
        public string Legende { get; set; }
        public decimal? Valeur { get; set; }
        public string Infobulle { get; set; }
    }
}
