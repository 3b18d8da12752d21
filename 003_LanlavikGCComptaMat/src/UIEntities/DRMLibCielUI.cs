// GC's own UI entity (Lanlavik GC client): a product line of the DRM CIEL-label screen, written from what its view and callers in part 005 read and write.
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCiel
{
    public partial class DRMLibCielUI
    {
        public Guid IdFictifOutils { get; set; }
        public string LibelleCielSurPortail { get; set; }
        public string LibelleFiscal { get; set; }
        public string DetentionDroitId { get; set; }
        public decimal? StockFinMoisPrecedent { get; set; }
        public double? Degre { get; set; }
    }
}
