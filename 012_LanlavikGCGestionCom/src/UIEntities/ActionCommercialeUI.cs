// GC's own UI entity (Lanlavik GC client): the data that the ActionCommerciale screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
    public partial class ActionCommercialeUI
    {
        public bool NePasAfficherNavigateur { get; set; }
        public Lanlavik.GC.GestionCom.GRC.ActionCommerciale ActionCommerciale { get; set; }
        public List<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe> ListePeriodesGRC { get; set; } = new List<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe>();
    }
}
