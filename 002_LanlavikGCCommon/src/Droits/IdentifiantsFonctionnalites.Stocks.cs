namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Stocks"
        /// <summary>
        /// Stock movement, stock consultation and stock settings codes. Most movement types follow
        /// the same six-code pattern: entry, then CRE, MOD, SUP, CON and EDI.
        /// </summary>
        public static class Stocks
        {
            #region "Mouvement Stocks"
            public static readonly string MvtStockTableauDeBordGamma = "TDBGAMMA";
            public static readonly string MvtStockHabillage = "HABILLAG";
            public static readonly string MvtStockHabillageCreation = "HABILCRE";
            public static readonly string MvtStockHabillageModification = "HABILMOD";
            public static readonly string MvtStockHabillageSuppression = "HABILSUP";
            public static readonly string MvtStockHabillageConsultation = "HABILCONS";
            public static readonly string MvtStockHabillageEdition = "HABILEDI";
            public static readonly string MvtStockAchatFourniture = "ACHATFOU";
            public static readonly string MvtStockAchatFournitureCreation = "ACHCRE";
            public static readonly string MvtStockAchatFournitureModification = "ACHMOD";
            public static readonly string MvtStockAchatFournitureSuppression = "ACHSUP";
            public static readonly string MvtStockAchatFournitureConsultation = "ACHCONS";
            public static readonly string MvtStockAchatFournitureEdition = "ACHEDI";
            public static readonly string MvtStockMouvementCuvee = "MVTCUVEE";
            public static readonly string MvtStockMouvementCuveeCreation = "MCUVCRE";
            public static readonly string MvtStockMouvementCuveeModification = "MCUVMOD";
            public static readonly string MvtStockMouvementCuveeSuppression = "MCUVSUP";
            public static readonly string MvtStockMouvementCuveeConsultation = "MCUVCON";
            public static readonly string MvtStockMouvementCuveeEdition = "MCUVEDI";
            public static readonly string MvtStockAchatCinqPourcent = "ACHCINQP";
            public static readonly string MvtStockAchatCinqPourcentCreation = "ACHCINQPCRE";
            public static readonly string MvtStockAchatCinqPourcentModification = "ACHCINQPMOD";
            public static readonly string MvtStockAchatCinqPourcentSuppression = "ACHCINQPSUP";
            public static readonly string MvtStockAchatCinqPourcentConsultation = "ACHCINQPCON";
            public static readonly string MvtStockAchatCinqPourcentEdition = "ACHCINQPEDI";
            public static readonly string MvtStockRecoltes = "RECOLTES";
            public static readonly string MvtStockRecoltesCreation = "RECOLCRE";
            public static readonly string MvtStockRecoltesModification = "RECOLMOD";
            public static readonly string MvtStockRecoltesSuppression = "RECOLSUP";
            public static readonly string MvtStockRecoltesConsultation = "RECOLCON";
            public static readonly string MvtStockRecoltesEdition = "RECOLEDI";
            public static readonly string OrdreFabrication = "ORDREFABR";
            /// <summary>
            /// The bottling menu and the bottling entry are separate rights, so access to one does
            /// not imply the other.
            /// </summary>
            public static readonly string MvtStockMiseEnBouteilleMenu = "MISEBTMENU";
            public static readonly string MvtStockMiseEnBouteille = "MISEBT";
            public static readonly string MvtStockMiseEnBouteilleCreation = "MISEBTCRE";
            public static readonly string MvtStockMiseEnBouteilleModification = "MISEBTMOD";
            public static readonly string MvtStockMiseEnBouteilleSuppression = "MISEBTSUP";
            public static readonly string MvtStockMiseEnBouteilleConsultation = "MISEBTCON";
            public static readonly string MvtStockMiseEnBouteilleEdition = "MISEBTEDI";
            public static readonly string MvtStockDeconditionnement = "DECONDI";
            public static readonly string MvtStockDeconditionnementCreation = "DECONDCRE";
            public static readonly string MvtStockDeconditionnementModification = "DECONDMOD";
            public static readonly string MvtStockDeconditionnementSuppression = "DECONDSUP";
            public static readonly string MvtStockDeconditionnementConsultation = "DECONDCON";
            public static readonly string MvtStockDeconditionnementEdition = "DECONDEDI";
            public static readonly string MvtStockReconditionnement = "RECOND";
            public static readonly string MvtStockReconditionnementCreation = "RECONDCRE";
            public static readonly string MvtStockReconditionnementModification = "RECONDMOD";
            public static readonly string MvtStockReconditionnementSuppression = "RECONDSUP";
            public static readonly string MvtStockReconditionnementConsultation = "RECONDCON";
            public static readonly string MvtStockReconditionnementEdition = "RECONDEDI";
            public static readonly string MvtStockDeclarationFinTirage = "DECTIR";
            public static readonly string MvtStockDeclarationFinTirageCreation = "DECTIRCRE";
            public static readonly string MvtStockDeclarationFinTirageModification = "DECTIRMOD";
            public static readonly string MvtStockDeclarationFinTirageSuppression = "DECTIRSUP";
            public static readonly string MvtStockDeclarationFinTirageConsultation = "DECTIRCON";
            public static readonly string MvtStockDeclarationFinTirageEdition = "DECTIREDI";
            public static readonly string MvtStockDegustation = "DEGUSTATI";
            public static readonly string MvtStockDegustationCreation = "DEGUSTCRE";
            public static readonly string MvtStockDegustationModification = "DEGUSMOD";
            public static readonly string MvtStockDegustationSuppression = "DEGUSSUP";
            public static readonly string MvtStockDegustationConsultation = "DEGUSCON";
            public static readonly string MvtStockDegustationEdition = "DEGUSEDI";
            public static readonly string MvtStockReceptionCapsule = "RECCAPSU";
            public static readonly string MvtStockReceptionCapsuleCreation = "RCAPSCRE";
            public static readonly string MvtStockReceptionCapsuleModification = "RCAPSMOD";
            public static readonly string MvtStockReceptionCapsuleSuppression = "RCAPSSUP";
            public static readonly string MvtStockReceptionCapsuleConsultation = "RCAPSCON";
            public static readonly string MvtStockReceptionCapsuleEdition = "RCAPSEDI";
            public static readonly string MvtStockInventaire = "INVENTAIRE";
            public static readonly string MvtStockInventaireCreation = "INVCRE";
            public static readonly string MvtStockInventaireModification = "INVMOD";
            public static readonly string MvtStockInventaireSuppression = "INVSUP";
            public static readonly string MvtStockInventaireConsultation = "INVCON";
            public static readonly string MvtStockInventaireEdition = "INVEDI";

            /// <summary>
            /// Several inventory variants each take a complete six-code set, and none is implied by
            /// the plain inventory codes.
            /// </summary>
            public static readonly string MvtStockInventaireFdC = "INVFINCPG";
            public static readonly string MvtStockInventaireFdCCreation = "INVFCCRE";
            public static readonly string MvtStockInventaireFdCModification = "INVFCMOD";
            public static readonly string MvtStockInventaireFdCSuppression = "INVFCSUP";
            public static readonly string MvtStockInventaireFdCConsultation = "INVFCCON";
            public static readonly string MvtStockInventaireFdCEdition = "INVFCEDI";

            public static readonly string MvtStockInventaireDemarrage = "INVDEM";
            public static readonly string MvtStockInventaireDemarrageCreation = "INVDEMCRE";
            public static readonly string MvtStockInventaireDemarrageModification = "INVDEMMOD";
            public static readonly string MvtStockInventaireDemarrageSuppression = "INVDEMSUP";
            public static readonly string MvtStockInventaireDemarrageConsultation = "INVDEMCON";
            public static readonly string MvtStockInventaireDemarrageEdition = "INVDEMEDI";

            public static readonly string MvtStockInventaireCRD = "INVCRD";
            public static readonly string MvtStockInventaireCRDCreation = "INVCRDCRE";
            public static readonly string MvtStockInventaireCRDModification = "INVCRDMOD";
            public static readonly string MvtStockInventaireCRDSuppression = "INVCRDSUP";
            public static readonly string MvtStockInventaireCRDConsultation = "INVCRDCON";
            public static readonly string MvtStockInventaireCRDEdition = "INVCRDEDI";


            public static readonly string MvtStockInventaireDouane = "INVDOUANE";
            public static readonly string MvtStockInventaireDouaneCreation = "INVDOUCRE";
            public static readonly string MvtStockInventaireDouaneModification = "INVDOUMOD";
            public static readonly string MvtStockInventaireDouaneSuppression = "INVDOUSUP";
            public static readonly string MvtStockInventaireDouaneConsultation = "INVDOUCON";
            public static readonly string MvtStockInventaireDouaneEdition = "INVDOUEDI";

            public static readonly string MvtStockCoupage = "COUPAGE";
            public static readonly string MvtStockCoupageCreation = "COUPAGECRE";
            public static readonly string MvtStockCoupageModification = "COUPAGEMOD";
            public static readonly string MvtStockCoupageSuppression = "COUPAGESUP";
            public static readonly string MvtStockCoupageConsultation = "COUPAGECON";
            public static readonly string MvtStockCoupageEdition = "COUPAGEEDI";
            public static readonly string MvtStockReintegration = "REINT";
            public static readonly string MvtStockReintegrationCreation = "REINTCRE";
            public static readonly string MvtStockReintegrationModification = "REINTMOD";
            public static readonly string MvtStockReintegrationSuppression = "REINTSUP";
            public static readonly string MvtStockReintegrationConsultation = "REINTCON";
            public static readonly string MvtStockReintegrationEdition = "REINTEDI";
            public static readonly string MvtStockFabrication = "FABRICAT";
            public static readonly string MvtStockFabricationCreation = "FABRICCRE";
            public static readonly string MvtStockFabricationModification = "FABRICMOD";
            public static readonly string MvtStockFabricationSuppression = "FABRICSUP";
            public static readonly string MvtStockFabricationConsultation = "FABRICCON";
            public static readonly string MvtStockFabricationEdition = "FABRICEDI";
            public static readonly string MvtStockPertes = "PERTES";
            public static readonly string MvtStockPertesCreation = "PERTESCRE";
            public static readonly string MvtStockPertesModification = "PERTESMOD";
            public static readonly string MvtStockPertesSuppression = "PERTESSUP";
            public static readonly string MvtStockPertesConsultation = "PERTESCON";
            public static readonly string MvtStockPertesEdition = "PERTESEDI";
            public static readonly string MvtStockDistiPD = "DISTIPD";
            public static readonly string MvtStockDistiPDCreation = "DISTIPDCRE";
            public static readonly string MvtStockDistiPDModification = "DISTIPDMOD";
            public static readonly string MvtStockDistiPDSuppression = "DISTIPDSUP";
            public static readonly string MvtStockDistiPDConsultation = "DISTIPDCON";
            public static readonly string MvtStockDistiPDEdition = "DISTIPDEDI";
            public static readonly string MvtStockTravailAFacon = "TRVFACON";
            public static readonly string MvtStockTravailAFaconCreation = "TRVFACCRE";
            public static readonly string MvtStockTravailAFaconModification = "TRVFACMOD";
            public static readonly string MvtStockTravailAFaconSuppression = "TRVFACSUP";
            public static readonly string MvtStockTravailAFaconConsultation = "TRVFACCON";
            public static readonly string MvtStockTravailAFaconEdition = "TRVFACEDI";
            public static readonly string MvtStockReintegrationCooperative = "RECOOP";
            public static readonly string MvtStockReintegrationCooperativeCreation = "RECOOPCRE";
            public static readonly string MvtStockReintegrationCooperativeModification = "RECOOPMOD";
            public static readonly string MvtStockReintegrationCooperativeSuppression = "RECOOPSUP";
            public static readonly string MvtStockReintegrationCooperativeConsultation = "RECOOPCON";
            public static readonly string MvtStockReintegrationCooperativeEdition = "RECOOPEDI";
            public static readonly string MvtStockReceptionSucre = "RECEPSUCR";
            public static readonly string MvtStockReceptionSucreCreation = "RESUCRCRE";
            public static readonly string MvtStockReceptionSucreModification = "RESUCRMOD";
            public static readonly string MvtStockReceptionSucreSuppression = "RESUCRSUP";
            public static readonly string MvtStockReceptionSucreConsultation = "RESUCRCON";
            public static readonly string MvtStockReceptionSucreEdition = "RESUCREDI";
            /// <summary>
            /// Tank and non-tank variants of sugaring, oenological product use, sugar melting and
            /// disgorging are separate rights. Granting one does not grant its pair.
            /// </summary>
            public static readonly string MvtStockChaptalisationCuve = "CHAPTASUCRCUVE";
            public static readonly string MvtStockChaptalisationCuveCreation = "CHAPTACUVECRE";
            public static readonly string MvtStockChaptalisationCuveModification = "CHAPTACUVEMOD";
            public static readonly string MvtStockChaptalisationCuveSuppression = "CHAPTACUVESUP";
            public static readonly string MvtStockChaptalisationCuveConsultation = "CHAPTACUVECON";
            public static readonly string MvtStockChaptalisationCuveEdition = "CHAPTACUVEEDI";
            public static readonly string MvtStockChaptalisation = "CHAPTASUCR";
            public static readonly string MvtStockChaptalisationCreation = "CHAPTACRE";
            public static readonly string MvtStockChaptalisationModification = "CHAPTAMOD";
            public static readonly string MvtStockChaptalisationSuppression = "CHAPTASUP";
            public static readonly string MvtStockChaptalisationConsultation = "CHAPTACON";
            public static readonly string MvtStockChaptalisationEdition = "CHAPTAEDI";
            public static readonly string MvtStockDelclassement = "DECLASSEM";
            public static readonly string MvtStockDeclassementCreation = "DECLASCRE";
            public static readonly string MvtStockDeclassementModification = "DECLASMOD";
            public static readonly string MvtStockDeclassementSuppression = "DECLASSUP";
            public static readonly string MvtStockDeclassementConsultation = "DECLASCON";
            public static readonly string MvtStockDeclassementEdition = "DECLASEDI";
            public static readonly string MvtStockVinBloques = "VABLOQUE";
            public static readonly string MvtStockVinBloquesCreation = "VABLQCRE";
            public static readonly string MvtStockVinBloquesModification = "VABLQMOD";
            public static readonly string MvtStockVinBloquesSuppression = "VABLQSUP";
            public static readonly string MvtStockVinBloquesConsultation = "VABLQCON";
            public static readonly string MvtStockVinBloquesEdition = "VABLQEDI";
            public static readonly string MvtStockDestructionCapsule = "DESTRCAPS";
            public static readonly string MvtStockDestructionCapsuleCreation = "DESTCAPCRE";
            public static readonly string MvtStockDestructionCapsuleModification = "DESTCAPMOD";
            public static readonly string MvtStockDestructionCapsuleSuppression = "DESTCAPSUP";
            public static readonly string MvtStockDestructionCapsuleConsultation = "DESTCAPCON";
            public static readonly string MvtStockDestructionCapsuleEdition = "DESTCAPEDI";
            public static readonly string MvtStockMouvementDivers = "MVTDIVERS";
            public static readonly string MvtStockMouvementDiversCreation = "MVTDIVCRE";
            public static readonly string MvtStockMouvementDiversModification = "MVTDIVMOD";
            public static readonly string MvtStockMouvementDiversSuppression = "MVTDIVSUP";
            public static readonly string MvtStockMouvementDiversConsultation = "MVTDIVCON";
            public static readonly string MvtStockMouvementDiversEdition = "MVTDIVEDI";
            public static readonly string MvtStockTransfertEntreDepot = "TRANDEPOT";
            public static readonly string MvtStockTransfertEntreDepotCreation = "TRFDEPCRE";
            public static readonly string MvtStockTransfertEntreDepotModification = "TRFDEPMOD";
            public static readonly string MvtStockTransfertEntreDepotSuppression = "TRFDEPSUP";
            public static readonly string MvtStockTransfertEntreDepotConsultation = "TRFDEPCON";
            public static readonly string MvtStockTransfertEntreDepotEdition = "TRFDEPEDI";
            public static readonly string MvtStockUtilisationProduitOenoCuve = "UTIPRODOENOCUVE";
            public static readonly string MvtStockUtilisationProduitOenoCuveCreation = "UTIPRODOENOCUVECRE";
            public static readonly string MvtStockUtilisationProduitOenoCuveModification = "UTIPRODOENOCUVEMOD";
            public static readonly string MvtStockUtilisationProduitOenoCuveSuppression = "UTIPRODOENOCUVESUP";
            public static readonly string MvtStockUtilisationProduitOenoCuveConsultation = "UTIPRODOENOCUVECON";
            public static readonly string MvtStockUtilisationProduitOenoCuveEdition = "UTIPRODOENOCUVEEDI";
            public static readonly string MvtStockUtilisationProduitOeno = "UTIPRODOENO";
            public static readonly string MvtStockUtilisationProduitOenoCreation = "UTIPRODOENOCRE";
            public static readonly string MvtStockUtilisationProduitOenoModification = "UTIPRODOENOMOD";
            public static readonly string MvtStockUtilisationProduitOenoSuppression = "UTIPRODOENOSUP";
            public static readonly string MvtStockUtilisationProduitOenoConsultation = "UTIPRODOENOCON";
            public static readonly string MvtStockUtilisationProduitOenoEdition = "UTIPRODOENOEDI";
            public static readonly string MvtStockFonteSucreCuve = "FONTESUCRECUVE";
            public static readonly string MvtStockFonteSucreCuveCreation = "FONTESUCRECUVECRE";
            public static readonly string MvtStockFonteSucreCuveModification = "FONTESUCRECUVEMOD";
            public static readonly string MvtStockFonteSucreCuveSuppression = "FONTESUCRECUVESUP";
            public static readonly string MvtStockFonteSucreCuveConsultation = "FONTESUCRECUVECON";
            public static readonly string MvtStockFonteSucreCuveEdition = "FONTESUCRECUVEEDI";
            public static readonly string MvtStockFonteSucre = "FONTESUCRE";
            public static readonly string MvtStockFonteSucreCreation = "FONTESUCRECRE";
            public static readonly string MvtStockFonteSucreModification = "FONTESUCREMOD";
            public static readonly string MvtStockFonteSucreSuppression = "FONTESUCRESUP";
            public static readonly string MvtStockFonteSucreConsultation = "FONTESUCRECON";
            public static readonly string MvtStockFonteSucreEdition = "FONTESUCREEDI";
            public static readonly string MvtStockDegorgementCuve = "DEGORCUVE";
            public static readonly string MvtStockDegorgementCuveCreation = "DEGORCUVECRE";
            public static readonly string MvtStockDegorgementCuveModification = "DEGORCUVEMOD";
            public static readonly string MvtStockDegorgementCuveSuppression = "DEGORCUVESUP";
            public static readonly string MvtStockDegorgementCuveConsultation = "DEGORCUVECON";
            public static readonly string MvtStockDegorgementCuveEdition = "DEGORCUVEEDI";
            public static readonly string MvtStockDegorgement = "DEGOR";
            public static readonly string MvtStockDegorgementCreation = "DEGORCRE";
            public static readonly string MvtStockDegorgementModification = "DEGORMOD";
            public static readonly string MvtStockDegorgementSuppression = "DEGORSUP";
            public static readonly string MvtStockDegorgementConsultation = "DEGORCON";
            public static readonly string MvtStockDegorgementEdition = "DEGOREDI";
            public static readonly string MvtStockMutage = "MUTAG";
            public static readonly string MvtStockMutageCreation = "MUTAGCRE";
            public static readonly string MvtStockMutageModification = "MUTAGMOD";
            public static readonly string MvtStockMutageSuppression = "MUTAGSUP";
            public static readonly string MvtStockMutageConsultation = "MUTAGCON";
            public static readonly string MvtStockMutageEdition = "MUTAGEDI";
            /// <summary>
            /// A single code with no action set under it.
            /// </summary>
            public static readonly string MvtStockVentesRegistreCave = "VENTEREGISTRE";
            #endregion

            #region "Consultation - Edition"

            #region "Onglet - Consulter"
            public static readonly string ConsultationEditionConsulterConsultation = "CSTKCCONS";
            public static readonly string ConsultationEditionConsulterInventaire = "CSTKCINV";
            public static readonly string ConsultationEditionConsulterTravauxArticles = "CSTKCTRART";
            public static readonly string ConsultationEditionConsulterImpressionsStocks = "CSTKCIMPST";
            public static readonly string ConsultationEditionConsulterImprimerCarnetCommande = "CSTKCIMPCA";
            /// <summary>
            /// "CONSTKCONS" is the view entry, while the CSTKC… codes above are the individual view
            /// actions. This is also distinct from General.GroupeConsultationEdition ("CONSTK").
            /// </summary>
            public static readonly string ConsultationEditionConsulter = "CONSTKCONS";
            #endregion

            #region "Onglet - Etat Stock Simplifie"
            public static readonly string ConsultationEditionEtatStockSimplifie = "CSTKETSIMP";
            public static readonly string ConsultationEditionEtatStockSimplifieVin = "STKSIMPVIN";
            public static readonly string ConsultationEditionEtatStockSimplifieAutreArticle = "STKSIMPART";
            public static readonly string ConsultationEditionEtatStockSimplifieMasquerValorisation = "STKSIMPVAL";
            #endregion

            #region "Onglet - Etat Stock Avancé"
            /// <summary>
            /// Advanced stock state access, with separate rights for parameter import and export,
            /// spreadsheet export, clipboard export and printing.
            /// </summary>
            public static readonly string ConsultationEditionEtatStockAvance = "STKAVANCE";
            public static readonly string ConsultationEditionEtatStockAvanceCreation = "STKAVCRE";
            public static readonly string ConsultationEditionEtatStockAvanceModification = "STKAVMOD";
            public static readonly string ConsultationEditionEtatStockAvanceImportParametres = "STKAVIMPP";
            public static readonly string ConsultationEditionEtatStockAvanceExportParametres = "STKAVEXPP";
            public static readonly string ConsultationEditionEtatStockAvanceExportExcel = "STKAVEXPE";
            /// <summary>
            /// "STKAVEXP" is the clipboard export and "STKAVEXPE" is the spreadsheet export. They
            /// differ only by the trailing E.
            /// </summary>
            public static readonly string ConsultationEditionEtatStockAvanceExportPressePapier = "STKAVEXP";
            public static readonly string ConsultationEditionEtatStockAvanceImpression = "STKAVIMP";
            #endregion

            #region "Groupe - Tracabilite"
            public static readonly string GroupeConsultationEditionTracabilite = "STKTRACA";
            public static readonly string GroupeConsultationEditionTracabiliteEntrees = "STKTRACENT";
            public static readonly string GroupeConsultationEditionTracabiliteSorties = "STKTRACSOR";
            #endregion
            #endregion

            #region "Paramètres"
            /// <summary>
            /// Lot action codes, whose entry code is General.ParametresArticlesLots ("ARLOTS").
            /// </summary>
            public static readonly string ParametresArticlesLotsCreation = "ARLOTCRE";
            public static readonly string ParametresArticlesLotsModification = "ARLOTMOD";
            public static readonly string ParametresArticlesLotsSuppression = "ARLOTSUP";
            public static readonly string ParametresStocks = "STOCKS";
            public static readonly string ParametresStocksParametreGenerauxStocks = "SPARAGEN";
            public static readonly string ParametresStocksParametreGenerauxComptaMat = "SPARAGENC";
            public static readonly string ParametresStocksDroitsTaxes = "SDROITTAX";
            public static readonly string ParametresStocksDroitsTaxesCreation = "SDROICRE";
            public static readonly string ParametresStocksDroitsTaxesModification = "SDROIMOD";
            public static readonly string ParametresStocksDroitsTaxesSuppression = "SDROISUP";
            public static readonly string ParametresStocksDroitsTaxesConsultation = "SDROICONS";
            public static readonly string ParametresStocksGamma = "SPARAMGAM";

            #endregion

            #region "Param menus Stock"
            public static readonly string ParamMenusStock = "PARAMMENUSTOCK";
            public static readonly string ParamMenusStockModification = "PARAMMENUSTOCKMOD";
            public static readonly string ParamMenusStockConsultation = "PARAMMENUSTOCKCONS";
            #endregion
        }
        #endregion
    }
}
