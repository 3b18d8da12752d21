// GC's own UI entity (Lanlavik GC client): the payment of a till ticket that the payment screen edits (its payment
// lines, the payment modes offered, the ticket paid), written from what its view and module in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieReglementUI
    {
        public List<ReglementUI> ReglementsUI { get; set; } = new List<ReglementUI>();
        public List<ModeReglement> ModesReglements { get; set; } = new List<ModeReglement>();
        public DocumentUI DocumentUI { get; set; } = new DocumentUI();
        public bool? ReglementPartiel { get; set; }
        public bool? EstFacture { get; set; }
    }
}
