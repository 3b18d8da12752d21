// GC's own UI entity (Lanlavik GC client): the data that the RepartitionFraisPort screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieRepartitionFraisPort
{
    public partial class RepartitionFraisPortUI
    {
        public string LibelleTransporteur { get; set; }
        public double? TotalHT { get; set; }
        public List<RepartitionFraisPortDetailUI> Details { get; set; } = new List<RepartitionFraisPortDetailUI>();
    }
}
