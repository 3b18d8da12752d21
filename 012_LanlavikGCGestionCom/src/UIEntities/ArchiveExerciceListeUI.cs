// GC's own UI entity (Lanlavik GC client): the data that the ArchiveExerciceListe screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Divers
{
    public partial class ArchiveExerciceListeUI
    {
        public ArchiveExerciceListe Entite { get; set; }
        public System.Guid IdFictifOutils { get; set; }
    }
}
