// Missing from the first commit, written from its callers (VisiteurRepartitionQuantiteContenuRacine,
// the technical-route print): the volumes of a harvest filling seen from a grape-lot content.
using System;

namespace Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique
{
    public partial class VolumeRemplissageITK
    {
        public decimal VolumeTotalRemplissage { get; set; }
        public decimal VolumeLigneDestination { get; set; }
        public decimal QuantiteTotalRemplissage { get; set; }
        public Guid ContenuVendangeId { get; set; }
    }
}
