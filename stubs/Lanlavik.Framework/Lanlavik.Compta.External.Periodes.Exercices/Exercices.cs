// Stand-in for the maker's accounting product (Lanlavik.Compta.External.Periodes.Exercices): the
// accounting year as the GC's rules read it.
using System;

namespace Lanlavik.Compta.External.Periodes.Exercices
{
    public enum EtatExerciceV1
    {
        Ouvert,
        Cloture,
        // a year that is not closed yet (the silent year closing counts them)
        NonCloture = 2,
    }

    public partial class ExerciceV1
    {
        [System.Runtime.Serialization.DataMember] public EtatExerciceV1 Etat { get; set; }
    }
}
