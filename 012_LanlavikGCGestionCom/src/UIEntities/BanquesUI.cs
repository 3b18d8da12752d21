// GC's own UI entity (Lanlavik GC client): the data that the Banques screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class BanquesUI
    {
        public List<CompteBancaireUI> ListeComptesBancairesUI { get; set; } = new List<CompteBancaireUI>();
        public Guid IdFictifOutils { get; set; }
    }
}
