// GC's own UI entity (Lanlavik GC client): the data that the MvtProduitOeno screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMvtProduitOeno
{
    public partial class MvtProduitOenoUI
    {
        public string Commentaire { get; set; }
        public Guid Id { get; set; }
        public MvtProduitOeno MvtProduitOeno { get; set; }
    }
}
