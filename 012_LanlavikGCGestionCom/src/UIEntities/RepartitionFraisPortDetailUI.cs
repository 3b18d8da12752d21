// GC's own UI entity (Lanlavik GC client): the data that the RepartitionFraisPortDetail screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class RepartitionFraisPortDetailUI
    {
        public System.Guid DocumentId { get; set; }
        public ExpeditionCst.UniteTransportEnum TypeUniteTransporteur { get; set; }
        public double? PortTTC { get; set; }
        public double PortHT { get; set; }
        public double TauxTVA { get; set; }
        public double? TotalNbUnite { get; set; }
    }
}
