namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Généraux"
        /// <summary>
        /// Holds the base access codes for every area, with their sub-action codes beside them.
        /// Each code is a static readonly string, not a const, so it cannot be used as a switch
        /// case label or an attribute argument. Callers read its value at run time rather than
        /// having it copied into their own assembly.
        /// </summary>
        public static class General
        {
            /// <summary>
            /// Each value is the key a user's right is looked up by, so it must stay unique across
            /// every nested class of IdentifiantsFonctionnalites. Changing a value detaches every
            /// right already granted under the old one.
            /// </summary>
            public static readonly string GestionDroits = "DROITS";
            public static readonly string OngletAccueil = "ACCUEIL";
            public static readonly string GroupeDossier = "ACCDOSS";
            public static readonly string OuvrirDossier = "ACCOUVR";
            public static readonly string SauvegarderDossier = "ACCSAUV";
            public static readonly string RemonterDossier = "ACCREMO";
            public static readonly string ParametrerSauvegarde = "ACCPARA";
            public static readonly string SynchronisationSD = "ACCSYNC";
            public static readonly string SynchronisationConnecteur = "ACCSYCO";
            public static readonly string EcranAccueilEcranAccueil = "ACCACC";
            /// <summary>
            /// The sales tab code. The entries that follow, up to the customer section, cover the
            /// sales documents and their actions.
            /// </summary>
            public static readonly string OngletVentes = "VENTES";
            public static readonly string GroupeDocument = "VENTEDOC";
            /// <summary>
            /// The invoice entry. Each action code after it (create, change, delete, view, print,
            /// post, pay and so on) is checked on its own, so granting this entry does not grant
            /// those actions.
            /// </summary>
            public static readonly string Factures = "FACTURES";
            public static readonly string FactureCreation = "FACTCREATE";
            public static readonly string FactureModification = "FACTMODIF";
            public static readonly string FactureSuppression = "FACTSUPPR";
            public static readonly string FactureConsulation = "FACTCONSU";
            public static readonly string FactureEdition = "FACTEDIT";
            public static readonly string FactureComptabiliser = "FACTCOMPT";
            public static readonly string FactureRegler = "FACTREGLER";
            public static readonly string FactureDuplication = "FACTDUPLIC";
            public static readonly string FactureRemiseALaLigne = "FACTREMLIG";
            public static readonly string FactureRemiseEnSynthese = "FACTREMSYN";
            public static readonly string FactureModifierPrixDeVente = "FACTPXVENT";
            public static readonly string FactureMasquerChamps = "FACTMASQCH";
            public static readonly string FactureValoriserLigneEtSynthese = "FACTVALORI";
            /// <summary>
            /// Credit notes use the same set of actions as invoices under separate codes, so a
            /// right given for one never covers the other.
            /// </summary>
            public static readonly string Avoir = "AVOIR";
            public static readonly string AvoirCreation = "AVOIRCREAT";
            public static readonly string AvoirConsultation = "AVOIRCONS";
            public static readonly string AvoirModification = "AVOIRMODIF";
            public static readonly string AvoirSuppression = "AVOIRSUPPR";
            public static readonly string AvoirEdition = "AVOIREDIT";
            public static readonly string AvoirComptabilisation = "AVOIRCPTA";
            public static readonly string AvoirDuplication = "AVOIRDUP";
            public static readonly string AvoirModifierPrixDeVente = "AVOIRMPV";
            public static readonly string AvoirRemiseALaLigne = "AVOIRRAL";
            public static readonly string AvoirRemiseEnSynthese = "AVOIRRES";
            public static readonly string AvoirMasquerChamps = "AVOIRMSQ";
            public static readonly string AvoirValoriserLigneEtSynthese = "AVOIRVAL";
            /// <summary>
            /// Codes starting with TRVVT belong to the batch-work screen for sales documents. They
            /// are distinct from the TRAVAUX code further down and from the per-client batch codes
            /// starting with TRVCL.
            /// </summary>
            public static readonly string Travaux = "TRVVT";
            public static readonly string TravauxTransfert = "TRVVTTR";
            public static readonly string TravauxTransfertPartiel = "TRVVTTRPAR";
            public static readonly string TravauxComptabilisation = "TRVVTCOMPT";
            public static readonly string TravauxDuplication = "TRVVTDUPLI";
            public static readonly string TravauxCreerAvoirPourSesFactures = "TRVVTAVOIR";
            public static readonly string TravauxExpeditions = "TRVVTEXPED";
            public static readonly string TravauxRegler = "TRVVTREGLE";
            public static readonly string TravauxMailignEtiquette = "TRVVTMAIL";
            public static readonly string TravauxDocumentVentesEdition = "TRVVTEDI";
            public static readonly string TravauxTableau = "TRVVTTABL";
            public static readonly string TravauxTableauEdition = "TRVVTTABED";
            public static readonly string TravauxTableauExport = "TRVVTTABEX";
            /// <summary>
            /// Only the entry codes for deliveries, returns, orders, reservations and quotes live
            /// here. Their action codes sit in the Bonlivraison, Commandereservation and Devis
            /// classes.
            /// </summary>
            public static readonly string Livraisons = "LIVRAISONS";
            public static readonly string Retour = "LIVRRETOUR";
            public static readonly string Commandes = "COMMANDE";
            public static readonly string Reservations = "RESERVATI";
            public static readonly string Devis = "DEVIS";
            /// <summary>
            /// The payment group code. The individual payment actions and the payment batch-work
            /// codes (TRRGLT…) follow it.
            /// </summary>
            public static readonly string OngletReglementDeVente = "REGLGROUP";
            public static readonly string Reglement = "REGLEMENT";
            public static readonly string ReglementCreation = "REGLCREA";
            public static readonly string ReglementConsultation = "REGLCONS";
            public static readonly string ReglementModification = "REGLMODI";
            public static readonly string ReglementSuppression = "REGLSUPP";
            public static readonly string ReglementComptabilisation = "REGLCOMPT";
            public static readonly string ReglementTravaux = "TRVREGLT";
            public static readonly string ReglementTravauxComptabilisation = "TRRGLTCOMP";
            public static readonly string ReglementTravauxGenererBodereau = "TRRGLTGENB";
            public static readonly string ReglementTravauxGenererPrelevements = "TRRGLTGENP";
            public static readonly string ReglementTravauxPasserImpaye = "TRRGLTIMP";
            public static readonly string ReglementTravauxGenererFichierBancaire = "TRRGLTGENF";
            public static readonly string ReglementTravauxEdition = "TRRGLTEDI";
            public static readonly string Relance = "RELANCES";
            /// <summary>
            /// Advance-payment actions on the sales side. The purchase-side equivalents use the
            /// separate AVANACH… codes in Achats.
            /// </summary>
            public static readonly string Avances = "AVANCES";
            public static readonly string AvancesAffectation = "AVANAFFEC";
            public static readonly string AvancesRemboursement = "AVANREMB";
            public static readonly string AvancesSuppression = "AVANSUPP";
            /// <summary>
            /// "CLIENTS" is the tab code and "CLIENT" is the record entry code. They differ only by
            /// the trailing S, so keep them apart when editing.
            /// </summary>
            public static readonly string OngletClients = "CLIENTS";
            public static readonly string Clients = "CLIENT";
            public static readonly string ClientsCreation = "CLIENCRE";
            public static readonly string ClientsConsultation = "CLIENCON";
            public static readonly string ClientsModification = "CLIENMOD";
            public static readonly string ClientsSuppression = "CLIENSUPP";
            public static readonly string ClientsContact = "CLIENCONT";
            public static readonly string ClientsContactCreation = "CLICONTCRE";
            public static readonly string ClientsContactModification = "CLICONTMOD";
            public static readonly string ClientsContactSuppression = "CLICONTSUP";
            /// <summary>
            /// Actions available from a client's history screen. They carry their own HCLIE… codes,
            /// distinct from the matching invoice actions.
            /// </summary>
            public static readonly string HistoriqueClient = "HISTOCLIEN";
            public static readonly string HistoriqueClientEdition = "HCLIEDI";
            public static readonly string HistoriqueClientHistorique = "HCLIEDIHIS";
            public static readonly string HistoriqueClientJustificatifDeSolde = "HCLIEDIJUS";
            public static readonly string HistoriqueClientComptabilisation = "HCLIECOMPT";
            public static readonly string HistoriqueClientAvoirCreation = "HCLIEAVOIR";
            public static readonly string HistoriqueClientRegler = "HCLIEREGL";
            public static readonly string HistoriqueClientDuplication = "HCLIEDUPL";
            public static readonly string HistoriqueClientPasserImpaye = "HCLIEIMPA";
            public static readonly string HistoriqueClientStatistique = "HCLIESTAT";
            public static readonly string HistoriqueClientMasquerValorisation = "HCLIEMSQVA";
            public static readonly string TravauxClient = "TRAVCLIEN";
            public static readonly string TravauxClientMailingEtiquette = "TRVCLMAIL";
            public static readonly string TravauxClientsMajGroupee = "TRVCLMAJGR";
            public static readonly string TravauxClientStatistiques = "TRVCLSTAT";
            public static readonly string TravauxClientsRelationClients = "TRVCLRELCL";
            public static readonly string TravauxClientsImprimer = "TRVCLIMP";
            public static readonly string TravauxClientsTableau = "TRVCLTABL";
            public static readonly string TravauxClientsTableauEdition = "TRVCLTAED";
            public static readonly string TravauxClientsTableauExport = "TRVCLTAEX";
            public static readonly string AgendaClients = "AGENDACLI";
            public static readonly string AgendaClientsPlanifierRdv = "AGENDAPLAN";
            public static readonly string ClientsTacheRdv = "CLIRDV";
            public static readonly string ClientsTacheRdvTableau = "CLIRDVTABL";
            public static readonly string ClientsTacheRdvTableauEdition = "CLIRDVTEDI";
            public static readonly string ClientsTacheRdvTableauExport = "CLIRDVTEXP";

            /// <summary>
            /// Only the entry code for the client mail campaign is here. Its create, delete and
            /// view actions are in Campemail.
            /// </summary>
            public static readonly string ClientsCampagneCommunication = "CMPMAILGEN";
            public static readonly string GroupeExpedition = "EXPEDGROUP";
            /// <summary>
            /// Only the entry codes for shipments and carriers live here. The shipment action codes
            /// are in the Expedition class.
            /// </summary>
            public static readonly string Expeditions = "EXPED";
            public static readonly string ExpeditionCalculDuPort = "EXPCALP";
            public static readonly string Transporteur = "TRANSPORT";
            public static readonly string TransporteurCreation = "TRANSCRE";
            public static readonly string TransporteurModification = "TRANSMOD";
            public static readonly string TransporteurSupression = "TRANSSUPP";
            public static readonly string TransporteurConsultation = "TRANSCON";
            /// <summary>
            /// "REPRESET" here differs from the Representant class's own "REPRE" entry code. The
            /// two are separate rights.
            /// </summary>
            public static readonly string Representants = "REPRESET";
            public static readonly string GroupeAdmin = "GROUPADMI";
            /// <summary>
            /// Only the entry code for this button is here. The DEB create, change and delete codes
            /// are in Expedition.
            /// </summary>
            public static readonly string BoutonDeb = "DEB";
            /// <summary>
            /// Both "TPVVENTE" here and "TPV" under the settings region are distinct from the
            /// action codes in the Tpv class.
            /// </summary>
            public static readonly string Tpv = "TPVVENTE";
            public static readonly string TravauxEta = "TRAVAUX";
            public static readonly string Articles = "ARTICLES";
            public static readonly string GroupeArticles = "GROUPART";
            /// <summary>
            /// Wine and miscellaneous item families each take their own four-action set (create,
            /// change, delete, view).
            /// </summary>
            public static readonly string ArticlesFamillesVin = "FAMVINALC";
            public static readonly string ArticlesFamillesVinCreation = "FAMVACRE";
            public static readonly string ArticlesFamillesVinModification = "FAMVAMOD";
            public static readonly string ArticlesFamillesVinSuppression = "FAMVASUP";
            public static readonly string ArticlesFamillesVinConsultation = "FAMVACON";
            public static readonly string ArticlesFamillesDivers = "FAMDIVERS";
            public static readonly string ArticlesFamillesDiversCreation = "FAMDIVCRE";
            public static readonly string ArticlesFamillesDiversModification = "FAMDIVMOD";
            public static readonly string ArticlesFamillesDiversSuppression = "FAMDIVSUP";
            public static readonly string ArticlesFamillesDiversConsultation = "FAMDIVCON";

            public static readonly string Article = "ARTICLE";
            public static readonly string ArticleCreation = "ARTICCRE";
            public static readonly string ArticleModification = "ARTICMOD";
            public static readonly string ArticleSuppression = "ARTICSUP";
            public static readonly string ArticleConsultation = "ARTICCON";
            /// <summary>
            /// Hides valuation for items only. Other screens have their own MSQVA-style codes, for
            /// example HCLIEMSQVA and ARTCMSQVA.
            /// </summary>
            public static readonly string ArticleMasquerValorisation = "ARTICMSQVA";
            public static readonly string ArticlesTravaux = "TRAVARTIC";
            public static readonly string ArticlesTravauxImprimerTarif = "TRVARTIMP";
            public static readonly string ArticlesTravauxMajGroupee = "TRVARTMAJ";
            public static readonly string ArticlesTravauxDuplication = "TRVARTDUP";
            public static readonly string ArticlesTravauxEtiquettes = "TRVARTETI";
            public static readonly string ArticlesTravauxStatistiques = "TRVARTSTAT";
            public static readonly string ArticlesTravauxStocks = "TRVARTSTK";
            public static readonly string ArticleTravauxEdition = "TRVAREDI";
            public static readonly string ArticlesTravauxTableau = "TRVARTTAB";
            public static readonly string ArticlesTravauxTableauEdition = "TRVARTEDI";
            public static readonly string ArticlesTravauxTableauExport = "TRVARTEXP";

            public static readonly string GroupeFournitures = "GROUPFOURN";
            public static readonly string ArticlesArticleComposes = "ARTICCOMPO";
            public static readonly string ArticlesArticleComposesCreation = "ARTCCRE";
            public static readonly string ArticlesArticleComposesModification = "ARTCMOD";
            public static readonly string ArticlesArticleComposesSuppression = "ARTCSUP";
            public static readonly string ArticlesArticleComposesConsultation = "ARTCCON";
            public static readonly string ArticlesArticleComposesMasquerValorisation = "ARTCMSQVA";
            /// <summary>
            /// Only the entry codes for standard pallets and pallets are here. Their action codes
            /// are in Sscc and Expedition respectively.
            /// </summary>
            public static readonly string ArticlesPalettesStandards = "PALSTD";
            public static readonly string ArticlesCapsules = "CAPSULE";
            public static readonly string ArticlesCapsulesCreation = "CAPSCRE";
            public static readonly string ArticlesCapsulesModification = "CAPSMOD";
            public static readonly string ArticlesCapsulesSuppression = "CAPSSUP";
            public static readonly string ArticlesCapsulesConsultation = "CAPSCON";
            public static readonly string ArticlesConditionnements = "CONDITIONS";
            public static readonly string ArticlesConditionnementsCreation = "CONDICRE";
            public static readonly string ArticlesConditionnementsModification = "CONDIMOD";
            public static readonly string ArticlesConditionnementsSuppression = "CONDISUP";
            public static readonly string ArticlesConditionnementsConsultation = "CONDICON";
            public static readonly string ArticlesEmballages = "EMBALLAGES";
            public static readonly string ArticlesEmballagesCreation = "EMBALCRE";
            public static readonly string ArticlesEmballagesModification = "EMBALMOD";
            public static readonly string ArticlesEmballagesSuppression = "EMBALSUP";
            public static readonly string ArticlesEmballagesConsultation = "EMBALCON";
            public static readonly string ArticlesPalettes = "PALETTES";
            public static readonly string ProduitAdditionnel = "PDTAD";
            public static readonly string ProduitAdditionnelCreation = "PDTADCRE";
            public static readonly string ProduitAdditionnelModification = "PDTADMOD";
            public static readonly string ProduitAdditionnelSuppression = "PDTADSUP";
            public static readonly string ProduitAdditionnelConsultation = "PDTADCON";

            /// <summary>
            /// These codes end in GC, which keeps them distinct from the "PDTOENO…" set in
            /// GeneralCV.
            /// </summary>
            public static readonly string ProduitsOenologiques = "PDTOENOGC";
            public static readonly string ProduitsOenologiquesCreation = "PDTOENOCREGC";
            public static readonly string ProduitsOenologiquesModification = "PDTOENOMODGC";
            public static readonly string ProduitsOenologiquesSuppression = "PDTOENOSUPGC";
            public static readonly string ProduitsOenologiquesConsultation = "PDTOENOCONGC";
            public static readonly string ProduitsOenologiquesEdition = "PDTOENOEDIGC";

            /// <summary>
            /// Only the group code for this feature is here. The synchronisation action codes are
            /// in Sscc.
            /// </summary>
            public static readonly string CodeOnLine = "GROUPECODEONLINE";

            public static readonly string OngletStocks = "ONGLSTOCK";
            public static readonly string MvtStock = "STKMVT";
            public static readonly string GroupeConsultationEdition = "CONSTK";
            /// <summary>
            /// Only the entry codes are here. The movement title actions (CMTIT…) are in
            /// Expedition.
            /// </summary>
            public static readonly string ComptaMat = "COMPTAMAT";
            /// <summary>
            /// The provisional print, final print and reopening of this declaration are three
            /// separate rights.
            /// </summary>
            public static readonly string ComptaMatDRM = "CMDRM";
            public static readonly string ComptaMatDRMEditionProvisoire = "CMDRMEDPRO";
            public static readonly string ComptaMatDRMEditionDefenitive = "CMDRMEDDEF";
            public static readonly string ComptaMatDRMDecloture = "CMDRMDECL";
            public static readonly string ComptaMatDRMHistoriqueConsultation = "CMDRMCONS";
            public static readonly string ComptaMatDRMModifierForme = "CMDRMMODF";
            public static readonly string ComptaMatRegistre = "CMREGISTRE";
            public static readonly string ComptaMatTitreMouvement = "CMTITRES";
            public static readonly string ComptaMatSuiviApurement = "CMTITAPU";
            public static readonly string ComptaMatLiaisonRegistreCave = "CMREGCHAMP";
            public static readonly string ComptaMatLiaisonRegistreCaveExport = "CMCHAMPEXP";
            public static readonly string ComptaMatLiaisonRegistreCaveEdition = "CMCHAMPEDI";
            public static readonly string ComptaMatLiaisonRegistreCaveCloture = "CMCHAMPCLO";
            public static readonly string ComptaMatLiaisonRegistreCaveDecloture = "CMCHAMPDEC";
            public static readonly string OngletAchat = "ACHATS";
            public static readonly string Stats = "STATISTIQU";
            /// <summary>
            /// The accounting area: monthly processing, entries, chart of accounts, opening
            /// balances and reports.
            /// </summary>
            public static readonly string Compta = "COMPTA";
            public static readonly string ComptabiliteTraitementMensuel = "TRAIMENS";
            public static readonly string ComptabiliteTraitementMensuelEdtionDecl = "TRAIEDIT";
            public static readonly string ComptabiliteTraitementMensuelProvisoire = "TRAIPRO";
            public static readonly string ComptabiliteTraitementMensuelDefinitive = "TRAIDEF";
            public static readonly string ComptabiliteTraitementMensuelConsultationHistorique = "TRAICONS";
            public static readonly string ComptabiliteEcritures = "COMECRIT";
            public static readonly string ComptabiliteOD = "OD";
            public static readonly string ComptabiliteODCreation = "ODCRE";
            public static readonly string ComptabilitePlanComptable = "PLANCOMPT";
            public static readonly string ComptabiliteSoldeANouveau = "SOLDANOU";
            public static readonly string ComptabiliteSoldeANouveauCreation = "SOLDACRE";
            public static readonly string ComptabiliteEditionEtConsultation = "GROUPCCON";

            public static readonly string LogicielIsacompta = "APPCOMPTA";
            public static readonly string ComptabiliteConsultationGL = "GL";
            public static readonly string ComptabiliteJustificatifTvaEncaissement = "JUSTTVA";
            /// <summary>
            /// Only three characters long. The code is compared as a whole string, so nothing else
            /// in the set may reuse "EDI" by itself.
            /// </summary>
            public static readonly string ComptabiliteJustificatifTvaEncaissementEdition = "EDI";
            public static readonly string ComptabiliteJustificatifTvaEncaissementGenererLesEcritures = "JUSTGEN";
            public static readonly string ComptabiliteBalanceAgeeDesEncours = "BALANCE";
            public static readonly string ComptabiliteBalanceAgeeDesEncoursEdition = "BALAEDI";
            public static readonly string ComptabiliteBalanceAgeeDesEncoursExport = "BALAEXP";
            public static readonly string ComptabiliteDusClients = "DUCLIENT";
            public static readonly string ComptabiliteDusClientsEdition = "DUCLIEEDI";
            public static readonly string ComptabiliteDusClientsExport = "DUCLIEEXP";
            public static readonly string PortugalExportSaft = "COMSAFT";
            /// <summary>
            /// Only the print-group code for the point of sale is here. "PTPVEDITB" and the
            /// individual report codes are in the Tpv class.
            /// </summary>
            public static readonly string PointDeVenteEditions = "PTPVEDIT";
            //ISASITE
            public static readonly string Isasite = "ISASITEB";                                           // "ISASITEB"
            #region "Parametres"
            /// <summary>
            /// "PARAMETRES" here is not the same as GeneralCV's "PARAMETRE", which lacks the final
            /// S.
            /// </summary>
            public static readonly string Parametres = "PARAMETRES";
            public static readonly string ParametreAccueil = "PACCUEIL";
            public static readonly string ParametreAccueilDossier = "PACCDOSS";
            public static readonly string ParametreAccueilSociete = "ACCSOCIE";
            public static readonly string ParametreAccueilSocieteCreation = "PACCSCRE";
            public static readonly string ParametreAccueilSocieteModification = "PACCSMOD";
            public static readonly string ParametreGroupeTiers = "PGRPTIER";
            public static readonly string ParametreGRC = "GRC";
            public static readonly string ParametreGRCActionsCommerciales = "ACTOPAR";
            public static readonly string ParametreGRCActionsCommercialesCreation = "ACTOPARCR";
            public static readonly string ParametreGRCActionsCommercialesModification = "ACTOPARMO";
            public static readonly string ParametreGRCActionsCommercialesSuppression = "ACTOPARSU";
            public static readonly string ParametreGRCActionsCommercialesConsultation = "ACTOPARCO";
            public static readonly string ParametreTiers = "TIERS";
            /// <summary>
            /// Collaborator records, including changing a collaborator's password, are each
            /// controlled by a separate code.
            /// </summary>
            public static readonly string ParametreAccueilCollaborateur = "ACCCOLLA";
            public static readonly string ParametreAccueilCollaborateurCreation = "ACCCOLCRE";
            public static readonly string ParametreAccueilCollaborateurModification = "ACCCOLMOD";
            public static readonly string ParametreAccueilCollaborateurSuppression = "ACCCOLSUP";
            public static readonly string ParametreAccueilCollaborateurMotDePasse = "ACCCOLMDP";
            public static readonly string ParametreTiersParametreGeneraux = "TPAGENX";
            public static readonly string ParametreTiersSituationTva = "TSTVA";
            public static readonly string ParametreTiersSituationTvaCreation = "TSTVACRE";
            public static readonly string ParametreTiersSituationTvaModification = "TSTVAMOD";
            public static readonly string ParametreTiersSituationTvaSuppression = "TSTVASUP";
            public static readonly string ParametreTiersDelaisReglement = "TDRGL";
            public static readonly string ParametreTiersDelaisReglementCreation = "TDRGLCRE";
            public static readonly string ParametreTiersDelaisReglementModification = "TDRGLMOD";
            public static readonly string ParametreTiersDelaisReglementSuppression = "TDRGLSUP";
            public static readonly string ParametreTiersCategoriesTarifaires = "TCATT";
            public static readonly string ParametreTiersCategoriesTarifairesCreation = "TCATTCRE";
            public static readonly string ParametreTiersCategoriesTarifairesModification = "TCATTMOD";
            public static readonly string ParametreTiersCategoriesTarifairesSuppression = "TCATTSUP";
            public static readonly string ParametreTiersCategoriesTarifairesConsultation = "TCATTCONS";
            public static readonly string ParametreTiersFamilles = "TFAM";
            public static readonly string ParametreTiersFamillesCreation = "TFAMCRE";
            public static readonly string ParametreTiersFamillesModification = "TFAMMOD";
            public static readonly string ParametreTiersFamillesSuppression = "TFAMSUP";
            public static readonly string ParametreTiersFamillesConsultation = "TFAMCONS";
            public static readonly string ParametreTiersLangues = "TLANGUE";
            public static readonly string ParametreTiersFournisseurs = "TFOURNIS";
            public static readonly string ParametreTiersFournisseursCreation = "TFOURCRE";
            public static readonly string ParametreTiersFournisseursModification = "TFOURMOD";
            public static readonly string ParametreTiersFournisseursSuppression = "TFOURSUP";
            public static readonly string ParametreTiersFournisseursConsultation = "TFOURCONS";
            public static readonly string ParametreTiersFournisseurContact = "TFOURCONT";
            public static readonly string ParametreTiersFournisseurContactCreation = "TFOUCONCRE";
            public static readonly string ParametreTiersFournisseurContactModification = "TFOUCONMOD";
            public static readonly string ParametreTiersFournisseurContactSuppression = "TFOUCONSUP";
            /// <summary>
            /// Only the seller entry code is here. Its create, change and delete codes are in the
            /// Tpv class.
            /// </summary>
            public static readonly string ParametreTiersVendeurs = "TVENDEUR";
            /// <summary>
            /// Only the entry codes for tax representatives and authorities are here. Their create,
            /// change and delete codes are in Expedition.
            /// </summary>
            public static readonly string ParametreTiersRepresentantFiscaux = "TREPRESEN";
            public static readonly string ParametreTiersAutoritesCompetentes = "TAUTCOM";
            public static readonly string ParametreGroupeVente = "PGRPVENT";
            public static readonly string ParametreDocument = "DOCUMENT";
            public static readonly string ParametreDocumentParametreGeneraux = "DPARAGEN";
            public static readonly string ParametreDocumentCommentaireLignePied = "DCOMENT";
            public static readonly string ParametreDocumentCommentaireLignePiedCreation = "DCOMRCRE";
            public static readonly string ParametreDocumentCommentaireLignePiedModification = "DCOMMOD";
            public static readonly string ParametreDocumentCommentaireLignePiedSuppression = "DCOMSUP";
            public static readonly string ParametreDocumentCommentaireLignePiedConsultation = "DCOMCONS";
            public static readonly string ParametreDocumentArticleTotalisation = "DARTTOT";
            public static readonly string ParametreDocumentArticleTotalisationCreation = "DARTCRE";
            public static readonly string ParametreDocumentArticleTotalisationModification = "DARTMOD";
            public static readonly string ParametreDocumentArticleTotalisationSuppression = "DARTSUP";
            public static readonly string ParametreDocumentArticleTotalisationConsultation = "DARTCONS";
            public static readonly string ParametreDocumentExpeditions = "DEXPED";
            public static readonly string ParametreDocumentTaxe = "DTAXE";
            public static readonly string ParametreDocumentTaxeCreation = "DTAXCRE";
            public static readonly string ParametreDocumentTaxeModification = "DTAXMOD";
            public static readonly string ParametreDocumentTaxeSuppression = "DTAXSUP";
            public static readonly string ParametreDocumentTaxeConsultation = "DTAXCONS";
            public static readonly string ParametreDocumentEcranSaisie = "DECRAN";
            public static readonly string ParametreDocumentEcranSaisieCreation = "DECRCRE";
            public static readonly string ParametreDocumentEcranSaisieModification = "DECRMOD";
            public static readonly string ParametreDocumentEcranSaisieSuppression = "DECRSUP";

            public static readonly string ParametreReglement = "REGLEMT";
            public static readonly string ParametreReglementParametresGeneraux = "RPARAGEN";
            public static readonly string ParametreReglementModeReglement = "RMODERG";
            public static readonly string ParametreReglementModeReglementCreation = "RMODCRE";
            public static readonly string ParametreReglementModeReglementModification = "RMODMOD";
            public static readonly string ParametreReglementModeReglementSuppression = "RMODSUP";
            public static readonly string ParametreReglementRelance = "RMODREL";
            public static readonly string ParametreDeb = "PDEB";
            public static readonly string ParametreEdi = "PEDI";
           
            /// <summary>
            /// Site and connector settings each have the full five-code set: entry, create, change,
            /// delete and view.
            /// </summary>
            public static readonly string ParametreSites = "SITES";
            public static readonly string ParametreSitesCreation = "SITESCRE";
            public static readonly string ParametreSitesModification = "SITESMOD";
            public static readonly string ParametreSitesSuppression = "SITESSUP";
            public static readonly string ParametreSitesConsultation = "SITESCONS";

            public static readonly string ParametreConnecteur = "CONNECTEUR";
            public static readonly string ParametreConnecteurCreation = "CONNECTEURCRE";
            public static readonly string ParametreConnecteurModification = "CONNECTEURMOD";
            public static readonly string ParametreConnecteurSuppression = "CONNECTEURSUP";
            public static readonly string ParametreConnecteurConsultation = "CONNECTEURCONS";

            public static readonly string ParametresTpv = "TPV";
            public static readonly string ParametresTpvSD = "TPVSD";
            public static readonly string ParametreGroupeArticles = "PGRPART";
            public static readonly string ParametresArticles = "PARTICLES";
            public static readonly string ParametresArticlesParametresGeneraux = "ARPARAGEN";
            public static readonly string ParametresArticlesCompositionCode = "ARCOMPO";
            public static readonly string ParametresArticlesNommenclatureUe = "ARNOMENC";
            public static readonly string ParametresArticlesNommenclatureUeCreation = "ARNOMCRE";
            public static readonly string ParametresArticlesNommenclatureUeModification = "ARNOMMOD";
            public static readonly string ParametresArticlesNommenclatureUeSuppression = "ARNOMSUP";
            public static readonly string ParametresArticlesUniteVente = "ARUNITE";
            public static readonly string ParametresArticlesUniteVenteCreation = "ARUNICRE";
            public static readonly string ParametresArticlesUniteVenteModification = "ARUNIMOD";
            public static readonly string ParametresArticlesUniteVenteSuppressionConsultation = "ARUNISUP";
            /// <summary>
            /// Only the lot entry code is here. The lot create, change and delete codes are in
            /// Stocks.
            /// </summary>
            public static readonly string ParametresArticlesLots = "ARLOTS";
            public static readonly string ParametresArticlesMillesimes = "ARMILLESIM";
            public static readonly string ParametresArticlesMillesimesCreation = "ARMILLCRE";
            public static readonly string ParametresArticlesMillesimesModification = "ARMILLMOD";
            public static readonly string ParametresArticlesMillesimesSuppression = "ARMILLSUP";
            public static readonly string ParametresArticleChateaux = "ARCHATEAU";
            public static readonly string ParametresArticleChateauxCreation = "ARCHACRE";
            public static readonly string ParametresArticleChateauxModification = "ARCHAMOD";
            public static readonly string ParametresArticleChateauxSupression = "ARCHASUP";
            public static readonly string ParametresGroupeStocks = "PGRPSTO";
            public static readonly string ParametresStocksDepots = "SDEPOT";
            public static readonly string ParametresStocksDepotsCreation = "SDEPCRE";
            public static readonly string ParametresStocksDepotsModification = "SDEPMOD";
            public static readonly string ParametresStocksDepotsSuppression = "SDEPSUP";
            public static readonly string ParametresStocksDepotsConsultation = "SDEPCONS";
            public static readonly string ParametreEmplacement = "PEMPLACE";
            public static readonly string ParametreEmplacementCreation = "PEMPCRE";
            public static readonly string ParametreEmplacementModification = "PEMPMOD";
            public static readonly string ParametreEmplacementSuppression = "PEMPSUP";
            public static readonly string ParametreEmplacementConsultation = "PEMPCON";
            public static readonly string ParametreGroupeCompta = "PGRPCOMP";
            public static readonly string ParametresComptabilite = "PCOMPTA";
            public static readonly string ParametresGroupeForme = "PGRPFORM";
            public static readonly string ParametresFormes = "FORME";
            public static readonly string ParametresFormesModification = "FROMEMOD";
            public static readonly string ParametresGroupeIsasite = "PGRPISASI";
            #endregion

            #region "Options Generales"
            /// <summary>
            /// The general options area covers support, preferences, utilities, reports and fiscal
            /// archiving.
            /// </summary>
            public static readonly string OptionsGenerales = "OPTIONSG";
            public static readonly string OptionGroupeAssistance = "OGRPASS";
            public static readonly string OptionAssistance = "OPTASS";
            public static readonly string OptionAssistanceIsamaint = "OPTASSISA";
            public static readonly string OptionAssistanceSupportGc = "OPTASSSGC";
            public static readonly string OptionAssistanceSupportCompta = "OPTASSSCO";
            public static readonly string OptionAssistanceDivers = "OPTASSDIV";
            public static readonly string OptionAssistanceAssistantProtection = "OPTASSPRO";
            public static readonly string OptionAssistanceCopierSetupDistant = "OPTASSCSD";
            public static readonly string OptionAssistanceAPropos = "OPTASSAPR";
            public static readonly string OptionAccesChat = "OPTCHAT";
            public static readonly string OptionAssistanceDistance = "OPTASSDIS";
            public static readonly string OptionPoserQuestion = "OPTQUEST";
            public static readonly string OptionEspaceClient = "OPTESPCL";
            public static readonly string OptionPreferences = "OPTPREF";
            public static readonly string OptionPreferencesImprimante = "OPTPREFIMP";
            public static readonly string OptionPreferencesGenerales = "OPTPREFGEN";
            public static readonly string OptionPreferencesInternet = "OPTPREFINT";
            public static readonly string OptionPreferencesInternetParametrage = "OPINTPARAM";
            public static readonly string OptionPreferencesInternetSignatures = "OPINTSIGN";
            public static readonly string OptionPreferencesInternetModele = "OPINTMO";
            public static readonly string OptionPreferencesInternetModeleCreation = "OPINTMOCRE";
            public static readonly string OptionPreferencesInternetModeleSuppression = "OPINTMOSUP";
            public static readonly string OptionPreferencesInternetModeleConsultation = "OPINTMOCON";
            public static readonly string OptionPreferencesEcranAccueil = "OPTPREFECR";
            public static readonly string OptionPreferencesModuleOption = "OPTPREFMOD";
            public static readonly string OptionPreferencesSauvegarde = "OPTPREFSAU";
            public static readonly string OptionPreferencesParametrageUpdater = "OPTPREFPUP";
            public static readonly string OptionUtilitaire = "OPTUTIL";
            public static readonly string OptionUtilitaireOutils = "OPTUTILOUT";
            public static readonly string OptionUtilitaireOutilsDupliquerParam = "OPTUTILDUP";
            public static readonly string OptionUtilitaireOutilsIncoherenceComptaGc = "OPTUTLINC";
            public static readonly string OptionUtilitaireOutilsImportHistorique = "OPTUTILIMP";
            public static readonly string OptionUtilitaireOutilsJustificationStockComptaMat = "OPTUTILJUS";
            public static readonly string OptionAideDRMAvancee = "OPTAIDEDRM";
            public static readonly string OptionUtilitaireOutilsSuppressionDossier = "OPTSUPDOS";
            public static readonly string OptionUtilitairePassageEuro = "OPTPEURO";
            public static readonly string OptionUtilitaireModeTraduction = "OPTTRAD";
            public static readonly string OptionUtilitaireRessourceReference = "OPTRESSOU";
            public static readonly string OptionUtilitaireTestPerformances = "OPTPERFO";
            public static readonly string OptionUtilitaireMaintenaceDev = "OPTMAIND";
            public static readonly string OptionUtilitaireRecodification = "OPTRECODIF";
            public static readonly string OptionUtilitaireAffectationExtraComptable = "OPTAFFEEX";
            public static readonly string OptionUtilitaireRapports = "OPTRAP";
            public static readonly string OptionUtilitaireRapportsTreatmentReport = "OPTRAPTR";
            public static readonly string OptionUtilitaireRapportsDocumentSuppression = "OPTRAPDOCSUPP";
            public static readonly string OptionUtilitaireRapportsDocumentModification = "OPTRAPDOCMOD";
            public static readonly string OptionUtilitaireRapportsSD = "OPTRAPSD";
            public static readonly string OptionUtilitaireRapportsControleIntegrite = "OPTRAPINTEG";
            /// <summary>
            /// Fiscal archiving splits into print, export and archive, each granted on its own.
            /// </summary>
            public static readonly string OptionUtilitaireArchivageFiscal = "OPTARC";
            public static readonly string OptionUtilitaireArchivageFiscalImprimer = "OPTARCIMP";
            public static readonly string OptionUtilitaireArchivageFiscalExporter = "OPTARCEXP";
            public static readonly string OptionUtilitaireArchivageFiscalArchiver = "OPTARCARC";
            #endregion
        }
        #endregion
    }
}
