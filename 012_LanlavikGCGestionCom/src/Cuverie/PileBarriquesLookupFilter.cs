// Members of the barrel-pile filter read by part 006 PileBarriquesService.ChargerPilesBarriquesAvecFiltre: bounds on the number of
// barrels of a pile (null, zero or less: no bound).
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class PileBarriquesLookupFilter
    {
        [DataMember] public int? NbBarriqueMin { get; set; }
        [DataMember] public int? NbBarriqueMax { get; set; }
    }
}
