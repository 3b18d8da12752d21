// Cuverie error codes named by part 006's container services (ContenantService, LotBouteillesService, ProduitService) and missing
// from BusinessErrorKindsCuverie. No file shows their numbers: they follow the existing ones of their area, and the new areas
// (bottle lots, products) take ranges of their own (chosen: 30 and 31).
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie
{
    public static partial class Contenants
    {
        public static readonly int CapaciteInferieureALaQuantiteContenueMaximum = BusinessErrorKinds.GetNewId(Plages.Base(2), 4);
        public static readonly int DatePremUtiInferieureADatePremierRemplissage = BusinessErrorKinds.GetNewId(Plages.Base(2), 5);
        public static readonly int DateReformeInferieureADatePremierRemplissage = BusinessErrorKinds.GetNewId(Plages.Base(2), 6);
        public static readonly int ContenantNonVideEnDateDeReforme = BusinessErrorKinds.GetNewId(Plages.Base(2), 7);
    }

    public static class LotBouteilles
    {
        private static readonly int PlageBase = Plages.Base(30);
        public static readonly int LotBoutelleExistantADAteUlterieure = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int DoublonCondiBtLotBouteilles = BusinessErrorKinds.GetNewId(PlageBase, 2);
        public static readonly int LotBouteillesExistantAvecDonneesDifferentes = BusinessErrorKinds.GetNewId(PlageBase, 3);
    }

    public static class Produit
    {
        private static readonly int PlageBase = Plages.Base(31);
        public static readonly int ProduitDejaUtilise = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }
}
