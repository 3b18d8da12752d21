// Missing from the first commit, written from its caller (part 006 EntretienDAL): a maintenance as listed.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [DataContract]
    public partial class EntretienListe
    {
        [DataMember] public Guid EntretienId { get; set; }
        [DataMember] public int Numero { get; set; }
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public string Information { get; set; }
    }
}
