// GC's own UI entity (Lanlavik GC client): the data that the AutreGRC screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC
{
    public partial class AutreGRCUI
    {
        public AutreGRC Autre { get; set; }
        public System.TimeSpan Heure { get; set; }
    }
}
