// GC's own UI entity (Lanlavik GC client): the data that the ControleIntegrite screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Divers
{
    public partial class ControleIntegriteUI
    {
        public ControleIntegriteFiltre ControleIntegriteFiltre { get; set; }
    }
}
