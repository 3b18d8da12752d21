// Missing from the first commit, written from its callers (ContenuRules, IContenuRules, ContenuDAL, ArcDAL):
// the kind of a content. Data codes stand only where the files show them (ArcDAL's SQL: 'REMPL', 'APPOR').
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public enum TypeContenuEnum
    {
        Contenant,
        ContenuInitial,
        Perte,
        Sortie,
        LotVendange,
        InventaireDepart,
        [EnumValueDescription("Remplissage", "REMPL")]
        Remplissage,
        RemplissageInitial,
        BasculeCourte,
        BasculeLongue,
        [EnumValueDescription("Apport", "APPOR")]
        Apport,
        EntreeStock,
        FonteSucre, // no file shows its code
        Sucre, // no file shows its code
        LOTBOUTEILLES, // no file shows its code
        Cuve, // no file shows its code
        Bac, // no file shows its code
        Canon, // no file shows its code
    }
}
