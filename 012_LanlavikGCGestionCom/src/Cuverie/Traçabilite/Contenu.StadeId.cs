// Member read by ContenuService (the stage a content is at, kept when the group's contents are updated).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public partial class Contenu
    {
        [DataMember] public Guid? StadeId { get; set; }
    }
}
