// GC's own UI entity (Lanlavik GC client): the data that the ParamDocumentCourrierMailing screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class ParamDocumentCourrierMailingUI
    {
        public string NomDocument { get; set; }
        public TypeTraitementDeTexteEnum TypeTraitementDeTexte { get; set; }
    }
}
