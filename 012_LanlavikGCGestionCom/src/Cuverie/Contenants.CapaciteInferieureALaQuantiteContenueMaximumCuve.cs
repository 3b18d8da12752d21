// Resource keys of the Cuverie error messages named by part 006's container services and missing from BusinessErrorResCuverie
// (same key pattern: "Cuverie.Erreur.<Area>.<Name>").
namespace Lanlavik.GC.Cuverie.BusinessErrorResCuverie
{
    public static partial class Contenants
    {
        public static readonly string CapaciteInferieureALaQuantiteContenueMaximumCuve = "Cuverie.Erreur.Contenants.CapaciteInferieureALaQuantiteContenueMaximumCuve";
        public static readonly string DatePremUtiInferieureADatePremierRemplissageCuve = "Cuverie.Erreur.Contenants.DatePremUtiInferieureADatePremierRemplissageCuve";
        public static readonly string DateReformeInferieureADatePremierRemplissageCuve = "Cuverie.Erreur.Contenants.DateReformeInferieureADatePremierRemplissageCuve";
        public static readonly string ContenantNonVideEnDateDeReformeCuve = "Cuverie.Erreur.Contenants.ContenantNonVideEnDateDeReformeCuve";
        public static readonly string TypeEmpilageNonModifiableCarContenantUtilise = "Cuverie.Erreur.Contenants.TypeEmpilageNonModifiableCarContenantUtilise";
        public static readonly string EntrepriseNonModifiableCarContenantUtilise = "Cuverie.Erreur.Contenants.EntrepriseNonModifiableCarContenantUtilise";
        public static readonly string LieuNonModifiableCarContenantUtilise = "Cuverie.Erreur.Contenants.LieuNonModifiableCarContenantUtilise";
        public static readonly string EntrepriseNonModifiableCarContenantAppartientAUnGroupe = "Cuverie.Erreur.Contenants.EntrepriseNonModifiableCarContenantAppartientAUnGroupe";
        public static readonly string LieuNonModifiableCarContenantAppartientAUnGroupe = "Cuverie.Erreur.Contenants.LieuNonModifiableCarContenantAppartientAUnGroupe";
    }

    public static class LotBouteilles
    {
        public static readonly string LotBoutelleExistantADAteUlterieure = "Cuverie.Erreur.LotBouteilles.LotBoutelleExistantADAteUlterieure";
        public static readonly string DoublonCondiBtLotBouteilles = "Cuverie.Erreur.LotBouteilles.DoublonCondiBtLotBouteilles";
        public static readonly string LotBouteillesExistantAvecDonneesDifferentes = "Cuverie.Erreur.LotBouteilles.LotBouteillesExistantAvecDonneesDifferentes";
    }

    public static partial class Produit
    {
        public static readonly string ProduitDejaUtilise = "Cuverie.Erreur.Produit.ProduitDejaUtilise";
    }
}
