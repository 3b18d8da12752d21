// GC's own UI entity (Lanlavik GC client): the data that the CourrierMailing screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.Views
{
    public partial class CourrierMailingUI
    {
        public CourrierMailing CourrierMailing { get; set; }
        public List<InformationsCourrierUI> ListeDocument { get; set; } = new List<InformationsCourrierUI>();
    }
}
