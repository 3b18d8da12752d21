// GC's own UI entity (Lanlavik GC client): the data that the ParamCourrierMailing screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.Views
{
    public partial class ParamCourrierMailingUI
    {
        public ParamCourrierMailing ParamCourrierMailing { get; set; }
        public ParamTypeTraitementDeTexteUI ParamTypeTraitementDeTexte { get; set; }
    }
}
