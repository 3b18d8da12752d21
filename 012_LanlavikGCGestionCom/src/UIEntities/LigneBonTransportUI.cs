// GC's own UI entity (Lanlavik GC client): the data that the LigneBonTransport screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    public partial class LigneBonTransportUI
    {
        public System.Guid TransporteurId { get; set; }
    }
}
