// GC's own UI entity (Lanlavik GC client): the data that the Client screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV.SaisieClient
{
    public partial class ClientUI
    {
        public System.Guid Id { get; set; }
        public Lanlavik.GC.GestionCom.Tiers.Client Client { get; set; }
    }
}
