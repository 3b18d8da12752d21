/*
 * Holds the TravailEnCave, SuiviVinification, stock, parameter and option identifiers in four
 * static classes nested in IdentifiantsFonctionnalites. GeneralCV carries most of them, while
 * Apporteurs, Effervescents and Haccp carry the operation codes for the GeneralCV entries
 * TravailEnCaveMouvementApport, TravailEnCaveDegorgement with TravailEnCaveFonteSucre, and
 * TravailEnCaveEntretien. Several GeneralCV members share a name with a member of General or
 * Stocks yet hold a different string, so the class named in a reference decides the value. Every
 * initializer is a literal, so the order in which these types initialize has no effect on any
 * value.
 */
namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "ComvinCV  " 
        /// <summary>
        /// GeneralCV.GestionDroits is CDROITS while General.GestionDroits is DROITS. Likewise
        /// GeneralCV.Parametres is PARAMETRE while General.Parametres is PARAMETRES, so same-named
        /// members here are not interchangeable with General's.
        /// </summary>
        public static class GeneralCV
        {
            //CUVERIE
            public static readonly string Cuverie = "CUVERIE";

            // OnGlet Ligne Direct 
            public static readonly string GestionDroits = "CDROITS";
            // OnGlet Accueil
            public static readonly string AccueilOnglet = "CACCUEIL";
            public static readonly string AccueilGroupeDossier = "ACCGRPDO";
            /// <summary>
            /// CACCOUVR and CACCSAUV are General's ACCOUVR and ACCSAUV with a leading C. Neither
            /// extends the group value ACCGRPDO.
            /// </summary>
            public static readonly string AccueilOuvrirDossier = "CACCOUVR";

            public static readonly string AccueilSauvegarderDossier = "CACCSAUV";

            /// <summary>
            /// ACCREMON and ACCPARAM, by contrast, have no leading C. Each differs from General's
            /// ACCREMO or ACCPARA only by one trailing letter.
            /// </summary>
            public static readonly string AccueilRemonterDossier = "ACCREMON";

            public static readonly string AccueilParametrerSauvegarde = "ACCPARAM";

            public static readonly string AccueilSynchronisationERP = "SYNCERP";

            // Onglet TRAVAIL
            public static readonly string TravailEnCaveOnglet = "TRAVAIL";
            /// <summary>
            /// TRAVCAVE, the TravailEnCaveCave value TRBTCAVE and the tab value TRAVAIL are three
            /// separate strings, for the group, the entry and the tab.
            /// </summary>
            public static readonly string TravailEnCaveGroupeCave = "TRAVCAVE";

            //MVT CAVE
            public static readonly string TravailEnCaveCave = "TRBTCAVE";
            public static readonly string TravailEnCaveGroupeMouvement = "TRAVMVT";
            /// <summary>
            /// Parent MVTREMPL. Its operation codes put REMPL first and the suffix after, for
            /// example REMPL plus CRE, so they start differently from both the parent and the group
            /// value TRAVMVT.
            /// </summary>
            public static readonly string TravailEnCaveMouvementRemplissage = "MVTREMPL";
            public static readonly string TravailEnCaveMouvementRemplissageCreation = "REMPLCRE";
            public static readonly string TravailEnCaveMouvementRemplissageModification = "REMPLMOD";
            public static readonly string TravailEnCaveMouvementRemplissageSuppression = "REMPLSUP";
            public static readonly string TravailEnCaveMouvementRemplissageConsultation = "REMPLCON";
            public static readonly string TravailEnCaveMouvementRemplissageEdition = "REMPLEDI";

            /// <summary>
            /// The operation codes for this entry are in the Apporteurs class, as APPOR plus a
            /// suffix such as APPORCRE.
            /// </summary>
            public static readonly string TravailEnCaveMouvementApport = "MVTAPPOR";

            //TRANSFERT
            public static readonly string TravailEnCaveTransfert = "TRANSFERT";
            /// <summary>
            /// Transfert operation codes are TRAN plus a suffix, not TRANSFERT plus one. TRANCRE
            /// here and General.TransporteurCreation TRANSCRE differ by a single letter.
            /// </summary>
            public static readonly string TravailEnCaveTransfertCreation = "TRANCRE";
            public static readonly string TravailEnCaveTransfertModification = "TRANMOD";
            public static readonly string TravailEnCaveTransfertSuppression = "TRANSUP";
            public static readonly string TravailEnCaveTransfertConsultation = "TRANCON";
            public static readonly string TravailEnCaveTransfertEdition = "TRANEDI";

            //ASSEMBLAGE
            public static readonly string TravailEnCaveAssemblage = "ASSEMBLAG";
            public static readonly string TravailEnCaveAssemblageCreation = "ASSCRE";
            public static readonly string TravailEnCaveAssemblageModification = "ASSMOD";
            public static readonly string TravailEnCaveAssemblageSuppression = "ASSSUP";
            public static readonly string TravailEnCaveAssemblageConsultation = "ASSCON";
            public static readonly string TravailEnCaveAssemblageEdition = "ASSEDI";
            //MISE EN BOUTEILLE
            public static readonly string MvtStockMiseEnBouteille = "CMISEBT";
            /// <summary>
            /// The GeneralCV MiseEnBouteille family is CMISEBT plus a suffix. Stocks has members
            /// with the same names that hold MISEBT values, for example CMISEBTCRE here against
            /// MISEBTCRE there.
            /// </summary>
            public static readonly string MvtStockMiseEnBouteilleCreation = "CMISEBTCRE";
            public static readonly string MvtStockMiseEnBouteilleModification = "CMISEBTMOD";
            public static readonly string MvtStockMiseEnBouteilleSuppression = "CMISEBTSUP";
            public static readonly string MvtStockMiseEnBouteilleConsultation = "CMISEBTCON";
            public static readonly string MvtStockMiseEnBouteilleEdition = "CMISEBTEDI";
            //DEGORGEMENT
            public static readonly string TravailEnCaveDegorgement = "DEGORGEM";
            //SORTIES
            public static readonly string TravailEnCaveSorties = "SORTIES";
            public static readonly string TravailEnCaveSortiesCreation = "SORTCRE";
            public static readonly string TravailEnCaveSortiesModification = "SORTMOD";
            public static readonly string TravailEnCaveSortiesSuppression = "SORTSUP";
            public static readonly string TravailEnCaveSortiesConsultation = "SORTCON";
            public static readonly string TravailEnCaveSortiesEdition = "SORTEDI";
            //PERTES
            public static readonly string TravailEnCavePertes = "CPERTES";
            /// <summary>
            /// The GeneralCV parent for pertes is CPERTES, and its operation codes are PER plus a
            /// suffix. Stocks.MvtStockPertes is PERTES with PERTESCRE and the like, so the two
            /// families share no value.
            /// </summary>
            public static readonly string TravailEnCavePertesCreation = "PERCRE";
            public static readonly string TravailEnCavePertesModification = "PERMOD";
            public static readonly string TravailEnCavePertesSuppression = "PERSUP";
            public static readonly string TravailEnCavePertesConsultation = "PERCON";
            public static readonly string TravailEnCavePertesEdition = "PEREDI";
            //ECARTS
            public static readonly string TravailEnCaveEcarts = "ECARTS";
            public static readonly string TravailEnCaveEcartsCreation = "ECARCRE";
            public static readonly string TravailEnCaveEcartsModification = "ECARMOD";
            public static readonly string TravailEnCaveEcartsSuppression = "ECARSUP";
            public static readonly string TravailEnCaveEcartsConsultation = "ECARCON";
            public static readonly string TravailEnCaveEcartsEdition = "ECAREDI";
            //INVENTAIRE
            public static readonly string TravailEnCaveInventaire = "INVENTR";
            /// <summary>
            /// Operation codes for the parent INVENTR are CINV plus a suffix. They are distinct
            /// from Stocks' INVENTAIRE family (INVCRE) and from this class's
            /// MvtStockInventaire...CV family (INVCVCRE).
            /// </summary>
            public static readonly string TravailEnCaveInventaireCreation = "CINVCRE";
            public static readonly string TravailEnCaveInventaireModification = "CINVMOD";
            public static readonly string TravailEnCaveInventaireSuppression = "CINVSUP";
            public static readonly string TravailEnCaveInventaireConsultation = "CINVCON";
            public static readonly string TravailEnCaveInventaireEdition = "CINVEDI";
            //CHAPTALISATION
            public static readonly string TravailEnCaveChaptalisation = "CVCHAPT";
            /// <summary>
            /// These codes are CVCHAPT plus a suffix and extend the parent CVCHAPT exactly. Stocks
            /// keeps separate CHAPTASUCR and CHAPTASUCRCUVE families.
            /// </summary>
            public static readonly string TravailEnCaveChaptalisationCreation = "CVCHAPTCRE";
            public static readonly string TravailEnCaveChaptalisationModification = "CVCHAPTMOD";
            public static readonly string TravailEnCaveChaptalisationSuppression = "CVCHAPTSUP";
            public static readonly string TravailEnCaveChaptalisationConsultation = "CVCHAPTCON";
            public static readonly string TravailEnCaveChaptalisationEdition = "CVCHAPTEDI";

            //OPERATIONS EN CAVE
            public static readonly string TravailEnCaveOperationGroupe = "OPERATIO";
            /// <summary>
            /// The parent OPOENO sits under the group code OPERATIO. Its operation codes use the
            /// four-letter OPOE, for example OPOECRE, rather than the full parent value.
            /// </summary>
            public static readonly string TravailEnCaveOperation = "OPOENO";
            public static readonly string TravailEnCaveOperationCreation = "OPOECRE";
            public static readonly string TravailEnCaveOperationModification = "OPOEMOD";
            public static readonly string TravailEnCaveOperationSuppression = "OPOESUP";
            public static readonly string TravailEnCaveOperationConsultation = "OPOECON";
            public static readonly string TravailEnCaveOperationEdition = "OPOEEDI";
            //FONTE SUCRE
            public static readonly string TravailEnCaveFonteSucre = "OPFONSU";
            //ENTRETIEN
            public static readonly string TravailEnCaveEntretien = "OPENTR";

            //SUIVI VINIVICATION
            public static readonly string SuiviVinification = "SUIVI";
            //Analyse
            public static readonly string SuiviVinificationAnalyseGroupe = "SUIVANA";
            /// <summary>
            /// Analyse codes are ANA plus a suffix, under the parent ANALYSE and the group SUIVANA.
            /// Consultation takes ANACONS, and the history entry ANAHIST has its own edition code,
            /// ANAHEDI.
            /// </summary>
            public static readonly string SuiviVinificationAnalyse = "ANALYSE";
            public static readonly string SuiviVinificationAnalyseCreation = "ANACRE";
            public static readonly string SuiviVinificationAnalyseModification = "ANAMOD";
            public static readonly string SuiviVinificationAnalyseSuppression = "ANASUP";
            public static readonly string SuiviVinificationAnalyseConsultation = "ANACONS";
            public static readonly string SuiviVinificationAnalyseEdition = "ANAEDI";
            public static readonly string SuiviVinificationAnalyseHistorique = "ANAHIST";
            public static readonly string SuiviVinificationAnalyseHistoriqueEdition = "ANAHEDI";
            //Fermentation
            public static readonly string SuiviVinificationFermentationGroupe = "FERMENTA";
            /// <summary>
            /// Fermentation codes sit under the group FERMENTA and the parent FERM. As with
            /// Analyse, the history entry FERMHIS has a separate edition code, FERMHEDI.
            /// </summary>
            public static readonly string SuiviVinificationFermentation = "FERM";
            public static readonly string SuiviVinificationFermentationCreation = "FERMCRE";
            public static readonly string SuiviVinificationFermentationModification = "FERMOD";
            public static readonly string SuiviVinificationFermentationSuppression = "FERMSUP";
            public static readonly string SuiviVinificationFermentationConsultation = "FERMCON";
            public static readonly string SuiviVinificationFermentationEdition = "FERMEDI";
            public static readonly string SuiviVinificationFermentationHistorique = "FERMHIS";
            public static readonly string SuiviVinificationFermentationHistoriqueEdition = "FERMHEDI";
            //Degustation
            public static readonly string SuiviVinificationDegustationGroupe = "CDEGUSTG";
            /// <summary>
            /// Degustation codes are CDE plus a suffix, under the parent CDEGUST and the group
            /// CDEGUSTG. Edition here is CDEED, and Stocks keeps its own DEGUSTATI family.
            /// </summary>
            public static readonly string SuiviVinificationDegustation = "CDEGUST";
            public static readonly string SuiviVinificationDegustationCreation = "CDECRE";
            public static readonly string SuiviVinificationDegustationModification = "CDEMOD";
            public static readonly string SuiviVinificationDegustationSuppression = "CDESUP";
            public static readonly string SuiviVinificationDegustationConsultation = "CDECON";
            public static readonly string SuiviVinificationDegustationEdition = "CDEED";
            //SUIVI>Historique vinification
            public static readonly string SuiviVinificationHistoriqueGroupe = "INFO";
            public static readonly string SuiviVinificationHistoriqueInfos = "INFOVINAL";
            public static readonly string SuiviVinificationHistoriqueInfosEdition = "INFOEDI";



            //Resultat
            public static readonly string Resultats = "RESULTA";
            /// <summary>
            /// Under the Resultats parent RESULTA, the Tracabilite group RESUTRAC and the entry
            /// RESUTRABT are separate strings that share RESUTRA.
            /// </summary>
            public static readonly string ResultatsTracabiliteGroupe = "RESUTRAC";
            public static readonly string ResultatsTracabilite = "RESUTRABT";
            /// <summary>
            /// The print and export entries for ResultatsCahierCave use RESU rather than the
            /// parent's RESCACAV, for example RESUIMPR.
            /// </summary>
            public static readonly string ResultatsCahierCave = "RESCACAV";
            public static readonly string ResultatsCahierCaveImprimer = "RESUIMPR";
            public static readonly string ResultatsCahierCaveExporter = "RESUEXPOR";
            public static readonly string ResultatsItineraireTechnique = "ITK";
            public static readonly string ResultatsApports = "RESAPPORT";

            // Onglet STOCK
            public static readonly string MvtStockok = "ONGLSTKCV";
            // Mouvement Stock
            // Inventaire
            public static readonly string MvtStockInventaireCV = "INVCV";
            public static readonly string MvtStockInventaireCreationCV = "INVCVCRE";
            public static readonly string MvtStockInventaireModificationCV = "INVCVMOD";
            public static readonly string MvtStockInventaireSuppressionCV = "INVCVSUP";
            public static readonly string MvtStockInventaireConsultationCV = "INVCVCON";
            public static readonly string MvtStockInventaireEditionCV = "INVCVEDI";
            // AchatFourniture
            public static readonly string MvtStockAchatFournitureCV = "ACHATCV";
            /// <summary>
            /// Codes here are ACHCV plus a suffix under the parent ACHATCV, with consultation as
            /// ACHCVCONS. They are distinct from Stocks' ACHATFOU family, whose creation code is
            /// ACHCRE.
            /// </summary>
            public static readonly string MvtStockAchatFournitureCreationCV = "ACHCVCRE";
            public static readonly string MvtStockAchatFournitureModificationCV = "ACHCVMOD";
            public static readonly string MvtStockAchatFournitureSuppressionCV = "ACHCVSUP";
            public static readonly string MvtStockAchatFournitureConsultationCV = "ACHCVCONS";
            public static readonly string MvtStockAchatFournitureEditionCV = "ACHCVEDI";
            // Mouvement div
            public static readonly string MvtStockMouvementDiversCV = "MVTDIVCV";
            /// <summary>
            /// Codes here are MVTCV plus a suffix under the parent MVTDIVCV. They are distinct from
            /// Stocks.MvtStockMouvementDivers (MVTDIVERS) and its MVTDIV codes.
            /// </summary>
            public static readonly string MvtStockMouvementDiversCreationCV = "MVTCVCRE";
            public static readonly string MvtStockMouvementDiversModificationCV = "MVTCVMOD";
            public static readonly string MvtStockMouvementDiversSuppressionCV = "MVTCVSUP";
            public static readonly string MvtStockMouvementDiversConsultationCV = "MVTCVCON";
            public static readonly string MvtStockMouvementDiversEditionCV = "MVTCVEDI";
            // Consulter et Editions
            public static readonly string ConsultationEditionConsulterCV = "CONSTKCV";
            /// <summary>
            /// The ConsultationEditionConsulterCV value CONSTKCV just above starts with
            /// General.GroupeConsultationEdition's CONSTK, as does Stocks' CONSTKCONS. A prefix
            /// match on CONSTK would take in both.
            /// </summary>
            public static readonly string ConsultationEditionEtatStockSimplifieCV = "STKCVSIMPL";
            //PARAMETRES
            public static readonly string Parametres = "PARAMETRE";
            //vin et Alcools
            public static readonly string ParametresVinsEtAlcools = "PARVIN";
            //Autres produits
            public static readonly string ParametresAutresProduits = "PARTAUTR";
            //Autres paramètres
            public static readonly string ParametresAutresParametres = "PARAPARA";
            //Appros
            public static readonly string Appros = "APPROS";
            //pRODUIT OENO
            public static readonly string ProduitsOenologiques = "PDTOENO";
            /// <summary>
            /// General.ProduitsOenologiques is PDTOENOGC, and its operation codes end in GC, for
            /// example PDTOENOCREGC. The same member names therefore give different values in
            /// GeneralCV and General.
            /// </summary>
            public static readonly string ProduitsOenologiquesCreation = "PDTOENOCRE";
            public static readonly string ProduitsOenologiquesModification = "PDTOENOMOD";
            public static readonly string ProduitsOenologiquesSuppression = "PDTOENOSUP";
            public static readonly string ProduitsOenologiquesConsultation = "PDTOENOCON";
            public static readonly string ProduitsOenologiquesEdition = "PDTOENOEDI";
            //OPTIONS

            public static readonly string Options = "COPTION";
            /// <summary>
            /// The parent RECSUCCV is not a prefix of its operation codes, which start with RESUMC.
            /// They also stay distinct from Stocks' RESUCR family, for example RESUMCRSU against
            /// RESUCRSUP.
            /// </summary>
            public static readonly string MvtStockReceptionSucreMCRCV = "RECSUCCV";
            public static readonly string MvtStockReceptionSucreMCRCreation = "RESUMCRRE";
            public static readonly string MvtStockReceptionSucreMCRModification = "RESUMCMOD";
            public static readonly string MvtStockReceptionSucreMCRSuppression = "RESUMCRSU";
            public static readonly string MvtStockReceptionSucreMCRConsultation = "RESUMCRCO";
            public static readonly string MvtStockReceptionSucreMCREdition = "RESUMCRED";

            
            public static readonly string OptionAssistanceCV = "OPTASSCV";
            public static readonly string OptionAccesChatCV = "OPTCHATCV";

        }
        #endregion
        
        #region "Apporteurs"
            /// <summary>
            /// Apporteurs is declared directly inside IdentifiantsFonctionnalites, not inside
            /// GeneralCV, so it is reached as IdentifiantsFonctionnalites.Apporteurs. Its codes are
            /// APPOR plus a suffix, with an import entry beside the usual five.
            /// </summary>
            public static class Apporteurs
            {
                    public static readonly string TravailEnCaveMouvementApportCreation = "APPORCRE";
                    public static readonly string TravailEnCaveMouvementApportModification = "APPORMOD";
                    public static readonly string TravailEnCaveMouvementApportSuppression = "APPORSUP";
                    public static readonly string TravailEnCaveMouvementApportConsultation = "APPORCON";
                    public static readonly string TravailEnCaveMouvementApportEdition = "APPOREDI";
                    public static readonly string TravailEnCaveMouvementApportImport = "APPORIMP";
            }
        #endregion

        #region "Effervescents"
            /// <summary>
            /// Effervescents holds two families: DEG plus a suffix for TravailEnCaveDegorgement,
            /// and OPFONSU plus a suffix for TravailEnCaveFonteSucre. Stocks' DEGOR and FONTESUCRE
            /// families use other values.
            /// </summary>
            public static class Effervescents
            {
                public static readonly string TravailEnCaveDegorgementCreation = "DEGCRE";
                public static readonly string TravailEnCaveDegorgementModification = "DEGMOD";
                public static readonly string TravailEnCaveDegorgementSuppression = "DEGSUP";
                public static readonly string TravailEnCaveDegorgementConsultation = "DEGCON";
                public static readonly string TravailEnCaveDegorgementEdition = "DEGEDI";
                /// <summary>
                /// FonteSucre codes extend GeneralCV's OPFONSU exactly, for example OPFONSU plus
                /// CRE. The Degorgement codes above, by contrast, shorten DEGORGEM to DEG.
                /// </summary>
                public static readonly string TravailEnCaveFonteSucreCreation = "OPFONSUCRE";
                public static readonly string TravailEnCaveFonteSucreModification = "OPFONSUMOD";
                public static readonly string TravailEnCaveFonteSucreSuppression = "OPFONSUSUP";
                public static readonly string TravailEnCaveFonteSucreConsultation = "OPFONSUCON";
                public static readonly string TravailEnCaveFonteSucreEdition = "OPFONSUEDI";
            }
        #endregion
            #region "Haccp"
            /// <summary>
            /// Haccp codes are OPENT plus a suffix, one letter short of
            /// GeneralCV.TravailEnCaveEntretien's OPENTR, so none of them extends that parent. Like
            /// Apporteurs and Effervescents, the class is a direct member of
            /// IdentifiantsFonctionnalites.
            /// </summary>
            public static class Haccp
            {
                public static readonly string TravailEnCaveEntretienCreation = "OPENTCRE";
                public static readonly string TravailEnCaveEntretienModification = "OPENTMOD";
                public static readonly string TravailEnCaveEntretienSuppression = "OPENTSUP";
                public static readonly string TravailEnCaveEntretienConsultation = "OPENTCON";
                public static readonly string TravailEnCaveEntretienEdition = "OPENTEDI";

            }
            #endregion

    }
}
