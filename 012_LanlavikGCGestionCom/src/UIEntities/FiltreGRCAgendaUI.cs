// GC's own UI entity (Lanlavik GC client): the data that the FiltreGRCAgenda screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    public partial class FiltreGRCAgendaUI
    {
        public List<Guid> ListeCollaborateurId { get; set; } = new List<Guid>();
    }
}
