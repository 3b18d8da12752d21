// GC's own class (Lanlavik GC client), written from its callers in part 015 (GRCUIRules): the dates and subject a new
// GRC event starts with when the calling screen gives them (the agenda's slot, a planned action).
using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class ConteneurDonneesGRC
    {
        /// <summary>Le début (ou l'échéance) proposé pour l'évènement.</summary>
        public DateTime? DateDebEch { get; set; }

        /// <summary>La fin proposée pour l'évènement.</summary>
        public DateTime? DateFin { get; set; }

        /// <summary>L'objet proposé pour l'évènement.</summary>
        public string Objet { get; set; }
    }
}
