// GC's own UI entity (Lanlavik GC client): the data that the EtapePanachage screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Expeditions;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class EtapePanachage
    {
        public System.Nullable<double> QteParColis { get; set; }
        public System.Guid EmballageId { get; set; }
        public System.Nullable<int> NbColis { get; set; }
        public System.Nullable<int> NrEtape { get; set; }
        public List<ElementAColiser> Elements { get; set; } = new List<ElementAColiser>();
    }
}
