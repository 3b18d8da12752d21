// Missing from the first commit, written from its callers (part 006 InventaireDAL, InventaireService, ContenuDAL, InterventionService, the container services): what a load of container lines brings with it (a set of flags).
// No file shows the members' codes: each is a bit of its own, in the order of their names.
using System;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [Flags]
    public enum ContenantListeInfosAChargerEnum
    {
        Aucune = 0,
        AvecBassin = 1 << 0,
        Categorie = 1 << 1,
        Centralisateurs = 1 << 2,
        Code = 1 << 3,
        CodeLieu = 1 << 4,
        ContenantId = 1 << 5,
        Cuvee = 1 << 6,
        DernierContenu = 1 << 7,
        Detail = 1 << 8,
        DetailsParametresAffichage = 1 << 9,
        EstExpedie = 1 << 10,
        FournisseurDonnees = 1 << 11,
        Groupe = 1 << 12,
        InfoDetailEmplacementPosition = 1 << 13,
        RenvoyerContenu = 1 << 14,
        Self = 1 << 15,
        Stockages = 1 << 16,
        TempsPassages = 1 << 17,
        Tous = 1 << 18,
        TousStocks = 1 << 19,
        TypeContenantEtLieuStockage = 1 << 20,
        TypeContenantEtLieuStockageEtChaisDetailleEtLocalisationEtEntreprise = 1 << 21,
        TypeContenantEtLieuStockageEtEntreprise = 1 << 22,
        UniquementContenant = 1 << 23,
        // named by callers; no file shows its code
        cuve = 1 << 24,
    }
}
