// GC's own UI entity (Lanlavik GC client): the data that the TiersZoneLibre screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TiersZoneLibreUI
    {
        public List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre> TiersZoneLibreAlpha { get; set; } = new List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre>();
        public List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre> TiersZoneLibreDate { get; set; } = new List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre>();
        public List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre> TiersZoneLibreListe { get; set; } = new List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre>();
        public List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre> TiersZoneLibreNum { get; set; } = new List<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre>();
    }
}
