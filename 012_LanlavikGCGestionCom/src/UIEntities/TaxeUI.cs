// GC's own UI entity (Lanlavik GC client): the data that the Taxe screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class TaxeUI
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
        public bool EstSelectionne { get; set; }
        public Guid IdFictifOutils { get; set; }
    }
}
