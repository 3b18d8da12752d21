// GC's own UI entities (Lanlavik GC client): one entry of the GRC agenda per task or appointment and third party
// (and collaborator, for an appointment), written from what their views (TacheGRCAgendaUIView,
// RendezVousGRCAgendaUIView) and GRCUIRules in part 015 read and write. Subject, Start and End are the entry's
// text and time span in the agenda.
using System;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda
{
    public partial class TacheGRCAgendaUI
    {
        public Guid Id { get; set; }
        public string Subject { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public Guid CollaborateurId { get; set; }
        public Guid CategorieId { get; set; }
        public bool EstTerminee { get; set; }
        public Guid TiersId { get; set; }
        public int? EtatAvancement { get; set; }
        public TypeTiersEnum TypeTiers { get; set; }
    }

    public partial class RendezVousGRCAgendaUI
    {
        public Guid Id { get; set; }
        public string Subject { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public Guid CollaborateurId { get; set; }
        public Guid CategorieId { get; set; }
        public Guid TiersId { get; set; }
        public string TypeRendezVous { get; set; }
        public string TelephoneFixe { get; set; }
        public string TelephonePortable { get; set; }
        public string Email { get; set; }
        public TypeTiersEnum TypeTiers { get; set; }
    }
}
