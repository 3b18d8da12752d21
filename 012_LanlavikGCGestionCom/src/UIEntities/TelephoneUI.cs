// GC's own UI entity (Lanlavik GC client): the data that the Telephone screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TelephoneUI
    {
        public Telephone Telephone { get; set; }
    }
}
