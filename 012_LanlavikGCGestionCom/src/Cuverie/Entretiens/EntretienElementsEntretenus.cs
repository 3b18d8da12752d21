// Missing from the first commit, written from their callers (part 006 EntretienDAL/EntretienService, part 013 EntretienRules):
// what a maintenance bears on: equipment, buildings, contents (alone or through a vat group).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [DataContract]
    public partial class EntretienMateriel
    {
        [DataMember] public Guid MaterielId { get; set; }
    }

    [DataContract]
    public partial class EntretienBatiment
    {
        [DataMember] public Guid BatimentId { get; set; }
    }

    [DataContract]
    public partial class EntretienContenuGroupeContenant
    {
        [DataMember] public Guid? ContenuId { get; set; }
        [DataMember] public Guid? GroupeContenantsId { get; set; }
        [DataMember] public List<Guid> ContenusDuGroupe { get; set; } = new List<Guid>();
    }
}
