// Missing from the first commit, written from its caller (GroupeContenantsDAL1270, column TypeMvtESId), modelled on
// TypeMouvementESEnum: a container going into or out of a 1270 group; codes those of CuverieCst1270.TypeMouvementES.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum TypeMouvementESEnum1270
    {
        [EnumValueDescription("ENTREE", "ENTREE")]
        Entrant,
        [EnumValueDescription("SORTIE", "SORTIE")]
        Sortant,
    }
}
