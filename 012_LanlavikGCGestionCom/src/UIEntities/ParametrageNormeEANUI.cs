// GC's own UI entity (Lanlavik GC client): the data that the ParametrageNormeEAN screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ParametrageNormeEANUI
    {
        public System.Nullable<int> LongueurPrefixe { get; set; }
    }
}
