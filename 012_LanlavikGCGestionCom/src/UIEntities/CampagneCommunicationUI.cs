// GC's own UI entity (Lanlavik GC client): the data that the CampagneCommunication screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class CampagneCommunicationUI
    {
        public Lanlavik.GC.GestionCom.GRC.CampagneCommunication CampagneCommunication { get; set; }
        public System.Guid Id { get; set; }
    }
}
