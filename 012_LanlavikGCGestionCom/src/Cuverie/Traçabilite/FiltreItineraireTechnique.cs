// Missing from the first commit, written from part 006's ImpressionItineraireTechniqueService (RecupererListeMvtId): what the
// traceability walk of a content gives the technical-route print (the contents, movements and filled quantities to print).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique
{
    public partial class FiltreItineraireTechnique
    {
        [DataMember] public List<Guid> ListeAnalysesContenusId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ListeEntretienContenusId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ListeVendangesMvtId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ListeOperationContenuId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ListeSortiesMvtId { get; set; } = new List<Guid>();
        [DataMember] public Dictionary<Guid, VolumeRemplissageITK> RepartitionQuantiteConcerneParContenuId { get; set; } = new Dictionary<Guid, VolumeRemplissageITK>();
        [DataMember] public Dictionary<Guid, ContenantDateDebutDateFin> ContenantDateDebutDateFinParContenuId { get; set; } = new Dictionary<Guid, ContenantDateDebutDateFin>();
    }
}
