// Resource keys named by part 006's BDDInfoCuverieFactory: the messages of a refused delete, naming the row that refers to the data
// (MessageDonneeReference) or the data still in use (MessageDonneeUtilisee), per Cuverie table ("Cuverie.Erreur.<Area>.<Name>").
namespace Lanlavik.GC.Cuverie.BusinessErrorResCuverie
{
    public static class MessageDonneeReference
    {
        public static readonly string Analyse = "Cuverie.Erreur.MessageDonneeReference.Analyse";
        public static readonly string Apport = "Cuverie.Erreur.MessageDonneeReference.Apport";
        public static readonly string Aspect = "Cuverie.Erreur.MessageDonneeReference.Aspect";
        public static readonly string AssemblageDate = "Cuverie.Erreur.MessageDonneeReference.AssemblageDate";
        public static readonly string Barrique = "Cuverie.Erreur.MessageDonneeReference.Barrique";
        public static readonly string Chaptalisation = "Cuverie.Erreur.MessageDonneeReference.Chaptalisation";
        public static readonly string Contenant = "Cuverie.Erreur.MessageDonneeReference.Contenant";
        public static readonly string Contenu = "Cuverie.Erreur.MessageDonneeReference.Contenu";
        public static readonly string CritereMesure = "Cuverie.Erreur.MessageDonneeReference.CritereMesure";
        public static readonly string Cuve = "Cuverie.Erreur.MessageDonneeReference.Cuve";
        public static readonly string Degustation = "Cuverie.Erreur.MessageDonneeReference.Degustation";
        public static readonly string DegustationDegustateur = "Cuverie.Erreur.MessageDonneeReference.DegustationDegustateur";
        public static readonly string Ecart = "Cuverie.Erreur.MessageDonneeReference.Ecart";
        public static readonly string Encepagement = "Cuverie.Erreur.MessageDonneeReference.Encepagement";
        public static readonly string Entretien = "Cuverie.Erreur.MessageDonneeReference.Entretien";
        public static readonly string EntretienColla = "Cuverie.Erreur.MessageDonneeReference.EntretienColla";
        public static readonly string Fermentation = "Cuverie.Erreur.MessageDonneeReference.Fermentation";
        public static readonly string FonteSucreDate = "Cuverie.Erreur.MessageDonneeReference.FonteSucreDate";
        public static readonly string GroupeContenants = "Cuverie.Erreur.MessageDonneeReference.GroupeContenants";
        public static readonly string InterventionDate = "Cuverie.Erreur.MessageDonneeReference.InterventionDate";
        public static readonly string InventaireDepartDate = "Cuverie.Erreur.MessageDonneeReference.InventaireDepartDate";
        public static readonly string LotVendange = "Cuverie.Erreur.MessageDonneeReference.LotVendange";
        public static readonly string Materiel = "Cuverie.Erreur.MessageDonneeReference.Materiel";
        public static readonly string Mesure = "Cuverie.Erreur.MessageDonneeReference.Mesure";
        public static readonly string ModeleBarrique = "Cuverie.Erreur.MessageDonneeReference.ModeleBarrique";
        public static readonly string ModeleIntervention = "Cuverie.Erreur.MessageDonneeReference.ModeleIntervention";
        public static readonly string MouvementDate = "Cuverie.Erreur.MessageDonneeReference.MouvementDate";
        public static readonly string OpeDetailColla = "Cuverie.Erreur.MessageDonneeReference.OpeDetailColla";
        public static readonly string Operation = "Cuverie.Erreur.MessageDonneeReference.Operation";
        public static readonly string PdtCahierCharges = "Cuverie.Erreur.MessageDonneeReference.PdtCahierCharges";
        public static readonly string PdtOeno = "Cuverie.Erreur.MessageDonneeReference.PdtOeno";
        public static readonly string PerteDate = "Cuverie.Erreur.MessageDonneeReference.PerteDate";
        public static readonly string PileBarriques = "Cuverie.Erreur.MessageDonneeReference.PileBarriques";
        public static readonly string PlanCave = "Cuverie.Erreur.MessageDonneeReference.PlanCave";
        public static readonly string Produit = "Cuverie.Erreur.MessageDonneeReference.Produit";
        public static readonly string ProduitAdditionnel = "Cuverie.Erreur.MessageDonneeReference.ProduitAdditionnel";
        public static readonly string ProduitEntretien = "Cuverie.Erreur.MessageDonneeReference.ProduitEntretien";
        public static readonly string ProfilCourbes = "Cuverie.Erreur.MessageDonneeReference.ProfilCourbes";
        public static readonly string ProfilMesures = "Cuverie.Erreur.MessageDonneeReference.ProfilMesures";
        public static readonly string Remplissage = "Cuverie.Erreur.MessageDonneeReference.Remplissage";
        public static readonly string SortieDate = "Cuverie.Erreur.MessageDonneeReference.SortieDate";
        public static readonly string StadeContenuMvt = "Cuverie.Erreur.MessageDonneeReference.StadeContenuMvt";
        public static readonly string TransfertDate = "Cuverie.Erreur.MessageDonneeReference.TransfertDate";
    }

    public static partial class MessageDonneeUtilisee
    {
        public static readonly string Batiment = "Cuverie.Erreur.MessageDonneeUtilisee.Batiment";
        public static readonly string CahierCharges = "Cuverie.Erreur.MessageDonneeUtilisee.CahierCharges";
        public static readonly string CategorieMateriel = "Cuverie.Erreur.MessageDonneeUtilisee.CategorieMateriel";
        public static readonly string Cepage = "Cuverie.Erreur.MessageDonneeUtilisee.Cepage";
        public static readonly string Contenu = "Cuverie.Erreur.MessageDonneeUtilisee.Contenu";
        public static readonly string CouleurProduit = "Cuverie.Erreur.MessageDonneeUtilisee.CouleurProduit";
        public static readonly string CritereMesure = "Cuverie.Erreur.MessageDonneeUtilisee.CritereMesure";
        public static readonly string DestinationSortie = "Cuverie.Erreur.MessageDonneeUtilisee.DestinationSortie";
        public static readonly string Encepagement = "Cuverie.Erreur.MessageDonneeUtilisee.Encepagement";
        public static readonly string EtatVigne = "Cuverie.Erreur.MessageDonneeUtilisee.EtatVigne";
        public static readonly string GroupeContenants = "Cuverie.Erreur.MessageDonneeUtilisee.GroupeContenants";
        public static readonly string JustificationOperation = "Cuverie.Erreur.MessageDonneeUtilisee.JustificationOperation";
        public static readonly string Materiel = "Cuverie.Erreur.MessageDonneeUtilisee.Materiel";
        public static readonly string ModeleBarrique = "Cuverie.Erreur.MessageDonneeUtilisee.ModeleBarrique";
        public static readonly string ModeleCuve = "Cuverie.Erreur.MessageDonneeUtilisee.ModeleCuve";
        public static readonly string ModeleIntervention = "Cuverie.Erreur.MessageDonneeUtilisee.ModeleIntervention";
        public static readonly string OrigineBois = "Cuverie.Erreur.MessageDonneeUtilisee.OrigineBois";
        public static readonly string Parcelle = "Cuverie.Erreur.MessageDonneeUtilisee.Parcelle";
        public static readonly string PdtOeno = "Cuverie.Erreur.MessageDonneeUtilisee.PdtOeno";
        public static readonly string PlanCave = "Cuverie.Erreur.MessageDonneeUtilisee.PlanCave";
        public static readonly string Produit = "Cuverie.Erreur.MessageDonneeUtilisee.Produit";
        public static readonly string ProduitAdditionnel = "Cuverie.Erreur.MessageDonneeUtilisee.ProduitAdditionnel";
        public static readonly string ProduitEntretien = "Cuverie.Erreur.MessageDonneeUtilisee.ProduitEntretien";
        public static readonly string ProfilCourbes = "Cuverie.Erreur.MessageDonneeUtilisee.ProfilCourbes";
        public static readonly string ProfilMesures = "Cuverie.Erreur.MessageDonneeUtilisee.ProfilMesures";
        public static readonly string QualiteVendange = "Cuverie.Erreur.MessageDonneeUtilisee.QualiteVendange";
        public static readonly string Stade = "Cuverie.Erreur.MessageDonneeUtilisee.Stade";
        public static readonly string TypeBois = "Cuverie.Erreur.MessageDonneeUtilisee.TypeBois";
        public static readonly string TypeChauffe = "Cuverie.Erreur.MessageDonneeUtilisee.TypeChauffe";
        public static readonly string TypeCuve = "Cuverie.Erreur.MessageDonneeUtilisee.TypeCuve";
        public static readonly string TypeEcart = "Cuverie.Erreur.MessageDonneeUtilisee.TypeEcart";
        public static readonly string TypeEntretien = "Cuverie.Erreur.MessageDonneeUtilisee.TypeEntretien";
        public static readonly string TypeFroid = "Cuverie.Erreur.MessageDonneeUtilisee.TypeFroid";
        public static readonly string TypeGrain = "Cuverie.Erreur.MessageDonneeUtilisee.TypeGrain";
        public static readonly string TypeJus = "Cuverie.Erreur.MessageDonneeUtilisee.TypeJus";
        public static readonly string TypeOperation = "Cuverie.Erreur.MessageDonneeUtilisee.TypeOperation";
        public static readonly string TypeRemplissage = "Cuverie.Erreur.MessageDonneeUtilisee.TypeRemplissage";
        public static readonly string TypeVendange = "Cuverie.Erreur.MessageDonneeUtilisee.TypeVendange";
        public static readonly string Unite = "Cuverie.Erreur.MessageDonneeUtilisee.Unite";
        public static readonly string UniteMesure = "Cuverie.Erreur.MessageDonneeUtilisee.UniteMesure";
        public static readonly string UniteUtilPdtOeno = "Cuverie.Erreur.MessageDonneeUtilisee.UniteUtilPdtOeno";
        public static readonly string ValeurZoneLibre = "Cuverie.Erreur.MessageDonneeUtilisee.ValeurZoneLibre";
    }
}
