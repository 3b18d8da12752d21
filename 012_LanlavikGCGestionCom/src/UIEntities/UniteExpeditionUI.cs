// GC's own UI entity (Lanlavik GC client): the data that the UniteExpedition screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class UniteExpeditionUI
    {
        public ExpeditionCst.UniteTransportEnum Code { get; set; }
        public double Quantite { get; set; }
    }
}
