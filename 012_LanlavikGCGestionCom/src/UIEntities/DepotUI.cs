// GC's own UI entity (Lanlavik GC client): the data that the Depot screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDepot
{
    public partial class DepotUI
    {
        public string Commentaire { get; set; }
        public List<Lanlavik.GC.GestionCom.Stock.SaisieDepot.DepotSocieteUI> DepotsSocietesUI { get; set; } = new List<Lanlavik.GC.GestionCom.Stock.SaisieDepot.DepotSocieteUI>();
        public Lanlavik.GC.GestionCom.Stock.Depot Tiers { get; set; }
    }
}
