// Missing from the first commit, written from its callers (part 006 GroupeContenantsDAL, GroupeContenantsService):
// the way a container goes into or out of a group, stored as its data value (TypeMvtESId), the codes of
// CuverieCst.TypeMouvementES. No file shows the codes: the names stand for them.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum TypeMouvementESEnum
    {
        [EnumValueDescription("ENTREE", "ENTREE")]
        Entrant,
        [EnumValueDescription("SORTIE", "SORTIE")]
        Sortant
    }
}
