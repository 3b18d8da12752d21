// GC's own UI entity (Lanlavik GC client): the data that the SelectionModeRegltRemboursement screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SelectionModeRegltRemboursementUI
    {
        public List<Lanlavik.GC.GestionCom.Reglements.ModeReglement> ModesReglement { get; set; } = new List<Lanlavik.GC.GestionCom.Reglements.ModeReglement>();
    }
}
