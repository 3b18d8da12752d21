// Missing from the first commit, written from its callers (TraçabiliteDAL, TraçabiliteService): a loaded
// piece of traceability: its contents and arcs, the interventions of the arcs (as listed), the additive products of
// harvest contents and the emptied fathers with a cleaning, by son.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Interventions;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class Traça
    {
        [DataMember] public List<Contenu> Contenus { get; set; } = new List<Contenu>();
        [DataMember] public List<Arc> Arcs { get; set; } = new List<Arc>();
        [DataMember] public List<InterventionListe> Interventions { get; set; } = new List<InterventionListe>();
        [DataMember] public List<ContenuPdtAdditionnel> PdtsAdditionnels { get; set; } = new List<ContenuPdtAdditionnel>();
        [DataMember] public Dictionary<Guid, Contenu> ListeContenuPereAvecEntretienParContenuId { get; set; } = new Dictionary<Guid, Contenu>();
    }
}
