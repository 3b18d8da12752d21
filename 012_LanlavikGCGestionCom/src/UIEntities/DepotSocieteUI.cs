// GC's own UI entity (Lanlavik GC client): the data that the DepotSociete screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDepot
{
    public partial class DepotSocieteUI
    {
        public System.Nullable<bool> Selection { get; set; }
        public string LibelleSociete { get; set; }
        public string LibelleEntrepotFiscal { get; set; }
        public Lanlavik.GC.GestionCom.Stock.DepotSociete DepotSociete { get; set; }
    }
}
