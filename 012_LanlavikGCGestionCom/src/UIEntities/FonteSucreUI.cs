// GC's own UI entity (Lanlavik GC client): the data that the FonteSucre screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre
{
    public partial class FonteSucreUI
    {
        public string Commentaire { get; set; }
        public System.Guid Id { get; set; }
        public FonteSucre FonteSucre { get; set; }
    }
}
