// Member of a content read by part 006's InterventionService (the contents upstream of a movement are those with a father).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public partial class Contenu
    {
        [DataMember] public Guid? ContenuPereId { get; set; }
    }
}
