// Missing from the first commit, written from its callers (ContenuDAL1270, InventaireDAL1270: column TypeContenuId), modelled on
// TypeContenuEnum: the kind of a 1270 content (InventaireDAL1270 reads the bottled contents, MiseEnBouteille). Codes where the files show them (ArcDAL's SQL: 'REMPL', 'APPOR'); no file
// shows the others: the names stand as codes.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum TypeContenuEnum1270
    {
        Contenant,
        ContenuInitial,
        Perte,
        Sortie,
        LotVendange,
        InventaireDepart,
        [EnumValueDescription("Remplissage", "REMPL")]
        Remplissage,
        [EnumValueDescription("Apport", "APPOR")]
        Apport,
        EntreeStock,
        FonteSucre,
        MiseEnBouteille,
    }
}
