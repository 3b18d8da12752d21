// GC's own UI entity (Lanlavik GC client): the data that the appointment screen edits, written from what its view
// (RendezVousGRCUIView) and GRCUIRules in part 015 read and write: the appointment, and its start and end split
// into day and time of day.
using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class RendezVousGRCUI
    {
        public Lanlavik.GC.GestionCom.GRC.RendezVousGRC RendezVous { get; set; }
        public DateTime? DateDebut { get; set; }
        public DateTime? DateFin { get; set; }
        public TimeSpan HeureDebut { get; set; }
        public TimeSpan HeureFin { get; set; }
    }
}
