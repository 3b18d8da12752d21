// GC's own UI entity (Lanlavik GC client): the data that the CodeOneLineSelectionProduit screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.ConsultationCodeOnLineSelectionProduit
{
    public partial class CodeOneLineSelectionProduitUI
    {
        public Guid ProduitId { get; set; }
    }
}
