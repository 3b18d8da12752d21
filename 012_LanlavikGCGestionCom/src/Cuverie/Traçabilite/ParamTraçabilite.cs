// Missing from the first commit, written from its caller (ParamTraçabiliteRules): the settings of a
// traceability search.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class ParamTraçabilite
    {
        [DataMember] public DepartTraçabilite DepartTraçabilite { get; set; }
        [DataMember] public ModeGraphiqueTraçabiliteEnum ModeGraphiqueTraçabilite { get; set; }
        [DataMember] public int NbNiveaux { get; set; }
        [DataMember] public decimal PourcentageSignificatif { get; set; }
        [DataMember] public bool VoirAnalyses { get; set; }
        [DataMember] public bool VoirOperations { get; set; }
        [DataMember] public bool VoirEntretiens { get; set; }
    }
}
