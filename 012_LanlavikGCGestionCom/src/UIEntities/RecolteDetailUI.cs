// GC's own UI entity (Lanlavik GC client): the data that the RecolteDetail screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI
{
    public partial class RecolteDetailUI
    {
        public Lanlavik.GC.GestionCom.Stock.RecolteDetail RecolteDetail { get; set; }
    }
}
