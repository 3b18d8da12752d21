// GC's own UI entity (Lanlavik GC client): the data that the FormeDocumentTiers screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class FormeDocumentTiersUI
    {
        public System.Nullable<int> NrOrdre { get; set; }
        public FormeDocumentTiers FormeDocumentTiers { get; set; }
    }
}
