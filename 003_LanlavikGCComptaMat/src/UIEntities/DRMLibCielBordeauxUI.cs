// GC's own UI entity (Lanlavik GC client): a wine/alcohol line of the Bordeaux CIEL-label screen, written from what its view and callers in part 005 read and write.
using System;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class DRMLibCielBordeauxUI
    {
        public Guid VinAlcId { get; set; }
        public string Code { get; set; }
        public string Libelle { get; set; }
        public string DRMDematLibelleCiel { get; set; }
        public string NouveauLibelleCiel { get; set; }
    }
}
