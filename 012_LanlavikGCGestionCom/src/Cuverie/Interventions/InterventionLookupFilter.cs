// Missing from the first commit, written from its callers (InterventionDAL filter clauses): the search criteria of interventions.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class InterventionLookupFilter
    {
        [DataMember] public bool ChargerOperationsUniquement { get; set; }
        [DataMember] public bool ChargerEcartsUniquement { get; set; }
        [DataMember] public bool OrdonneeParDate { get; set; }
        [DataMember] public DateTime? DtDebut { get; set; }
        [DataMember] public DateTime? DtFin { get; set; }
        [DataMember] public DateTime? DtHeureSaisieDebut { get; set; }
        [DataMember] public DateTime? DtHeureSaisieFin { get; set; }
        [DataMember] public string NrApport { get; set; }
        /// <summary>Codes of the movement types.</summary>
        [DataMember] public List<string> TypesMvts { get; set; } = new List<string>();
        [DataMember] public List<Guid> TypesOperations { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> Materiels { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ProduitsOenologiques { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> Prestataires { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> Collaborateurs { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ModelesInterventions { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> Contenants { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> GroupesContenants { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> Produits { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> Millesimes { get; set; } = new List<Guid>();
    }
}
