// GC's own UI entity (Lanlavik GC client): the data that the Representant screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieRepresentants
{
    public partial class RepresentantUI
    {
        public string Commentaire { get; set; }
        public Representant Tiers { get; set; }
    }
}
