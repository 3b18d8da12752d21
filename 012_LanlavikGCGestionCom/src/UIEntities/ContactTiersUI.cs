// GC's own UI entity (Lanlavik GC client): the data that the ContactTiers screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ContactTiersUI
    {
        public Lanlavik.GC.GestionCom.Tiers.ContactTiersGC ContactTiers { get; set; }
        public System.Guid IdFictifOutils { get; set; }
    }
}
