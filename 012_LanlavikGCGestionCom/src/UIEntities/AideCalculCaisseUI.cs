// GC's own UI entity (Lanlavik GC client): the data that the AideCalculCaisse screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using Lanlavik.GC.GestionCom.TPV.SaisieAideCalculCaisse;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class AideCalculCaisseUI
    {
        public decimal MtTotal { get; set; }
        public List<BilletUI> Billets { get; set; } = new List<BilletUI>();
        public List<PieceUI> Pieces { get; set; } = new List<PieceUI>();
    }
}
