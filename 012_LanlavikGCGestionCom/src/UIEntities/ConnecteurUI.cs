// GC's own UI entity (Lanlavik GC client): the data that the Connecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class ConnecteurUI
    {
        public Guid Id { get; set; }
        public Connecteur Connecteur { get; set; }
    }
}
