// GC's own UI entity (Lanlavik GC client): the data that the Titre screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TitreUI
    {
        public Lanlavik.CFGIP.General.Parametres.Tiers.Titre Titre { get; set; }
    }
}
