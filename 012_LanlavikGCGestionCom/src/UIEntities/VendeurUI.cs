// GC's own UI entity (Lanlavik GC client): the data that the Vendeur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieVendeur
{
    public partial class VendeurUI
    {
        public string Commentaire { get; set; }
        public Vendeur Tiers { get; set; }
    }
}
