// GC's own UI entity (Lanlavik GC client): the choices of the Spanish customs-register export, written from what its view and callers in part 005 read and write.
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreDouaneEsp
{
    public partial class ExportationDouaneEspUI
    {
        public string CheminSauvDouane { get; set; }
        public string LibelleRegMatPrem { get; set; }
        public string LibelleRegElaboration { get; set; }
        public string LibelleRegProdFini { get; set; }
    }
}
