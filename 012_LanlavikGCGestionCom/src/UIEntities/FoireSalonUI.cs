// GC's own UI entity (Lanlavik GC client): the data that the FoireSalon screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class FoireSalonUI
    {
        public string Code { get; set; }
        public bool EstSelectionne { get; set; }
        public System.Guid Id { get; set; }
        public string Libelle { get; set; }
    }
}
