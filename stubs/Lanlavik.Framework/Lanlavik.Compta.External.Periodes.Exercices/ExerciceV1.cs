// Stand-in for the maker's accounting product (Lanlavik.Compta.External.Periodes.Exercices): the closing date of an
// accounting year, which part 014's ExerciceService reads (none while the year is open).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Compta.External.Periodes.Exercices
{
    public partial class ExerciceV1
    {
        [DataMember] public DateTime? DtCloture { get; set; }
    }
}
