// GC's own UI entity (Lanlavik GC client): the data that the Panachage screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class PanachageUI
    {
        public List<EtapePanachage> Etapes { get; set; } = new List<EtapePanachage>();
        public List<ElementAColiser> ElementsAColiserRestant { get; set; } = new List<ElementAColiser>();
    }
}
