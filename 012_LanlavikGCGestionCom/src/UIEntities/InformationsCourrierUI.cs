// GC's own UI entity (Lanlavik GC client): the data that the InformationsCourrier screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.Views
{
    public partial class InformationsCourrierUI
    {
        public string Chemin { get; set; }
        public System.Nullable<System.DateTime> DateDerniereUtilisation { get; set; }
        public string LibelleType { get; set; }
        public string Nom { get; set; }
        public string NomLogo { get; set; }
        public TypeCourrierEnum TypeCourrier { get; set; }
    }
}
