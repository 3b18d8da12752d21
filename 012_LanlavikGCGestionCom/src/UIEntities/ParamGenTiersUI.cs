// GC's own UI entity (Lanlavik GC client): the data that the ParamGenTiers screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ParamGenTiersUI
    {
        public Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI TiersZoneLibreUI { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.ParamGenTiers ParamGenTiers { get; set; }
    }
}
