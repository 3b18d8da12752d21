// Missing from the first commit, written from its callers (part 006 LegendeDAL, part 013 LegendeRules): one value of a
// legend (a fixed value, a list item or a range) with its colour.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Legendes
{
    [DataContract]
    public partial class ValeurLegende
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Couleur { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public string ValeurFixeId { get; set; }
        [DataMember] public string ValeurListeCodeInterne { get; set; }
        [DataMember] public Guid? ValeurListeIdTech { get; set; }
        [DataMember] public double? ValeurPlageMax { get; set; }
        [DataMember] public double? ValeurPlageMin { get; set; }
    }
}
