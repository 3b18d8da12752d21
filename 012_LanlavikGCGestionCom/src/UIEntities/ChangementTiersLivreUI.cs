// GC's own UI entity (Lanlavik GC client): the data that the ChangementTiersLivre screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieChangementTiersLivre
{
    public partial class ChangementTiersLivreUI
    {
        public System.Guid TiersLivreId { get; set; }
    }
}
