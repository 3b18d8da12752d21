// GC's own UI entity (Lanlavik GC client): the data that the DRMMoisCloture screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    public partial class DRMMoisCloture
    {
        public System.DateTime Mois { get; set; }
        public string MoisLib { get; set; }
    }
}
