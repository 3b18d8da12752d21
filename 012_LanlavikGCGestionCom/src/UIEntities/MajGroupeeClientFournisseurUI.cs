// GC's own UI entity (Lanlavik GC client): the data that the MajGroupeeClientFournisseur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class MajGroupeeClientFournisseurUI
    {
        public System.Guid IdFictifOutils { get; set; }
        public List<MajGroupeeClientFournisseurDetailUI> Details { get; set; } = new List<MajGroupeeClientFournisseurDetailUI>();
    }
}
