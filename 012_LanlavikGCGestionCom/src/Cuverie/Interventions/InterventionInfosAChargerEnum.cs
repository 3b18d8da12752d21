// Missing from the first commit, written from its callers (InterventionDAL and InterventionService,
// which test these flags): what to load with an intervention. No file shows the values; they are
// flags, Tout being all of them.
using System;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [Flags]
    public enum InterventionInfosAChargerEnum
    {
        Aucune = 0,
        InfosPrincipales = 1,
        InfosMouvementOuIntervention = 2,
        OperationsAssociees = 4,
        DetailOperationNumOpe = 8,
        AvecOperationsAvantEtApresMouvement = 16,
        AvecListeContenus = 32,
        Tout = InfosPrincipales | InfosMouvementOuIntervention | OperationsAssociees | DetailOperationNumOpe | AvecOperationsAvantEtApresMouvement | AvecListeContenus,
        Origine = 64, // no file shows its value
        // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
        None,
        // named by callers; no file shows its code. What each loads is chosen from what its caller reads (the DAL tests
        // InfosPrincipales, InfosMouvementOuIntervention and OperationsAssociees).
        AvecMouvements = InfosPrincipales | InfosMouvementOuIntervention,
        DetailsOperationsAvantMouvement = InfosPrincipales | OperationsAssociees,
        DetailsEcart = InfosPrincipales | InfosMouvementOuIntervention,
        Ecart = InfosPrincipales | InfosMouvementOuIntervention,
        Inconnue = Aucune,
        Metadonnees = InfosPrincipales,
        // named by callers; no file shows its code. Chosen from what its caller (FicheInfoService) reads: the operations.
        AdditifComp = InfosPrincipales | OperationsAssociees,
        // named by callers; no file shows its code. Chosen from what its caller (CahierCaveStreamingService) reads: the
        // operations before the movement, and the movement details with their contents.
        Operation = InfosPrincipales | OperationsAssociees | AvecOperationsAvantEtApresMouvement,
        MvtDetail = InfosPrincipales | InfosMouvementOuIntervention,
        // named by callers; no file shows its code. Chosen from what its caller (MisesBtService) reads: the whole intervention of a
        // bottling, which it saves back, with its contents; for ID, only the intervention's own data (its id).
        MiseBouteilleGC = Tout,
        ID = InfosPrincipales,
        // named by the bottling screen (015: the intervention of a bottling read back with its update options, its contents,
        // its origins and destinations); no file shows their codes: the next free bits, or the members loading the same
        UpdateOptions = 128, Destinations = 256, Origines = Origine, Contenus = AvecListeContenus,
    }
}
