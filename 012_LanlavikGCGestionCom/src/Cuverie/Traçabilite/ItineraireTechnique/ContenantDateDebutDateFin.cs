// Missing from the first commit, written from its callers (VisiteurImpressionItk, the technical-route
// print): the period during which a content stood in a container.
using System;

namespace Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique
{
    public partial class ContenantDateDebutDateFin
    {
        public Guid ContenantId { get; set; }
        public DateTime DateDebut { get; set; }
        public DateTime DateFin { get; set; }
    }
}
