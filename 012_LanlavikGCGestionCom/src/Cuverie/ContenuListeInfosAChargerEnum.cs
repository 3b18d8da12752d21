// Missing from the first commit, written from its callers (part 006 InventaireDAL, InventaireService, InterventionService, AnalyseService, the container services): what a load of content lines brings with it (a set of flags).
// No file shows the members' codes: each is a bit of its own, in the order of their names.
using System;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [Flags]
    public enum ContenuListeInfosAChargerEnum
    {
        Aucune = 0,
        Analyses = 1 << 0,
        Assemblages = 1 << 1,
        Categorie = 1 << 2,
        ChargementTousLesContenus = 1 << 3,
        ContenuEntreprisePrincipale = 1 << 4,
        DetailsPersonnalisations = 1 << 5,
        EtatCourant = 1 << 6,
        FournisseurDonnees = 1 << 7,
        InfoDetail = 1 << 8,
        Infos = 1 << 9,
        InfosContenu = 1 << 10,
        Metadonnees = 1 << 11,
        Millesime = 1 << 12,
        Produit = 1 << 13,
        ProduitEtContexteGeographiqueEtMillesime = 1 << 14,
        RenvoyerContenant = 1 << 15,
        UniquementContenu = 1 << 16,
        // named by callers; no file shows its code
        vin = 1 << 17,
    }
}
