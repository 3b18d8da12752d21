// GC's own UI entity (Lanlavik GC client): the data that the AttenteBalance screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class AttenteBalanceUI
    {
        public string CodeArticle { get; set; }
        public string LibelleArticle { get; set; }
        public double? Poids { get; set; }
        public double? Prix { get; set; }
        public double? PrixUnitaire { get; set; }
        public double? Tare { get; set; }
    }
}
