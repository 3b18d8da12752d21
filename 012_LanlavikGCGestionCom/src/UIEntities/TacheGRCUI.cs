// GC's own UI entity (Lanlavik GC client): the data that the TacheGRC screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC
{
    public partial class TacheGRCUI
    {
        public Lanlavik.GC.GestionCom.GRC.TacheGRC Tache { get; set; }
    }
}
