// GC's own UI entity (Lanlavik GC client): the data that the MiseAJourBibBtCapsule screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Assistance.SaisieMiseAJourBibBtCapsule
{
    public partial class MiseAJourBibBtCapsuleUI
    {
        public Guid CapsuleId { get; set; }
        public Guid? ConditionnementId { get; set; }
    }
}
