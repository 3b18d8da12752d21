// Missing from the first commit, written from its callers (the Cuverie rules and services): the
// resource keys of the Cuverie error messages, one static class per area. The callers open it as a
// namespace (using Lanlavik.GC.Cuverie.BusinessErrorResCuverie). Keys follow the pattern of the
// key that the Cuverie services name in full: "Cuverie.Erreur.<Area>.<Name>".
namespace Lanlavik.GC.Cuverie.BusinessErrorResCuverie
{
    public static class Analyses
    {
        public static readonly string DoitConcernerUnContenant = "Cuverie.Erreur.Analyses.DoitConcernerUnContenant";
        public static readonly string DtResultatPosterieurOuEgalDtEchantillon = "Cuverie.Erreur.Analyses.DtResultatPosterieurOuEgalDtEchantillon";
    }
    public static class Cepage
    {
        public static readonly string RaisinObligatoire = "Cuverie.Erreur.Cepage.RaisinObligatoire";
    }
    public static partial class Contenants
    {
        public static readonly string CapaciteDoitEtrePositive = "Cuverie.Erreur.Contenants.CapaciteDoitEtrePositive";
        public static readonly string CapaciteObligatoire = "Cuverie.Erreur.Contenants.CapaciteObligatoire";
        public static readonly string CodeObligatoire = "Cuverie.Erreur.Contenants.CodeObligatoire";
        public static readonly string CodeExisteDeja = "Cuverie.Erreur.Contenants.CodeExisteDeja";
        public static readonly string DatePremUtiObligatoire = "Cuverie.Erreur.Contenants.DatePremUtiObligatoire";
        public static readonly string DateReformeDoitEtreSuperieureADateAchat = "Cuverie.Erreur.Contenants.DateReformeDoitEtreSuperieureADateAchat";
        public static readonly string DateReformeDoitEtreSuperieureADateFabrication = "Cuverie.Erreur.Contenants.DateReformeDoitEtreSuperieureADateFabrication";
        public static readonly string DateReformeDoitEtreSuperieureADatePremUti = "Cuverie.Erreur.Contenants.DateReformeDoitEtreSuperieureADatePremUti";
        public static readonly string HauteurDoitEtrePositive = "Cuverie.Erreur.Contenants.HauteurDoitEtrePositive";
        public static readonly string ModeleBarriqueObligatoire = "Cuverie.Erreur.Contenants.ModeleBarriqueObligatoire";
        public static readonly string NbPassagesVinsDoitEtrePositif = "Cuverie.Erreur.Contenants.NbPassagesVinsDoitEtrePositif";
        public static readonly string TypeCuveObligatoire = "Cuverie.Erreur.Contenants.TypeCuveObligatoire";
        public static readonly string TypePyramideParametresIncorrectes = "Cuverie.Erreur.Contenants.TypePyramideParametresIncorrectes";
        public static readonly string TypeQuinconceParametresIncorrectes = "Cuverie.Erreur.Contenants.TypeQuinconceParametresIncorrectes";
    }
    public static class CourbeAnalytique
    {
        public static readonly string ValeurMinInferieurValeurMax = "Cuverie.Erreur.CourbeAnalytique.ValeurMinInferieurValeurMax";
    }
    public static class CriteresMesures
    {
        public static readonly string CritereCodeExisteDeja = "Cuverie.Erreur.CriteresMesures.CritereCodeExisteDeja";
        public static readonly string CritereLibelleExisteDeja = "Cuverie.Erreur.CriteresMesures.CritereLibelleExisteDeja";
        public static readonly string DeltaPositif = "Cuverie.Erreur.CriteresMesures.DeltaPositif";
        public static readonly string SeuilMinInferieurSeuilMax = "Cuverie.Erreur.CriteresMesures.SeuilMinInferieurSeuilMax";
        public static readonly string ValeurMinInferieureValeurMax = "Cuverie.Erreur.CriteresMesures.ValeurMinInferieureValeurMax";
    }
    public static class Degorgement
    {
        public static readonly string ArticleLotDegorgeDifferentArticleGCDestination = "Cuverie.Erreur.Degorgement.ArticleLotDegorgeDifferentArticleGCDestination";
        public static readonly string ContenantBDVDoitEtreDifferentContenantsLiqueurRetourDoseuse = "Cuverie.Erreur.Degorgement.ContenantBDVDoitEtreDifferentContenantsLiqueurRetourDoseuse";
        public static readonly string ContenantRetourDoseuseDifferentContenantsLiqueurBVD = "Cuverie.Erreur.Degorgement.ContenantRetourDoseuseDifferentContenantsLiqueurBVD";
        public static readonly string DepotBouteillesObligatoire = "Cuverie.Erreur.Degorgement.DepotBouteillesObligatoire";
        public static readonly string LotDeBouteillesObligatoire = "Cuverie.Erreur.Degorgement.LotDeBouteillesObligatoire";
        public static readonly string NbBouteilleLotOrigineSuperieurNbBouteilleLotObtenu = "Cuverie.Erreur.Degorgement.NbBouteilleLotOrigineSuperieurNbBouteilleLotObtenu";
        public static readonly string NbBouteillesADegorgerObligatoire = "Cuverie.Erreur.Degorgement.NbBouteillesADegorgerObligatoire";
        public static readonly string NbBouteillesDegorgeesObligatoire = "Cuverie.Erreur.Degorgement.NbBouteillesDegorgeesObligatoire";
    }
    public static class DepartTraçabilite
    {
        public static readonly string DocumentObligatoire = "Cuverie.Erreur.DepartTraçabilite.DocumentObligatoire";
        public static readonly string LotMiseObligatoire = "Cuverie.Erreur.DepartTraçabilite.LotMiseObligatoire";
        public static readonly string MatiereSecheObligatoire = "Cuverie.Erreur.DepartTraçabilite.MatiereSecheObligatoire";
        public static readonly string ParcelleObligatoire = "Cuverie.Erreur.DepartTraçabilite.ParcelleObligatoire";
        public static readonly string PdtAdditionnelObligatoire = "Cuverie.Erreur.DepartTraçabilite.PdtAdditionnelObligatoire";
        public static readonly string PdtEntretienObligatoire = "Cuverie.Erreur.DepartTraçabilite.PdtEntretienObligatoire";
        public static readonly string PdtOenoObligatoire = "Cuverie.Erreur.DepartTraçabilite.PdtOenoObligatoire";
        public static readonly string SortieObligatoire = "Cuverie.Erreur.DepartTraçabilite.SortieObligatoire";
    }
    public static partial class Ecarts
    {
        public static readonly string CreuxPositif = "Cuverie.Erreur.Ecarts.CreuxPositif";
        public static readonly string QuantiteObligatoire = "Cuverie.Erreur.Ecarts.QuantiteObligatoire";
    }
    public static class Encepagement
    {
        public static readonly string CepageObligatoire = "Cuverie.Erreur.Encepagement.CepageObligatoire";
        public static readonly string DateReformeInferieureDatePlantation = "Cuverie.Erreur.Encepagement.DateReformeInferieureDatePlantation";
        public static readonly string DateReformeInferieureDateUtilisationLotVendange = "Cuverie.Erreur.Encepagement.DateReformeInferieureDateUtilisationLotVendange";
    }
    public static class Entretiens
    {
        public static readonly string AuMoinsUnElement = "Cuverie.Erreur.Entretiens.AuMoinsUnElement";
        public static readonly string AuMoinsUneOperation = "Cuverie.Erreur.Entretiens.AuMoinsUneOperation";
        public static readonly string BatimentsMultiples = "Cuverie.Erreur.Entretiens.BatimentsMultiples";
        public static readonly string DepotObligatoire = "Cuverie.Erreur.Entretiens.DepotObligatoire";
        public static readonly string LotObligatoire = "Cuverie.Erreur.Entretiens.LotObligatoire";
        public static readonly string MaterielsMultiples = "Cuverie.Erreur.Entretiens.MaterielsMultiples";
        public static readonly string TypeOuProduitOuMaterielObligatoire = "Cuverie.Erreur.Entretiens.TypeOuProduitOuMaterielObligatoire";
    }
    public static class ErreursCommunesCV
    {
        public static readonly string CodeExisteDeja = "Cuverie.Erreur.ErreursCommunesCV.CodeExisteDeja";
        // named by the bottling screen (015: a time of day out of range); no file shows its key: in the form of the others
        public static readonly string HeureIncorrecte = "Cuverie.Erreur.ErreursCommunesCV.HeureIncorrecte";
        public static readonly string CodeObligatoire = "Cuverie.Erreur.ErreursCommunesCV.CodeObligatoire";
        public static readonly string TypeProduitObligatoire = "Cuverie.Erreur.ErreursCommunesCV.TypeProduitObligatoire";
        public static readonly string ContenantObligatoire = "Cuverie.Erreur.ErreursCommunesCV.ContenantObligatoire";
        public static readonly string DateObligatoire = "Cuverie.Erreur.ErreursCommunesCV.DateObligatoire";
        public static readonly string DateReformeDoitEtreSuperieureADatePremUti = "Cuverie.Erreur.ErreursCommunesCV.DateReformeDoitEtreSuperieureADatePremUti";
        public static readonly string DesignationObligatoire = "Cuverie.Erreur.ErreursCommunesCV.DesignationObligatoire";
        public static readonly string EntrepriseObligatoire = "Cuverie.Erreur.ErreursCommunesCV.EntrepriseObligatoire";
        public static readonly string GestionStockObligatoire = "Cuverie.Erreur.ErreursCommunesCV.GestionStockObligatoire";
        public static readonly string LibelleExisteDeja = "Cuverie.Erreur.ErreursCommunesCV.LibelleExisteDeja";
        public static readonly string LibelleObligatoire = "Cuverie.Erreur.ErreursCommunesCV.LibelleObligatoire";
        public static readonly string LieuObligatoire = "Cuverie.Erreur.ErreursCommunesCV.LieuObligatoire";
        public static readonly string NomExisteDeja = "Cuverie.Erreur.ErreursCommunesCV.NomExisteDeja";
        public static readonly string NomObligatoire = "Cuverie.Erreur.ErreursCommunesCV.NomObligatoire";
        public static readonly string QuantiteObligatoire = "Cuverie.Erreur.ErreursCommunesCV.QuantiteObligatoire";
    }
    public static class Fermentations
    {
        public static readonly string DoitConcernerUnContenant = "Cuverie.Erreur.Fermentations.DoitConcernerUnContenant";
    }
    public static class FournisseurInterprofession
    {
        public static readonly string NumInterprofessionObligatoire = "Cuverie.Erreur.FournisseurInterprofession.NumInterprofessionObligatoire";
        public static readonly string NumeroExisteDeja = "Cuverie.Erreur.FournisseurInterprofession.NumeroExisteDeja";
    }
    public static class GroupesContenants
    {
        public static readonly string EntrepriseNonModifiableCarGroupeContenantsUtilise = "Cuverie.Erreur.GroupesContenants.EntrepriseNonModifiableCarGroupeContenantsUtilise";
        public static readonly string LieuNonModifiableCarGroupeContenantsUtilise = "Cuverie.Erreur.GroupesContenants.LieuNonModifiableCarGroupeContenantsUtilise";
        public static readonly string TypeContenantNonModifiableCarGroupeContenantsUtilise = "Cuverie.Erreur.GroupesContenants.TypeContenantNonModifiableCarGroupeContenantsUtilise";
    }
    public static partial class GroupesMesures
    {
        public static readonly string DoitAvoirUneMesure = "Cuverie.Erreur.GroupesMesures.DoitAvoirUneMesure";
        public static readonly string DtGroupeMesureAnterieurDtRemplissageContenu = "Cuverie.Erreur.GroupesMesures.DtGroupeMesureAnterieurDtRemplissageContenu";
    }
    public static class ImportApports
    {
        public static readonly string ContenantInexistant = "Cuverie.Erreur.ImportApports.ContenantInexistant";
        public static readonly string ContenantInexistantACetteDate = "Cuverie.Erreur.ImportApports.ContenantInexistantACetteDate";
        public static readonly string ContenantsApportAssociesPlusieursEntreprises = "Cuverie.Erreur.ImportApports.ContenantsApportAssociesPlusieursEntreprises";
        public static readonly string CritereMesureInexistant = "Cuverie.Erreur.ImportApports.CritereMesureInexistant";
        public static readonly string DestinationManquant = "Cuverie.Erreur.ImportApports.DestinationManquant";
        public static readonly string ErreurFormatChamp = "Cuverie.Erreur.ImportApports.ErreurFormatChamp";
        public static readonly string FamilleProduitInexistant = "Cuverie.Erreur.ImportApports.FamilleProduitInexistant";
        public static readonly string ImpossibleTraiterApportPlusTard = "Cuverie.Erreur.ImportApports.ImpossibleTraiterApportPlusTard";
        public static readonly string InfoObligatoireManquante = "Cuverie.Erreur.ImportApports.InfoObligatoireManquante";
        public static readonly string NumeroBonApportDifferenteAuBloc = "Cuverie.Erreur.ImportApports.NumeroBonApportDifferenteAuBloc";
    }
    public static partial class ImportCuverie
    {
        public static readonly string DepotNonLieuCuverie = "Cuverie.Erreur.ImportCuverie.DepotNonLieuCuverie";
        public static readonly string UniteGestStocksLotsObligatoire = "Cuverie.Erreur.ImportCuverie.UniteGestStocksLotsObligatoire";
    }
    public static partial class Interventions
    {
        public static readonly string ApporteurApportObligatoire = "Cuverie.Erreur.Interventions.ApporteurApportObligatoire";
        public static readonly string AssociationDateHeureAnterieureDtCreationContenu = "Cuverie.Erreur.Interventions.AssociationDateHeureAnterieureDtCreationContenu";
        public static readonly string CepageApportObligatoire = "Cuverie.Erreur.Interventions.CepageApportObligatoire";
        public static readonly string DepotObligatoire = "Cuverie.Erreur.Interventions.DepotObligatoire";
        public static readonly string DestinationInventaireDepartObligatoire = "Cuverie.Erreur.Interventions.DestinationInventaireDepartObligatoire";
        public static readonly string DestinationOuParcelleApportObligatoire = "Cuverie.Erreur.Interventions.DestinationOuParcelleApportObligatoire";
        public static readonly string DestinationOuParcelleRemplissageObligatoire = "Cuverie.Erreur.Interventions.DestinationOuParcelleRemplissageObligatoire";
        public static readonly string DestinationTransfertObligatoire = "Cuverie.Erreur.Interventions.DestinationTransfertObligatoire";
        public static readonly string ErreurGenerationTracabilite = "Cuverie.Erreur.Interventions.ErreurGenerationTracabilite";
        public static readonly string InterventionIncomplete = "Cuverie.Erreur.Interventions.InterventionIncomplete";
        public static readonly string LotObligatoire = "Cuverie.Erreur.Interventions.LotObligatoire";
        public static readonly string NrInterprofessionApportObligatoire = "Cuverie.Erreur.Interventions.NrInterprofessionApportObligatoire";
        public static readonly string NrProcesVerbalObligatoire = "Cuverie.Erreur.Interventions.NrProcesVerbalObligatoire";
        public static readonly string NumeroApportObligatoire = "Cuverie.Erreur.Interventions.NumeroApportObligatoire";
        public static readonly string OperationSansCuve = "Cuverie.Erreur.Interventions.OperationSansCuve";
        public static readonly string OperationSansParcelle = "Cuverie.Erreur.Interventions.OperationSansParcelle";
        public static readonly string OriginePerteObligatoire = "Cuverie.Erreur.Interventions.OriginePerteObligatoire";
        public static readonly string OrigineSortieObligatoire = "Cuverie.Erreur.Interventions.OrigineSortieObligatoire";
        public static readonly string OrigineTransfertObligatoire = "Cuverie.Erreur.Interventions.OrigineTransfertObligatoire";
        public static readonly string PerteIssueDegorgementNonModifiableEtSupprimable = "Cuverie.Erreur.Interventions.PerteIssueDegorgementNonModifiableEtSupprimable";
        public static readonly string PerteNonModifiableEtSupprimable = "Cuverie.Erreur.Interventions.PerteNonModifiableEtSupprimable";
        public static readonly string PoidsNetapportObligatoire = "Cuverie.Erreur.Interventions.PoidsNetapportObligatoire";
    }
    public static class LotVendange
    {
        public static readonly string EncepagementObligatoire = "Cuverie.Erreur.LotVendange.EncepagementObligatoire";
        public static readonly string QuantitePositive = "Cuverie.Erreur.LotVendange.QuantitePositive";
        public static readonly string UniteLotVendangeHomogene = "Cuverie.Erreur.LotVendange.UniteLotVendangeHomogene";
        public static readonly string UniteObligatoire = "Cuverie.Erreur.LotVendange.UniteObligatoire";
    }
    public static class Materiels
    {
        public static readonly string DateReformeSuperieureDateAchat = "Cuverie.Erreur.Materiels.DateReformeSuperieureDateAchat";
        public static readonly string TypeMaterielObligatoire = "Cuverie.Erreur.Materiels.TypeMaterielObligatoire";
        public static readonly string DateReformeInferieureDateDerniereUtilisationPourEntretien = "Cuverie.Erreur.Materiels.DateReformeInferieureDateDerniereUtilisationPourEntretien";
        public static readonly string DateReformeInferieureDateDernierEntretien = "Cuverie.Erreur.Materiels.DateReformeInferieureDateDernierEntretien";
        public static readonly string DateReformeInferieureDateDerniereUtilisationPourOperation = "Cuverie.Erreur.Materiels.DateReformeInferieureDateDerniereUtilisationPourOperation";
        public static readonly string DateReformeInferieureDateDerniereUtilisationPourLotVendange = "Cuverie.Erreur.Materiels.DateReformeInferieureDateDerniereUtilisationPourLotVendange";
        public static readonly string TypeMaterielNonModifiable = "Cuverie.Erreur.Materiels.TypeMaterielNonModifiable";
        public static readonly string UtiliseDansModeleIntervention = "Cuverie.Erreur.Materiels.UtiliseDansModeleIntervention";
    }
    public static class ModelesInterventions
    {
        public static readonly string DateReformeInferieureDateDerniereUtilisation = "Cuverie.Erreur.ModelesInterventions.DateReformeInferieureDateDerniereUtilisation";
        public static readonly string TypeMvtObligatoire = "Cuverie.Erreur.ModelesInterventions.TypeMvtObligatoire";
    }
    public static class ModelesOperations
    {
        public static readonly string DosePositive = "Cuverie.Erreur.ModelesOperations.DosePositive";
        public static readonly string ModeleOperationIncomplet = "Cuverie.Erreur.ModelesOperations.ModeleOperationIncomplet";
    }
    public static partial class MvtDetails
    {
        public static readonly string DestinationApportObligatoire = "Cuverie.Erreur.MvtDetails.DestinationApportObligatoire";
        public static readonly string VolumeEntreDoitEtrePositif = "Cuverie.Erreur.MvtDetails.VolumeEntreDoitEtrePositif";
        public static readonly string VolumeEntreObligatoire = "Cuverie.Erreur.MvtDetails.VolumeEntreObligatoire";
        public static readonly string VolumeSortiDoitEtrePositif = "Cuverie.Erreur.MvtDetails.VolumeSortiDoitEtrePositif";
        public static readonly string VolumeSortiObligatoire = "Cuverie.Erreur.MvtDetails.VolumeSortiObligatoire";
        public static readonly string ProduitObligatoire = "Cuverie.Erreur.MvtDetails.ProduitObligatoire";
        public static readonly string VolumeFinalDoitEtreInferieurALaCapacite = "Cuverie.Erreur.MvtDetails.VolumeFinalDoitEtreInferieurALaCapacite";
    }
    public static class Chaptalisations
    {
        public static readonly string CuveVinBaseEtLiqueurIdentique = "Cuverie.Erreur.Chaptalisations.CuveVinBaseEtLiqueurIdentique";
        public static readonly string TeneurSucreObligatoire = "Cuverie.Erreur.Chaptalisations.TeneurSucreObligatoire";
        public static readonly string LiqueurObligatoire = "Cuverie.Erreur.Chaptalisations.LiqueurObligatoire";
        public static readonly string LotPdtAdditionnelObligatoire = "Cuverie.Erreur.Chaptalisations.LotPdtAdditionnelObligatoire";
        public static readonly string VolumeHLGenereObligatoire = "Cuverie.Erreur.Chaptalisations.VolumeHLGenereObligatoire";
        public static readonly string SocietePdtAdditionnelDifferente = "Cuverie.Erreur.Chaptalisations.SocietePdtAdditionnelDifferente";
        public static readonly string DepotSansEntrFisc = "Cuverie.Erreur.Chaptalisations.DepotSansEntrFisc";
    }
    public static class Operations
    {
        public static readonly string DetailObligatoire = "Cuverie.Erreur.Operations.DetailObligatoire";
        public static readonly string DoseObligatoire = "Cuverie.Erreur.Operations.DoseObligatoire";
        public static readonly string DosePositive = "Cuverie.Erreur.Operations.DosePositive";
        public static readonly string LieuDestockageObligatoire = "Cuverie.Erreur.Operations.LieuDestockageObligatoire";
        public static readonly string OperationIncomplete = "Cuverie.Erreur.Operations.OperationIncomplete";
        public static readonly string QuantiteObligatoire = "Cuverie.Erreur.Operations.QuantiteObligatoire";
        public static readonly string QuantitePositive = "Cuverie.Erreur.Operations.QuantitePositive";
    }
    public static class Parcelle
    {
        public static readonly string DoitAvoirEncepagement = "Cuverie.Erreur.Parcelle.DoitAvoirEncepagement";
    }
    public static partial class Produit
    {
        public static readonly string CouleurDifferenteTypeProduit = "Cuverie.Erreur.Produit.CouleurDifferenteTypeProduit";
        public static readonly string SeuilAlertePositif = "Cuverie.Erreur.Produit.SeuilAlertePositif";
        public static readonly string TypeNonModifiable = "Cuverie.Erreur.Produit.TypeNonModifiable";
        public static readonly string UniteStockObligatoire = "Cuverie.Erreur.Produit.UniteStockObligatoire";
    }
    public static class ProduitsOenologiques
    {
        public static readonly string CoeffConversionObligatoire = "Cuverie.Erreur.ProduitsOenologiques.CoeffConversionObligatoire";
        public static readonly string CoeffConversionPositif = "Cuverie.Erreur.ProduitsOenologiques.CoeffConversionPositif";
        public static readonly string DoseHomologueePositive = "Cuverie.Erreur.ProduitsOenologiques.DoseHomologueePositive";
        public static readonly string DosePreconiseePositive = "Cuverie.Erreur.ProduitsOenologiques.DosePreconiseePositive";
        public static readonly string GestionStockObligatoire = "Cuverie.Erreur.ProduitsOenologiques.GestionStockObligatoire";
        public static readonly string UniteUtilisationObligatoire = "Cuverie.Erreur.ProduitsOenologiques.UniteUtilisationObligatoire";
    }
    public static class ProfilCourbes
    {
        public static readonly string CritereAnalytiqueDoitEtreUnique = "Cuverie.Erreur.ProfilCourbes.CritereAnalytiqueDoitEtreUnique";
        public static readonly string DoitAvoirUnCritere = "Cuverie.Erreur.ProfilCourbes.DoitAvoirUnCritere";
    }
    public static class SynchronisationERPErreur
    {
        public static readonly string ProduitObtenuObligatoire = "Cuverie.Erreur.SynchronisationERPErreur.ProduitObtenuObligatoire";
    }
    public static class Unites
    {
        public static readonly string CoeffObligatoire = "Cuverie.Erreur.Unites.CoeffObligatoire";
        public static readonly string CoeffSuperieurZero = "Cuverie.Erreur.Unites.CoeffSuperieurZero";
        public static readonly string PoidsSuperieurZero = "Cuverie.Erreur.Unites.PoidsSuperieurZero";
        public static readonly string UtiliseeParLotVendange = "Cuverie.Erreur.Unites.UtiliseeParLotVendange";
        public static readonly string UtiliseeParLotVendangeValeurOriginePoidsVide = "Cuverie.Erreur.Unites.UtiliseeParLotVendangeValeurOriginePoidsVide";
    }
}
