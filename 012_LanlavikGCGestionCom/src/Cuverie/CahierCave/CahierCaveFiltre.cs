// Missing from the first commit, written from its callers (part 013's CahierCaveRules).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    [DataContract]
    public partial class CahierCaveFiltre
    {
        [DataMember]
        public DateTime? DtDebut { get; set; }

        [DataMember]
        public DateTime? DtFin { get; set; }

        [DataMember]
        public DateTime? DtSaisieDebut { get; set; }

        [DataMember]
        public DateTime? DtSaisieFin { get; set; }

        [DataMember]
        public List<Guid> Contenants { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Prestataires { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Collaborateurs { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> CriteresAnalyses { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> ProfilsAnalyses { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> ProfilsDegustations { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Degustateurs { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Produits { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> Millesimes { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> ModelesInterventions { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> MaterielsUtilisesOperations { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> MaterielsUtilisesEntretien { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> MaterielsEntretenus { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> BatimentsEntretenus { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> ProduitsOenologiques { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> ProduitsEntretiens { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> TypesOperations { get; set; } = new List<Guid>();

        [DataMember]
        public List<Guid> TypesEntretien { get; set; } = new List<Guid>();

        [DataMember]
        public List<string> TypesMvts { get; set; } = new List<string>();

        [DataMember]
        public bool ChargerMouvements { get; set; }

        [DataMember]
        public bool ChargerOperations { get; set; }

        [DataMember]
        public bool ChargerEcarts { get; set; }

        [DataMember]
        public bool ChargerAnalyses { get; set; }

        [DataMember]
        public bool ChargerFermentations { get; set; }

        [DataMember]
        public bool ChargerDegustations { get; set; }

        [DataMember]
        public bool ChargerEntretiens { get; set; }
    }
}
