// GC's own UI entity (Lanlavik GC client): the data that the ParamDuplicationCourrier screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class ParamDuplicationCourrierUI
    {
        public string NomNouveauFichier { get; set; }
        public string NomFichierOrigine { get; set; }
    }
}
