// Missing from the first commit, written from its callers (part 006 EntretienDAL/EntretienService): the criteria of a search
// among the maintenances (dates, target, and the ids of what is maintained or used).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [DataContract]
    public partial class EntretienFiltre
    {
        [DataMember] public CibleEntretienEnum CibleEntretien { get; set; }
        [DataMember] public DateTime? DateDebut { get; set; }
        [DataMember] public DateTime? DateFin { get; set; }
        [DataMember] public DateTime? DateSaisieDebut { get; set; }
        [DataMember] public DateTime? DateSaisieFin { get; set; }
        [DataMember] public List<Guid> BatimentsId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> CollaborateursId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ContenusId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ContenantsId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> GroupesContenantsId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> MaterielsEntretenusId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> MaterielsUtiliseId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> MillesimesContenuId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ProduitsContenuId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> ProduitsEntretienId { get; set; } = new List<Guid>();
        [DataMember] public List<Guid> TypesEntretienId { get; set; } = new List<Guid>();
    }
}
