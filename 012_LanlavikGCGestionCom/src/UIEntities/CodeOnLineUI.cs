// GC's own UI entity (Lanlavik GC client): the data that the CodeOnLine screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    public partial class CodeOnLineUI
    {
        public Guid IdFictif { get; set; }
        public CodeOnLine CodeOnLine { get; set; }
        public string GLN { get; set; }
        public CodeOnLineEnvoi EnvoiProduits { get; set; }
    }
}
