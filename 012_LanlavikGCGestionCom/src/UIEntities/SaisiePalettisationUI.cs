// GC's own UI entity (Lanlavik GC client): the data that the SaisiePalettisation screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisiePalettisation
{
    public partial class SaisiePalettisationUI
    {
        public PalettisationUI PalettisationUI { get; set; }
        public ExpeditionCst.ModeSaisiePaletEnum ModeSaisiePalet { get; set; }
    }
}
