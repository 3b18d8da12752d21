using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using Lanlavik.GC.Gamma;
using Lanlavik.Progiciel.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Server
{
    /// <summary>
    /// Démarrage du serveur GC : héberge en WCF chaque service des parties construites, à son contrat,
    /// jusqu'à l'arrêt (Ctrl+C).
    /// </summary>
    public static class GCServer
    {
        /// <summary>
        /// Les services hébergés, une ligne chacun.
        /// </summary>
        public static readonly Type[] Services =
        {
            typeof(MFR815Services),
            typeof(MFR815DSAServices),
            typeof(MFR1004Services),
            typeof(MFR1004DSAServices),
            typeof(DonneesReferenceServices),
            typeof(Lanlavik.GC.Common.RessourceSystemeService),
            typeof(Lanlavik.Progiciel.Treatment.TreatmentReportService),
            typeof(Lanlavik.CFGIP.General.Parametres.Internet.ParametresInternetService),
            typeof(Lanlavik.CFGIP.General.Parametres.Tiers.ParametresTiersService),
            typeof(Lanlavik.CFGIP.General.Tiers.Utilisateurs.UtilisateursService),
            typeof(Lanlavik.CFGIP.General.Tiers.AdresseService),
            typeof(Lanlavik.CFGIP.General.Parametres.Droits.ParametresDroitsService),
            typeof(Lanlavik.GC.Cuverie.Traçabilite.ArcService),
            typeof(Lanlavik.GC.Cuverie.Traçabilite.TempsPassageService),
            typeof(Lanlavik.GC.Cuverie.PlansCaves.PlanCaveService),
            typeof(Lanlavik.GC.Cuverie.Legendes.LegendeService),
            typeof(Lanlavik.GC.Cuverie.Import.ImportDonneesService),
            typeof(Lanlavik.GC.Cuverie.Parametres.BatimentService),
            typeof(Lanlavik.GC.Cuverie.Parametres.CritereMesureService),
            typeof(Lanlavik.GC.Cuverie.Parametres.CepageService),
            typeof(Lanlavik.GC.Cuverie.Parametres.FournisseurInterprofessionService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ModeleBarriqueService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamCampagneService),
            typeof(Lanlavik.GC.Cuverie.Interventions.ModeleInterventionService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParcelleService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ProfilCourbesService),
            typeof(Lanlavik.GC.Cuverie.Parametres.CahierChargesService),
            typeof(Lanlavik.GC.Cuverie.Parametres.CategorieMaterielService),
            typeof(Lanlavik.GC.Cuverie.Parametres.CouleurProduitService),
            typeof(Lanlavik.GC.Cuverie.Parametres.DestinationSortieService),
            typeof(Lanlavik.GC.Cuverie.Parametres.EtatVigneService),
            typeof(Lanlavik.GC.Cuverie.Parametres.JustificationOperationService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ModeleCuveService),
            typeof(Lanlavik.GC.Cuverie.Parametres.OrigineBoisService),
            typeof(Lanlavik.GC.Cuverie.Parametres.QualiteVendangeService),
            typeof(Lanlavik.GC.Cuverie.Parametres.StadeService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeBoisService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeChauffeService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeCuveService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeEcartService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeEntretienService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeFroidService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeGrainService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeJusService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeOperationService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypePdtOenoService),
            typeof(Lanlavik.GC.Cuverie.Parametres.GroupeContenantsService),
            typeof(Lanlavik.GC.Cuverie.Parametres.MaterielService),
            typeof(Lanlavik.GC.Cuverie.Parametres.UniteService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ProduitOenologiqueService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ProduitAdditionnelService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ProduitEntretienService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamGeneralService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamMiseBtService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamLegendesService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamInterventionService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamEntretienService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamAnalyseService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamDegorgementService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamImportCorrespDepotsService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ZoneLibreService),
            typeof(Lanlavik.GC.Cuverie.Parametres.EtatOrigineService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeMaterielService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeProduitService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeRaisinService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ProfilMesuresService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamUniteContenuService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamUniteRaisinsService),
            typeof(Lanlavik.GC.Cuverie.SynchronisationERP.ParamSynchroERPService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeProduitEntretienService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeRemplissageService),
            typeof(Lanlavik.GC.Cuverie.Parametres.TypeVendangeService),
            typeof(Lanlavik.GC.Cuverie.Parametres.UniteMesureService),
            typeof(Lanlavik.GC.Cuverie.Parametres.UniteUtilPdtOenoService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamChaptalisationService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ParamFonteSucreService),
            typeof(Lanlavik.GC.Cuverie.Interventions.EcartService),
            typeof(Lanlavik.GC.Cuverie.Interventions.ImpressionInterventionService),
            typeof(Lanlavik.GC.Cuverie.Interventions.TypeMvtService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ImportVinAlcoolService),
            typeof(Lanlavik.GC.Cuverie.Interventions.ImpressionApportVendangeService),
            typeof(Lanlavik.GC.Cuverie.Inventaire.InventaireDataProviderService),
            typeof(GestionCom.Compta.TypeComptaEcritureQteService),
            typeof(GestionCom.Tiers.ClientChorusProService),
            typeof(GestionCom.Tiers.CompteBancaireService),
            typeof(GestionCom.Tiers.FoiresSalonsService),
            typeof(GestionCom.Tiers.ParamMailGRCService),
            typeof(GestionCom.Tiers.ParamMailGRCTPVService),
            typeof(GestionCom.Tiers.ProfilCommercialService),
            typeof(GestionCom.Agenda.Planning.ParamPlanningService),
            typeof(GestionCom.GRC.ParamCourrierMailingService),
            typeof(GestionCom.Utilitaires.PurgeDonnees.PurgeMvtMetiersServiceOneWay),
            typeof(GestionCom.Utilitaires.PurgeDonnees.PurgeMvtMetiersService),
            typeof(GestionCom.Stock.ProduitReferenceChaptalisationService),
            typeof(GestionCom.Stock.QuantiteReferentielChaptalisationService),
            typeof(GestionCom.Tiers.FamilleTiersService),
            typeof(GestionCom.Tiers.FonctionInterlocuteurService),
            typeof(GestionCom.Tiers.TaxeGazoleService),
            typeof(GestionCom.Tiers.TypeMessInstService),
            typeof(GestionCom.Tiers.TypeTelephoneService),
            typeof(GestionCom.Tiers.FonctionCollaborateurService),
            typeof(GestionCom.Tiers.TypeFacturationPortService),
            typeof(GestionCom.Tiers.TypeRegroupementDocumentService),
            typeof(GestionCom.Tiers.ParamGenTiersService),
            typeof(GestionCom.Concerto.ParamConcertoService),
            typeof(GestionCom.Concerto.ConcertoService),
            typeof(GestionCom.Expeditions.SaisieParamExpedService),
            typeof(GestionCom.Documents.DocumentEditionStreamingService),
            typeof(GestionCom.Documents.UtilitaireCompressionPDFService),
            typeof(GestionCom.Documents.GratuiteService),
            typeof(GestionCom.Produits.CodeBarreInfoMultService),
            typeof(GestionCom.Produits.LotService),
            typeof(GestionCom.Expeditions.ParamEDISocieteService),
            typeof(GestionCom.Expeditions.ParamExpedService),
            typeof(GestionCom.Expeditions.ImpressionExpeditionService),
            typeof(GestionCom.GRC.GRCService),
            typeof(GestionCom.Stock.MvtStockMetierService),
            typeof(GestionCom.Stock.ParamMenuStockService),
            typeof(GestionCom.Stock.OrdreFabricationService),
            typeof(GestionCom.Stock.OrdreFabricationStreamingService),
            typeof(GestionCom.Stock.EmplacementService),
            typeof(GestionCom.Stock.ImpressionDegorgementService),
            typeof(GestionCom.Stock.ImpressionFonteSucreService),
            typeof(GestionCom.Stock.ImpressionHabillageService),
            typeof(GestionCom.Stock.ImpressionMisesBtService),
            typeof(GestionCom.Stock.RegCaveParamDomaineService),
            typeof(GestionCom.Stock.StockParamFixeService),
            typeof(Lanlavik.GC.ComptaMat.Parametre.ComptaMatParamFixeService),
            typeof(Lanlavik.CFGIP.General.Tiers.MAJAdresseStreamingService),
            typeof(Lanlavik.CFGIP.Common.StreamingSQL.CommentaireStreamingService),
            typeof(GestionCom.Stock.ImpressionOrdreFabricationService),
            typeof(GestionCom.Divers.ArchiveExerciceStreamingService),
            typeof(GestionCom.Divers.SynchroSaisieDecentraliseeStreamingService),
            typeof(ComptaMat.Declarations.MvtComptaMatService),
            typeof(ComptaMat.Parametre.CampagneService),
            typeof(ComptaMat.Parametre.VinAlcService),
            typeof(ComptaMat.Parametre.ParamRegionService),
            typeof(ComptaMat.Parametre.ParamDomaineService),
            typeof(ComptaMat.Parametre.EntrFiscService),
            typeof(ComptaMat.Parametre.DroitsTaxesService),
            typeof(ComptaMat.Parametre.CommuneProductionService),
            typeof(ComptaMat.Parametre.ReferentielComptaMatService),
            typeof(ComptaMat.Parametre.ParametreComptaMatDataProviderService),
            typeof(ComptaMat.Parametre.NomenclatureUEService),
            typeof(ComptaMat.Declarations.Dematerialisation.DematerialisationService),
            typeof(GestionCom.Tiers.AdresseLivraisonService),
            typeof(GestionCom.Tiers.AdresseLivraisonStreamingService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ImportSuiviVinificationService),
            typeof(Lanlavik.GC.Cuverie.Analyses.ImpressionDegustationService),
            typeof(Lanlavik.GC.Cuverie.Inventaire.InventaireService),
            typeof(Lanlavik.GC.Cuverie.Interventions.MvtStockGCService),
            typeof(Lanlavik.GC.Cuverie.Traçabilite.TraçabiliteService),
            typeof(Lanlavik.GC.Cuverie.Traçabilite.ContenuService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ContenantService),
            typeof(Lanlavik.GC.Cuverie.Parametres.CuveService),
            typeof(Lanlavik.GC.Cuverie.Parametres.BarriqueService),
            typeof(Lanlavik.GC.Cuverie.Parametres.PileBarriquesService),
            typeof(Lanlavik.GC.Cuverie.Parametres.LotBouteillesService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ProduitService),
            typeof(Lanlavik.GC.GestionCom.Produits.ProduitService),
            typeof(Lanlavik.GC.Cuverie.Entretiens.EntretienService),
            typeof(Lanlavik.GC.Cuverie.Entretiens.ImpressionEntretienService),
            typeof(Lanlavik.GC.Cuverie.Moulinette.ContenuService1270),
            typeof(Lanlavik.GC.Cuverie.Moulinette.GroupeContenantsService1270),
            typeof(Lanlavik.GC.Cuverie.Moulinette.InterventionService1270),
            typeof(Lanlavik.GC.Cuverie.Moulinette.InventaireService1270),
            typeof(Lanlavik.GC.Cuverie.Moulinette.StadeContenuService1270),
            typeof(Lanlavik.GC.Cuverie.Moulinette.StadeService1270),
            typeof(Lanlavik.GC.Cuverie.Moulinette.TempsPassageService1270),
            typeof(Lanlavik.GC.Cuverie.Moulinette.TraçabiliteService1270),
            typeof(Lanlavik.GC.Cuverie.CuverieDataProviderService),
            typeof(Lanlavik.GC.Cuverie.Interventions.InterventionService),
            typeof(Lanlavik.GC.Cuverie.Interventions.LotVendangeService),
            typeof(Lanlavik.GC.Cuverie.Analyses.AnalyseService),
            typeof(Lanlavik.GC.Cuverie.Analyses.StadeContenuService),
            typeof(Lanlavik.GC.Cuverie.FicheInfo.FicheInfoService),
            typeof(Lanlavik.GC.Common.CommonDataProviderService),
            typeof(Lanlavik.GC.Common.AideUtilisateurService),
            typeof(Lanlavik.GC.Common.EntreeApplicationService),
            typeof(Lanlavik.GC.Common.ActivationFonctionnaliteService),
            typeof(Lanlavik.GC.ComptaMat.Parametre.ParamEntrFiscService),
            typeof(Lanlavik.GC.Cuverie.SynchronisationERP.SynchronisationERPService),
            typeof(Lanlavik.GC.Cuverie.ImportApportsService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ImportTravailCaveVendangesService),
            typeof(GestionCom.Documents.ApurementService),
            typeof(GestionCom.Documents.ExportItalie.ParamsDocItalieService),
            typeof(Lanlavik.GC.Common.ProtectionService),
            typeof(Lanlavik.GC.Common.MotDePasseDossierService),
            typeof(GestionCom.Stock.ParamGenerauxRegionauxService),
            typeof(Lanlavik.GC.GestionCom.Produits.CompoCodeService),
            typeof(Lanlavik.GC.GestionCom.Produits.FamArtService),
            typeof(GestionCom.Stock.ExerciceService),
            typeof(GestionCom.Stock.ImpressionDeclarationTirageService),
            typeof(Lanlavik.GC.Cuverie.CahierCave.CahierCaveStreamingService),
            typeof(Lanlavik.GC.Cuverie.Traçabilite.Impression.ImpressionItineraireTechniqueService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ImportContenantsService),
            typeof(Lanlavik.GC.Cuverie.Inventaire.ImportInventairesService),
            typeof(Lanlavik.GC.Common.Tiers.EntrepriseFacturanteService),
            typeof(ComptaMat.Parametre.MillesimeService),
            typeof(Lanlavik.GC.Cuverie.Import.ImportHistoriqueStreamingService),
            typeof(Lanlavik.GC.Cuverie.Parametres.ImportParametresService),
            typeof(Lanlavik.GC.GestionCom.Divers.ControleIntegriteService),
            typeof(Lanlavik.GC.GestionCom.Divers.ControleIntegriteStreamingService),
            typeof(Lanlavik.GC.GestionCom.Reglements.MvtEspeceService),
            typeof(Lanlavik.GC.GestionCom.Reglements.RemboursementService),
            typeof(Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees.PurgeParadoxService),
            typeof(Lanlavik.GC.GestionCom.Divers.ArchiveExerciceService),
            typeof(Lanlavik.GC.GestionCom.GRC.GRCStreamingService),
            typeof(Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees.PurgeMvtStockServiceOneWay),
            typeof(Lanlavik.GC.GestionCom.GRC.CampagneCommunicationService),
            typeof(Lanlavik.GC.GestionCom.Tiers.MiseAJourGroupeeTiersService),
            typeof(Lanlavik.GC.GestionCom.Tiers.ClientStreamingService),
            typeof(Lanlavik.GC.GestionCom.Tiers.FournisseurStreamingService),
            typeof(Lanlavik.GC.GestionCom.Tiers.MigrationTravauxClientStreamingService),
            typeof(Lanlavik.GC.GestionCom.Import.ImportTiersService),
            typeof(Lanlavik.GC.Common.DonneesFixesCommunService),
            typeof(Lanlavik.GC.Common.EtatFenetreService),
            typeof(Lanlavik.GC.GestionCom.Expeditions.ExpeditionService),
            typeof(Lanlavik.GC.GestionCom.Stock.HabillageService),
            typeof(Lanlavik.GC.GestionCom.Stock.FabricationService),
            typeof(Lanlavik.GC.GestionCom.Stock.PmpaService),
            typeof(Lanlavik.GC.GestionCom.Stock.MisesBtService),
            typeof(Lanlavik.GC.GestionCom.Stock.SaisieRecolteService),
            typeof(Lanlavik.GC.GestionCom.Stock.MvtDiversService),
            typeof(Lanlavik.GC.GestionCom.Stock.ChaptalisationService),
            typeof(Lanlavik.GC.GestionCom.Stock.CoupageService),
            typeof(Lanlavik.GC.GestionCom.Stock.RegistreCaveVenteService),
            typeof(Lanlavik.GC.GestionCom.Stock.ReconditionnementService),
            typeof(Lanlavik.GC.GestionCom.Stock.ReconditionnementStreamingService),
            typeof(Lanlavik.GC.GestionCom.Stock.PerteService),
            typeof(Lanlavik.GC.GestionCom.Stock.TravailAFaconService),
            typeof(Lanlavik.GC.GestionCom.Stock.TransfertStockCommercialisableService),
            typeof(Lanlavik.GC.GestionCom.Stock.MvtStockService),
            typeof(Lanlavik.GC.GestionCom.Stock.StockService),
            typeof(Lanlavik.GC.GestionCom.Stock.ManipulationService),
            typeof(Lanlavik.GC.GestionCom.Stock.AchatAutreArticleService),
            typeof(Lanlavik.GC.GestionCom.Stock.AchatSucreService),
            typeof(Lanlavik.GC.GestionCom.Stock.AchatCinqPourcentService),
            typeof(Lanlavik.GC.GestionCom.Stock.CapsuleAchatService),
            typeof(Lanlavik.GC.GestionCom.Stock.CapsuleDestructionService),
            typeof(Lanlavik.GC.GestionCom.Stock.DeclassementRepliService),
            typeof(Lanlavik.GC.GestionCom.Stock.DecondiBtService),
            typeof(Lanlavik.GC.GestionCom.Stock.DegorgementService),
            typeof(Lanlavik.GC.GestionCom.Stock.DegustFamService),
            typeof(Lanlavik.GC.GestionCom.Stock.DepotService),
            typeof(Lanlavik.GC.GestionCom.Stock.DistillerieService),
            typeof(Lanlavik.GC.GestionCom.Stock.FonteSucreService),
            typeof(Lanlavik.GC.GestionCom.Stock.ImpressionDeclarationStockService),
            typeof(Lanlavik.GC.GestionCom.Stock.InventaireServices),
            typeof(Lanlavik.GC.GestionCom.Stock.InventaireStreamingService),
            typeof(Lanlavik.GC.GestionCom.Stock.LocalisationStockService),
            typeof(Lanlavik.GC.GestionCom.Stock.MutageService),
            typeof(Lanlavik.GC.GestionCom.Stock.MvtCuveeService),
            typeof(Lanlavik.GC.GestionCom.Stock.CuveeService),
            typeof(Lanlavik.GC.GestionCom.Stock.MvtProduitOenoService),
            typeof(Lanlavik.GC.GestionCom.Stock.ParamStockService),
            typeof(Lanlavik.GC.GestionCom.Stock.CalculStockServices),
            // internal to its part (as the first commit declares it): named, as a host names the services it loads
            Type.GetType("Lanlavik.GC.GestionCom.Stock.RecolteService, 014_LanlavikGCGestionCom", true),
            typeof(Lanlavik.GC.GestionCom.Stock.RegistreCaveService),
            typeof(Lanlavik.GC.GestionCom.Stock.RegulActivationDRMDematAlcoolService),
            typeof(Lanlavik.GC.GestionCom.Stock.ReintegrationService),
            typeof(Lanlavik.GC.GestionCom.Stock.SaisieVinBloqueService),
            typeof(Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees.PurgeMvtStockService),
            typeof(Lanlavik.GC.ComptaMat.Declarations.DRMService),
            typeof(Lanlavik.GC.ComptaMat.Declarations.ImpressionDRMService),
            typeof(Lanlavik.GC.ComptaMat.Declarations.ImpressionDAIService),
            typeof(Lanlavik.GC.ComptaMat.Declarations.RegistreEspagneStreamingService),
            typeof(Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreStreamingService),
            typeof(Lanlavik.GC.ComptaMat.Registres.ImpressionRegistreService),
            typeof(Lanlavik.GC.ComptaMat.Parametre.ProduitComptaMatService),
            typeof(Lanlavik.GC.ComptaMat.Declarations.InventaireFinCpgService),
            typeof(Lanlavik.GC.GestionCom.Produits.ProduitBaseService),
            typeof(Lanlavik.GC.GestionCom.Produits.ProduitDataProviderService),
            typeof(Lanlavik.GC.GestionCom.Produits.SaisieFamArtService),
            typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.ConnecteurService),
            typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.PrestashopService),
            typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.PrestashopStreamingService),
            typeof(Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.CodeOnLineService),
            typeof(Lanlavik.GC.GestionCom.TPV.CaisseService),
            typeof(Lanlavik.GC.GestionCom.TPV.ImpressionTPVService),
            typeof(Lanlavik.GC.GestionCom.TPV.ParamCaisseMonnaieService),
            typeof(Lanlavik.GC.GestionCom.TPV.ParamGenCaisseService),
            typeof(Lanlavik.GC.GestionCom.Documents.DocumentExportTVAUEService),
            typeof(Lanlavik.GC.GestionCom.Documents.DocumentService),
            typeof(Lanlavik.GC.GestionCom.Documents.TitreMouvementService),
            typeof(Lanlavik.GC.GestionCom.GestionComDataProviderService),
            typeof(Lanlavik.GC.Common.JournalService),
            typeof(Lanlavik.GC.GestionCom.Tiers.ClientService),
            typeof(Lanlavik.GC.GestionCom.Tiers.FournisseurService),
            typeof(Lanlavik.GC.GestionCom.Tiers.GestionRolesTiersService),
            typeof(Lanlavik.GC.GestionCom.Tiers.CollaborateurGCService),
            typeof(Lanlavik.GC.GestionCom.Tiers.FicheInfoClientFournisseurService),
            typeof(Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturanteService),
            typeof(Lanlavik.GC.GestionCom.Tiers.ContactService),
            typeof(Lanlavik.GC.GestionCom.Tiers.ContactStreamingService),
            typeof(Lanlavik.GC.GestionCom.Tiers.TiersService),
            typeof(Lanlavik.GC.GestionCom.Tiers.BureauDouanesService),
            typeof(Lanlavik.GC.GestionCom.Tiers.TransporteurService),
            typeof(Lanlavik.GC.GestionCom.Tiers.VendeurService),
            typeof(Lanlavik.GC.GestionCom.Tiers.RepresentantService),
            typeof(Lanlavik.GC.GestionCom.Tiers.RepresentantFiscalService),
            typeof(Lanlavik.GC.GestionCom.Tiers.TiersDataProviderService),
            typeof(Lanlavik.GC.GestionCom.Compta.ParamGenComptaService),
            typeof(Lanlavik.GC.GestionCom.GRC.ActionCommercialeService),
            typeof(Lanlavik.GC.GestionCom.Divers.VisibiliteGestionComService),
            typeof(Lanlavik.GC.GestionCom.Divers.InitialisationService),
            typeof(Lanlavik.GC.GestionCom.Utilitaires.DuplicationParametragesService),
            typeof(Lanlavik.GC.GestionCom.Utilitaires.GestionBaseService),
            typeof(Lanlavik.GC.Common.VisibiliteCommunService),
            typeof(Lanlavik.GC.Common.CoordonneesService),
            typeof(Lanlavik.GC.Common.Protection.ModuleApplicatifSessionService),
            typeof(Lanlavik.GC.Common.AuditeurService),
            typeof(Lanlavik.GC.Common.IntegrerMajService),
            typeof(Lanlavik.GC.Common.MoulinetteControleIntegriteRapportDeTraitementService),
            typeof(Lanlavik.GC.Common.SauvegardeService),
            typeof(Lanlavik.GC.Common.SignaturesNumeriques.ParamSignatureStreamingService),
            typeof(Lanlavik.GC.Common.Parametres.Tiers.CarnetAdresses.GCCarnetAdressesService),
            // stand-ins that refuse (stubs/GCServer)
            typeof(Lanlavik.GC.Common.MoulinetteInteropManagerService),
            typeof(Lanlavik.GC.Common.ParametreSauvegardeService),
        };

        public static int Main()
        {
            List<ServiceHost> hotes = Demarrer(int.Parse(ConfigurationManager.AppSettings["GCServer.Port"]));
            foreach (ServiceHost hote in hotes)
            {
                Console.WriteLine(hote.Description.Endpoints[0].Address.Uri);
            }
            Console.WriteLine("Serveur GC démarré (Ctrl+C pour arrêter)");
            ManualResetEvent arret = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; arret.Set(); };
            arret.WaitOne();
            hotes.ForEach(h => h.Close());
            return 0;
        }

        /// <summary>
        /// Passe la chaîne de connexion de la configuration à l'accès aux données et ouvre chaque service
        /// en BasicHttpBinding à http://GCServer.Adresse:port/nom complet du contrat (deux contrats portent le nom IProduitService).
        /// </summary>
        public static List<ServiceHost> Demarrer(int port)
        {
            Connect.ConnectionString = ConfigurationManager.ConnectionStrings["GC"].ConnectionString;
            string adresse = ConfigurationManager.AppSettings["GCServer.Adresse"];
            List<ServiceHost> hotes = new List<ServiceHost>();
            // Sous Mono, chaque service ouvert garde deux fils du pool en attente (canal, requête) : le pool en
            // réserve assez ; son maximum est relevé d'abord, sans quoi SetMinThreads refuse tout (E/S : 200 au plus).
            int besoin = 2 * Services.Length + 16, fils, filsES, max, maxES;
            ThreadPool.GetMaxThreads(out max, out maxES);
            ThreadPool.SetMaxThreads(Math.Max(max, besoin), Math.Max(maxES, besoin));
            ThreadPool.GetMinThreads(out fils, out filsES);
            ThreadPool.SetMinThreads(Math.Max(fils, besoin), Math.Max(filsES, besoin));
            foreach (Type service in Services)
            {
                Type contrat = Contrat(service);
                ServiceHost hote = new ServiceHost(service);
                hote.AddServiceEndpoint(contrat, new BasicHttpBinding(), new Uri("http://" + adresse + ":" + port + "/" + contrat.FullName));
                // Le client reçoit le message de l'erreur du serveur (base de données injoignable...).
                hote.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
                hote.Open();
                hotes.Add(hote);
            }
            // Mono crée au plus dix fils du pool par seconde : un service ne répond qu'une fois les siens créés.
            hotes.ForEach(AttendreReponse);
            return hotes;
        }

        /// <summary>
        /// Attend que le service réponde en HTTP à son adresse (une erreur SOAP à une requête vide suffit).
        /// </summary>
        private static void AttendreReponse(ServiceHost hote)
        {
            while (true)
            {
                WebRequest requete = WebRequest.Create(hote.Description.Endpoints[0].Address.Uri);
                requete.Timeout = 2000;
                try
                {
                    requete.GetResponse().Close();
                    return;
                }
                catch (WebException e) when (e.Response != null)
                {
                    e.Response.Close();
                    return;
                }
                catch (WebException)
                {
                }
            }
        }

        /// <summary>
        /// Le contrat [ServiceContract] du service, celui dont aucun autre de ses contrats n'hérite.
        /// </summary>
        private static Type Contrat(Type service)
        {
            Type[] contrats = service.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false)).ToArray();
            return contrats.Single(c => !contrats.Any(autre => autre != c && c.IsAssignableFrom(autre)));
        }
    }
}
