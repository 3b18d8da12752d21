// Missing from the first commit, written from its caller (part 006 LegendeDAL, which reads it from Cuverie.LegendeRef):
// the reference of a legend kind, naming the table and fields its list values come from.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Legendes
{
    [DataContract]
    public partial class LegendeRef
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public string ChampCle { get; set; }
        [DataMember] public string ChampValeur { get; set; }
        [DataMember] public bool? ChampValeurResource { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public string NomTable { get; set; }
        [DataMember] public int OrdreParDefaut { get; set; }
        [DataMember] public string SchemaTable { get; set; }
        [DataMember] public bool TableLieeAuDomaine { get; set; }
        [DataMember] public TypeLegendeEnum TypeLegende { get; set; }
        [DataMember] public bool VisibleParDefaut { get; set; }
    }
}
