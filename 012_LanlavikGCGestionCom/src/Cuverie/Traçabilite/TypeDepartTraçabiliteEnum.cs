// Missing from the first commit, written from its caller (DepartTraçabiliteRules): the kinds of start
// of a traceability search.
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public enum TypeDepartTraçabiliteEnum
    {
        CONTENANT,
        DOCUMENT,
        LOTMATIERESECHE,
        LOTMISE,
        LOTPDTOENO,
        LOTPDTADDITIONNEL,
        LOTPDTENTRETIEN,
        PARCELLE,
        SORTIE,
    }
}
