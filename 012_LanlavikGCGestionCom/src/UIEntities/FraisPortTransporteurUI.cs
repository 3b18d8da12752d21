// GC's own UI entity (Lanlavik GC client): the data that the FraisPortTransporteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class FraisPortTransporteurUI
    {
        public List<string> ListeZonesTarifaires { get; set; } = new List<string>();
        public List<TrancheQuantiteTarifTransporteurUI> TrancheQuantiteTarifTransporteurUI { get; set; } = new List<TrancheQuantiteTarifTransporteurUI>();
        public FraisPortTransporteur FraisPortTransporteur { get; set; }
    }
}
