// GC's own UI entity (Lanlavik GC client): the choices of the Spanish agriculture-register export, written from what its view and callers in part 005 read and write.
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieExportRegistreAgriEsp
{
    public partial class ExportationAgriEspUI
    {
        public Guid EntrepotId { get; set; }
        public string CheminSauvAgri { get; set; }
        public string LibelleRegES { get; set; }
        public string LibelleRegElaboration { get; set; }
        public string LibelleRegPratOeno { get; set; }
        public string LibelleRegMiseEnBouteille { get; set; }
        public string LibelleRegProdOeno { get; set; }
    }
}
