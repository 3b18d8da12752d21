// Missing from the first commit, written from its callers (TempsPassageDAL, IContenuRules): the days a
// content spent in one kind of container.
using Lanlavik.GC.Cuverie.Parametres;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [DataContract]
    public partial class TempsPassage
    {
        [DataMember] public TypeContenantEnum TypeContenant { get; set; }
        [DataMember] public int NbreJours { get; set; }
    }
}
