// GC's own UI entity (Lanlavik GC client): the data that the OptimisationFraisPort screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class OptimisationFraisPortUI
    {
        public System.Guid TiersLivreId { get; set; }
        public OptimisationFraisPortCritereUI OptimisationFraisPortCritereUI { get; set; }
        public List<OptimisationFraisPortResultatUI> OptimisationFraisPortResultatUI { get; set; } = new List<OptimisationFraisPortResultatUI>();
        public List<UniteExpeditionUI> ListeUniteExpeditionUI { get; set; } = new List<UniteExpeditionUI>();
    }
}
