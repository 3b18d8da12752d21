// Missing from the first commit, written from its callers (part 006 EntretienDAL, part 013 EntretienRules and
// EntretienTransformation): one operation of a maintenance (row of Cuverie.EntretienDetail).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [DataContract]
    public partial class EntretienDetail
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public int Ordre { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime? Heure { get; set; }
        [DataMember] public Guid? TypeEntretienId { get; set; }
        [DataMember] public Guid? ProduitEntretienId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public Guid? DepotId { get; set; }
        [DataMember] public Guid? MaterielId { get; set; }
        [DataMember] public double? Quantite { get; set; }
        [DataMember] public double? PrixRevient { get; set; }
        [DataMember] public string Observations { get; set; }
        [DataMember] public List<Guid> CollaborateursId { get; set; } = new List<Guid>();
    }
}
