// GC's own UI entity (Lanlavik GC client): the filter of the bank-account lookup, written from what
// CompteBancaireLookupModule and the client/supplier screen that fills it read and write (part 015).
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class CompteBancaireUILookupFilterUI
    {
        public List<CompteBancaireUI> ListeComptesBancairesUI { get; set; } = new List<CompteBancaireUI>();
        public bool AfficherClotures { get; set; }
    }
}
