// GC's own UI entity (Lanlavik GC client): the data that the InformationsBanques screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class InformationsBanquesUI
    {
        public List<CompteBancaireUI> ListeCompteBancaire { get; set; } = new List<CompteBancaireUI>();
    }
}
