// GC's own UI entity (Lanlavik GC client): the data that the CompteBancaire screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class CompteBancaireUI
    {
        public bool Actif { get; set; }
        public bool Defaut { get; set; }
        public System.Guid Id { get; set; }
        public CompteBancaire CompteBancaireCFGIP { get; set; }
    }
}
