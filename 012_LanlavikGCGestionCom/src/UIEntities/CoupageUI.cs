// GC's own UI entity (Lanlavik GC client): the data that the Coupage screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieCoupage
{
    public partial class CoupageUI
    {
        public Lanlavik.GC.GestionCom.Stock.Coupage Coupage { get; set; }
    }
}
