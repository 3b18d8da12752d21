// GC's own UI entity (Lanlavik GC client): the data that the ImpressionTPVTicketsFactures screen edits, written from what its view and
// callers in part 015 read and write. Its module reads it as the cash-receipts print's entity (its filter and sort order):
// it derives from ImpressionTPVEncaissementUI, which holds them.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ImpressionTPVTicketsFacturesUI : ImpressionTPVEncaissementUI
    {
        public bool TicketsSelectionne { get; set; }
        public bool FacturesSelectionne { get; set; }
    }
}
