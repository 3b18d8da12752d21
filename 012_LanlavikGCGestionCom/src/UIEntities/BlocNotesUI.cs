// GC's own UI entity (Lanlavik GC client): the data that the BlocNotes screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class BlocNotesUI
    {
        public string Commentaire { get; set; }
        public Guid IdFictifOutils { get; set; }
    }
}
