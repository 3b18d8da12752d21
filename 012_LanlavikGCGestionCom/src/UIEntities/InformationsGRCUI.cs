// GC's own UI entity (Lanlavik GC client): the data that the InformationsGRC screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class InformationsGRCUI
    {
        public List<Lanlavik.GC.GestionCom.Tiers.FoireSalonUI> ListeFoiresSalonsUI { get; set; } = new List<Lanlavik.GC.GestionCom.Tiers.FoireSalonUI>();
        public Lanlavik.GC.GestionCom.Tiers.InformationsGRC InformationsGRC { get; set; }
    }
}
