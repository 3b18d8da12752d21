// GC's own UI entity (Lanlavik GC client): the root of the GRC agenda screen, written from what its view
// (ConsultationAgendaRacineView) and module (ConsultationAgendaModule) in part 015 read and write: the collaborator
// filter, and the appointments and tasks shown (one entry per third party).
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    public class ConsultationAgendaRacine
    {
        public FiltreGRCAgendaUI FiltreGRCAgenda { get; set; }

        public List<RendezVousGRCAgendaUI> ListeRendezVousGRCAgendaUI { get; set; } = new List<RendezVousGRCAgendaUI>();

        public List<TacheGRCAgendaUI> ListeTacheGRCAgendaUI { get; set; } = new List<TacheGRCAgendaUI>();
    }
}
