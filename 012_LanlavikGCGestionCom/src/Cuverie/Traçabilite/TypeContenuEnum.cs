// Missing from the first commit, written from its callers (ContenuRules, IContenuRules, ContenuDAL, ArcDAL):
// the kind of a content. Data codes stand only where the files show them (ArcDAL's SQL: 'REMPL', 'APPOR'). The traceability
// visitors (VisiteurRepartitionQuantiteContenuRacine) test a kind against a set of kinds (AgregatCumul | Fictif), so each
// kind is a bit of its own; data values are codes or names, not numbers.
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [System.Flags]
    public enum TypeContenuEnum : long
    {
        Contenant = 1 << 0,
        ContenuInitial = 1 << 1,
        Perte = 1 << 2,
        Sortie = 1 << 3,
        LotVendange = 1 << 4,
        InventaireDepart = 1 << 5,
        [EnumValueDescription("Remplissage", "REMPL")]
        Remplissage = 1 << 6,
        RemplissageInitial = 1 << 7,
        BasculeCourte = 1 << 8,
        BasculeLongue = 1 << 9,
        [EnumValueDescription("Apport", "APPOR")]
        Apport = 1 << 10,
        EntreeStock = 1 << 11,
        FonteSucre = 1 << 12, // no file shows its code
        Sucre = 1 << 13, // no file shows its code
        LOTBOUTEILLES = 1 << 14, // no file shows its code
        AgregatCumul = 1 << 15, // no file shows its code
        Fictif = 1 << 16, // no file shows its code
        CapaciteContenant = 1 << 17, // no file shows its code
        Vendange = 1 << 18, // no file shows its code
        VendangeCourante = 1 << 19, // no file shows its code
        VendangeConsolidation = 1 << 20, // no file shows its code
        Prevision = 1 << 21, // no file shows its code
        Timbrage = 1 << 22, // no file shows its code
        Simple = 1 << 23, // no file shows its code
        Assemblage = 1 << 24, // no file shows its code
        ContenantVPD = 1 << 25, // no file shows its code
        Finaux = 1 << 26, // no file shows its code
        Cuve = 1 << 27, // no file shows its code
        Bac = 1 << 28, // no file shows its code
        Canon = 1 << 29, // no file shows its code
        // named by callers; no file shows its code. RemplissageCuverie/ApportCuverie are the filling/delivery contents
        // the traceability writes (Remplissage, Apport), which the intervention service looks for under these names (same codes).
        [EnumValueDescription("Remplissage", "REMPL")]
        RemplissageCuverie = Remplissage,
        [EnumValueDescription("Apport", "APPOR")]
        ApportCuverie = Apport,
        Stockage = 1L << 30,
        P = 1L << 31,
        M = 1L << 32,
        BP = 1L << 33,
        Lot = 1L << 34,
        Vrac = 1L << 35,
        Bouteille = 1L << 36,
        Conditionnement = 1L << 37,
        // named by callers (CahierCaveDAL); no file shows its code
        Mouvement = 1L << 38,
        Maturation = 1L << 39,
        Analyse = 1L << 40,
        Degustation = 1L << 41,
        // named by callers (MisesBtService); no file shows its code
        DepotDeBouteilles = 1L << 42,
    }
}
