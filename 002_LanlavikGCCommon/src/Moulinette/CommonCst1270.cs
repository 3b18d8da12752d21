using System;

using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Resources;
using System.Runtime.Serialization;


namespace Lanlavik.GC.Common.Moulinette
{
	/// <summary>
	/// Constantes liées au GC mais sans dépendance à d'autres projet, moins de 1270
	/// </summary>
	public static class CommonCst1270
	{
		#region Constantes pour la tablette

		/// <summary>
		/// Code application pour le référentiels de la tablette
		/// </summary>
		public static readonly string Updater_CodeAppli = "GC";

		#endregion

		#region Constantes Oui / Non

		/// <summary>Code OUI en string, car en dur partout dans le code et les stored plein</summary>
		public static readonly string CODE_OUI = "O";

		/// <summary>Code NON en string, car en dur partout dans le code et les stored plein</summary>
		public static readonly string CODE_NON = "N";

		#endregion

		#region Generation code

		/// <summary>Lignes contenant les catactere 0..9</summary>
		public static readonly string CARACTERES_CHIFFRE = "0123456789";

		/// <summary>Caractère 0..9a..z_-</summary>
		public static readonly string CARACTERES_CHIFFRES_LETTRES = "0123456789abcdefghijklmnopqrstuvwxyz_-";

		#endregion

		#region Lignes etat stock en custom

		/// <summary>Couleur de la ligne d'un lot modifié</summary>
		public static readonly string COULEUR_LIGNE_MAJGROUPEE_MODIFIEE = "#00FFFF";
		/// <summary>Couleur de la ligne d'un lot de la première couleur</summary>
		public static readonly string COULEUR_LIGNE_MAJGROUPEE_FOND1 = "#FFFFFF";
		/// <summary>Couleur de la ligne d'un lot de la deuxième couleur</summary>
		public static readonly string COULEUR_LIGNE_MAJGROUPEE_FOND2 = "#EEEEEE";

		#endregion

		#region Ecrans saisie

		/// <summary>
		///  Caractères autorisées pour Code Métier
		/// - EDIFACT   Tous les caractères sont autorisé, sauf ceux après le | au début de la chaine
		/// - ODETTE    Tous les caractères sont autorisé, sauf "^" sont interdits
		/// - CSV       Tous les caractères sont autorisé, Accent 1, sans les "Interdit
		///             CSV => ";,Points,Guillemets droits, Guillemets anglais"
		/// - EXCEL     Tous les caractères sont autorisé, sans les "Interdit 
		///             Excel => Guillemets droits, Guillemets anglais"
		///  Jamais de ~ & | ^ ' " dans les caractères autorisé
		///  
		/// \$départ passage en caractère spéciaux en Unicode
		/// //%départ passage en Héxa
		/// </summary>
		public static readonly string CARACTERES_AUTORISES_CODE_METIER = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ!»#$%&'()*+,-./:;<>=?@[\\]^_{|}";

		/// <summary>
		///  Caractères autorisées pour GLN/Fiscal
		/// - EDIFACT   Tous les caractères sont autorisé
		/// - ODETTE    Tous les caractères sont autorisé, sauf "^" sont interdits
		/// - CSV      Tous les caractères sont autorisé, Accent 1, version visible sans les ";,Guillemets" mais "'\
		/// - EXCEL    Tous les caractères sont autorisé, Accent 1, sans les Guillemets et '
		///  Jamais de ~ & | ^ dans les caractères autorisé
		/// </summary>
		public static readonly string CARACTERES_AUTORISES_GLN = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ!»#" + "\"" + "$%&" + "\"" + "’" + "\"" + "`()*+,-./:;<>=?@[\\]^_{|}" + "\"" + "è"+ "\"" + "'";

		/// <summary>
		///  Caractères autorisées pour Observations des DRM
		/// - EDIFACT   Tous les caractères sont autorisé
		/// - ODETTE    Tous les caractères sont autorisé, sauf "^" sont interdits
		/// - CSV       Tous les caractères sont autorisé, Accent 1, peu être ",
		/// - EXCEL    Tous les caractères sont autorisé, Accent 1, sans les Guillemets et '
		///  Jamais de ~ & | ^ ' dans les caractères autorisé
		/// </summary>
		public static readonly string CARACTERES_AUTORISES_OBSERVATIONS_DRM = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ!»#" + "\"" + "$%&" + "\"" + "’" + "\"" + "`()*+,-./:<>=?@[\\]^_{|}" + "\"" + "è"+ "\"" + "'";

		#endregion

		#region Date particuliere

		/// <summary>Date null pour le rapport general 2035, car DateTime.MinValue passe en 1908</summary>
		public static DateTime REPORTG_DATENULL = new DateTime(1899, 12, 31);

		#endregion

        #region Constantes moment

        /// <summary>Contenu avant le mouvement : AVANT, Contenu_Moment="CONTENU_MVTDETAILCONTENU_MOMENT_AVANT"</summary>
        public static readonly string MomentMvtDetailContenuAvant = "AVANT";
        /// <summary>Contenu après le mouvement : APRES, Contenu_Moment="CONTENU_MVTDETAILCONTENU_MOMENT_APRES"</summary>
        public static readonly string MomentMvtDetailContenuApres = "APRES";

		/// <summary>LIQUEUR (gcComptaMat.MvtDetail.Mvt_DetailType</summary>
		public static readonly string LiqueurMise = "MBLIQ";

        /// <summary>Entete HTTP</summary>
        public static readonly string Http = "http://";
        /// <summary>Entete HTTPS</summary>
        public static readonly string Https = "https://";

        #endregion

		#region Type details

		/// <summary>
		/// Code type du detail des mise par Gamma
		/// </summary>
		public static class TypeMvtDetail
		{
			/// <summary>LIQUEUR</summary>
			public static readonly string Liqueur = "FSLIQ";

			/// <summary>VINBASE</summary>
			public static readonly string VinBase = "FSVBA";
		}

		#endregion

		#region Code Formulaires

		/// <summary>
		/// Code des formulaires Access géré par le GC ou pour le GC
		/// </summary>
		public class TypForm
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public TypForm()
			{
			}

			/// <summary>
			/// Code pour le formulaire d'édition des advs du registre cave
			/// </summary>
			public static readonly string TypForm_DAA = "DAA";

			/// <summary>
			/// Code pour le formulaire d'édition de la liste des apurements
			/// </summary>
			public static readonly string TypForm_ListeApure = "APURE";

			/// <summary>
			/// Code pour l'édition de la balance champenoise style régie
			/// </summary>
			public static readonly string TypForm_RegieBalance = "BALAN";

			/// <summary>
			/// Code pour l'édition de la liquidation des taxes style régie
			/// </summary>
			public static readonly string TypForm_RegieLiquidTaxe = "LITAX";

			/// <summary>
			/// Code pour l'édition des non apurements
			/// </summary>
			public static readonly string TypForm_RegieNonApur = "NAPUR";

			/// <summary>
			/// Code pour l'édition des registres des liqueurs
			/// </summary>
			public static readonly string TypForm_Registre = "REGIS";

			/// <summary>
			/// Code pour l'édition du stock en fin de campagne
			/// </summary>
			public static readonly string TypForm_StockFinCampagne = "STCPG";

			/// <summary>
			/// Code pour l'édition du registre de la cave
			/// </summary>
			public static readonly string TypForm_RegistreCave = "REGCA";

			/// <summary>
			/// Code pour l'édition des ADVs de la base des procédures
			/// </summary>
			public static readonly string TypForm_ListeDAA = "LSDAA";

			/// <summary>
			/// Code pour l'édition de l'état des stocks du comptable matière
			/// </summary>
			public static readonly string TypForm_EtatStock = "STETA";

			/// <summary>
			/// Code pour l'édition des journaux de stock du comptable matière
			/// </summary>
			public static readonly string TypForm_Stock = "STJL";

			/// <summary>
			/// Code pour l'édition des documents du gestionnaire commercial
			/// </summary>
			public static readonly string TypForm_Doc = "DOC";

			/// <summary>
			/// Code pour l'édition des états de stocks simplifie embouteilleur du comptable matière
			/// </summary>
			public static readonly string TypForm_StockSimplifie = "STSPF";

			/// <summary>
			/// Code pour l'édition des documents pour Anivin
			/// </summary>
			public static readonly string TypForm_Anivin = "ANIVI";

			/// <summary>
			/// Code pour l'édition des documents en mail automatique
			/// </summary>
			public static readonly string TypForm_DocMailAuto = "MAILA";

			/// <summary>
			/// TPV : edition Z caisse
			/// </summary>
			public static readonly string TypForm_TPVZCaisse = "TPVZC";

			/// <summary>
			/// TPV : edition liste encaissement
			/// </summary>
			public static readonly string TypForm_TPVLstEncaiss = "TPVEN";

			/// <summary>
			/// TPV : edition liste tickets
			/// </summary>
			public static readonly string TypForm_TPVLstTicket = "TPVTK";

			/// <summary>
			/// Code pour l'édition des justificatifs du comptable matière
			/// </summary>
			public static readonly string TypForm_JustifGcComptaMat = "GCDRM";

			// ========================================    suite code Formulaire    ==================================================

			/// <summary>Code pour les ordres de fabrication</summary>
			public static readonly string TypFormOrdreFabrication = "ORDR";

			/// <summary>
			/// Code pour les itk
			/// </summary>
			public static readonly string TypFormItk = "ITK";

			/// <summary>
			/// Code pour les apports
			/// </summary>
			public static readonly string TypFormApport = "APPOR";

			/// <summary>
			/// Code pour l'edition EXP - Packing List (utilisé par ExportLog)
			/// </summary>
			public static readonly string TypFormEXPPackingList = "PCKLS";

			/// <summary>
			/// Code pour l'edition EXP - Avis d'expedition
			/// </summary>
			public static readonly string TypFormEXPAvis = "EXPAV";

			/// <summary>
			/// Code pour l'edition EXP - CMR
			/// </summary>
			public static readonly string TypFormEXPCMR = "EXCMR";

			/// <summary>
			/// Code pour l'edition EXP - Etiquette article
			/// </summary>
			public static readonly string TypFormEXPEtiquetteArticle = "ETART";

			/// <summary>
			/// Code pour l'edition EXP - Etiquette colis
			/// </summary>
			public static readonly string TypFormEXPEtiquetteColis = "ETCOL";

			/// <summary>
			/// Code pour l'edition EXP - Etiquette palette
			/// </summary>
			public static readonly string TypFormEXPEtiquettePalette = "ETPAL";

			/// <summary>
			/// Code pour l'edition EXP - Proposition colisage
			/// </summary>
			public static readonly string TypFormEXPPropositionColisage = "PCOL";

			/// <summary>
			/// Code pour l'edition EXP - Bordereau Expedition
			/// </summary>
			public static readonly string TypFormEXPBordereauExpedition = "BEXP";

			/// <summary>
			/// Code pour l'edition EXP - Preparation produits
			/// </summary>
			public static readonly string TypFormEXPPreparationProduits = "PPRO";

			/// <summary>
			/// Code pour l'intervention Cuverie
			/// </summary>
			public static readonly string TypFormCuveInterventions = "INTER";

			/// <summary>
			/// Code pour l'intervention fiche info Cuverie
			/// </summary>
			public static readonly string TypFormCuveFicheInfo = "FICHE";

			/// <summary>
			/// Code pour l'intervention Mises en bouteilles Cuverie
			/// </summary>
			public static readonly string TypFormMisesBt = "MISBT";

			/// <summary>
			/// Code pour l'intervention Habillage Cuverie
			/// </summary>
			public static readonly string TypFormHabillage = "HABIL";

			/// <summary>
			/// Code pour l'intervention Fonte Cuverie
			/// </summary>
			public static readonly string TypFormFonte = "FONTE";

            /// <summary>
            /// Code pour le degorgement
            /// </summary>
            public static readonly string TypeFormDegorgement = "DEGOR";

			/// <summary>
			/// Code pour l'intervention Entretien Cuverie
			/// </summary>
			public static readonly string TypFormEntretien = "OPENT";

            #region Etat Commission

            /// <summary>Code type formulaire Etat des commissions transmises</summary>
            public static readonly string TypFormEtatCommissions = "REP1";

            /// <summary>Code type formulaire Historique des commissions transmises</summary>
            public static readonly string TypFormHistComissions = "REP2";

			/// <summary>Code pour les bons de transport</summary>
			public static readonly string TypFormBonDeTransport = "BT";

            #endregion

        }

		/// <summary>
		/// Code des formulaires gérés dans le GC car ne figure pas dans l'ancienne base ISAFACT
		/// </summary>
		public class CodeForm
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public CodeForm()
			{
			}

			/// <summary>
			/// Code pour les éditions des OF
			/// </summary>
			public static readonly string CodeFormOrdreFabrication = "ORD";

			/// <summary>
			/// Code pour l'edition du registre de la cave du comptable matière
			/// </summary>
			public static readonly string CodeForm_RegistreCave = "RGCAV";

			/// <summary>
			/// Code pour l'edition de la balance champenoise du comptable matière
			/// </summary>
			public static readonly string CodeForm_BalanceChampagne = "BALCH";

			/// <summary>
			/// Code pour l'edition de la DAI
			/// </summary>
			public static readonly string CodeForm_DAI = "PEM01";

			/// <summary>
			/// Code pour l'edition de la liquidation en mode CV
			/// </summary>
			public static readonly string CodeForm_DAILiquidation = "LQPM1";

			/// <summary>
			/// Code pour l'edition des autres registres
			/// </summary>
			public static readonly string CodeForm_AutresRegistres = "RAU1";

			/// <summary>
			/// Code pour l'edition du registre embouteillage perte
			/// </summary>
			public static readonly string CodeForm_RegistreEmbouteillagePerte = "REM1";

			/// <summary>
			/// Code pour l'edition du registre embouteillage alcool pur
			/// </summary>
			public static readonly string CodeForm_RegistreEmbouteillageAlcoolPur = "REM2";

			/// <summary>
			/// Code pour l'edition du registre embouteillage num comptat mat
			/// </summary>
			public static readonly string CodeForm_RegistreEmbouteillageNumComptaMat = "REM3";

			/// <summary>
			/// Code pour l'édition du registre des entrées sorties pour tout millesime
			/// </summary>
			public static readonly string CodeForm_RegistreESToutMillesime = "RES1";

			/// <summary>
			/// Code pour l'edition du registre des entrées sorties pour alcool pur
			/// </summary>
			public static readonly string CodeForm_RegistreESAlcoolPur = "RES2";

			/// <summary>
			/// Code pour l'edition du registre des entrées sorties pour N comptat mat
			/// </summary>
			public static readonly string CodeForm_RegistreESNumComptaMat = "RES3";

			/// <summary>
			/// Code pour l'edition des tickets caisse du gestionnaire commercial
			/// </summary>
			public static readonly string CodeForm_DocTicketCaisse = "TICKT";

            /// <summary>
            /// Code pour l'édition du journal des vendanges  
            /// </summary>
            public static readonly string CodeFormJournalVendange = "JOUR";

            /// <summary>
            /// Code pour l'edition des Operations
            /// </summary>
            public static readonly string CodeFormOperation = "OPE";

            /// <summary>
            /// Code pour l'edition des Analyses
            /// </summary>
            public static readonly string CodeFormAnalyse = "ANA";

            /// <summary>
            /// Code pour l'edition des Fermentations
            /// </summary>
            public static readonly string CodeFormFermentation = "FERM";

            /// <summary>
            /// Code pour l'edition des Sorties
            /// </summary>
            public static readonly string CodeFormSortie = "SORT";

            /// <summary>
            /// Code pour l'edition des Temps de passages
            /// </summary>
            public static readonly string CodeFormTempsPassage = "PASS";

            /// <summary>
            /// Code pour l'edition du Itk Entretien
            /// </summary>
            public static readonly string CodeFormITKEntretien = "ENTR";

            /// <summary>
            /// Code pour l'edition des journal d'apports
            /// </summary>
            public static readonly string CodeFormJournalApport = "JOURN";

            /// <summary>
            /// Code pour l'édition des bons d'apport  
            /// </summary>
            public static readonly string CodeFormBon = "BON";

            /// <summary>
            /// Code pour l'édition du recapitulatif par jour
            /// </summary>
            public static readonly string CodeFormRecapitulatifJour = "RECAJ";

            /// <summary>
            /// Code pour l'édition du recapitulatif par poids
            /// </summary>
            public static readonly string CodeFormRecapitulatifPoids = "RECAP";

            /// <summary>
            /// Code pour l'édition du recapitulatif par parcelle
            /// </summary>
            public static readonly string CodeFormRecapitulatifParcelle = "PARCE";

            /// <summary>
            /// Code pour l'édition du detail par parcelle
            /// </summary>
            public static readonly string CodeFormDetailParcelle = "PARCD";

            /// <summary>
            /// Code pour l'édition du detail par cuvee
            /// </summary>
            public static readonly string CodeFormDetailCuve = "CUVED";

			/// <summary>
			/// Code edition des Z caisse imprimante A4
			/// </summary>
			public static readonly string CodeForm_TPVZCaisseA4 = "ZCAA4";

			/// <summary>
			/// Code edition des Z caisse imprimante ticket
			/// </summary>
			public static readonly string CodeForm_TPVZCaisseTicket = "ZCATK";

			/// <summary>
			/// Code edition des liste de tickets de caisse et de facture
			/// </summary>
			public static readonly string CodeForm_TPVListeTicketFacture = "LTKFA";

			/// <summary>
			/// Code edition des liste des encaissements
			/// </summary>
			public static readonly string CodeForm_TPVListeEncaissement = "ENCAI";

			/// <summary>
			/// Code edition de la balance AIDE à la DRM (gci ---> gc)
			/// </summary>
			public static readonly string CodeForm_BalanceAideDRM = "AIDE";

			/// <summary>
			/// Code edition de la balance AIDE à la DRM DETAILLEE (gci ---> gc)
			/// </summary>
			public static readonly string CodeForm_BalanceAideDRMDetaillee = "DETAI";

			/// <summary>
			/// Code edition justificatif au stock
			/// </summary>
			public static readonly string CodeForm_JustifGcComptaMatStock = "STK01";

			/// <summary>
			/// Code edition justificatif au mvt
			/// </summary>
			public static readonly string CodeForm_JustifGcComptaMatMvt = "MVT01";

			/// <summary>
			/// Code edition étiquette colis
			/// </summary>
			public static readonly string CodeForm_EtiquetteColis = "COL01";

			/// <summary>Code du formulaire pour l'intervention de cuverie</summary>
			public static readonly string CodeFormIntervention = "INT01";

			/// <summary>Code du formulaire pour l'editiond de la fiche info de cuverie</summary>
			public static readonly string CodeFormFicheInfo = "INF01";

			/// <summary>Code du formulaire pour l'edition de l'assemblage de cuverie</summary>
			public static readonly string CodeFormAssemblage = "ASS01";

			/// <summary>Code formulaire pour l'intervention Mises en bouteilles Cuverie</summary>
			public static readonly string CodeFormMisesBt = "MISBT";

			/// <summary>Code formulaire pour l'intervention Habillage Cuverie</summary>
			public static readonly string CodeFormHabillage = "HABIL";

			/// <summary>Code formulaire pour l'intervention Entretien Cuverie</summary>
			public static readonly string CodeFormEntretien = "OPENT";
		}

		#endregion

		#region Extension de fichiers

		/// <summary>
		/// Constantes des extensions de fichiers
		/// </summary>
		public class ExtensionFichier
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public ExtensionFichier()
			{
			}

			/// <summary>
			/// Constante sur le dossier généré lors d'un enregistrement PDF
			/// </summary>
			public static readonly string FichierPDF = ".pdf";

			/// <summary>Fichier Txt</summary>
			public static readonly string FichierTXT = ".txt";

			/// <summary>Fichier XML</summary>
			public static readonly string FichierXML = ".xml";

			/// <summary>Fichier BAK</summary>
			public static readonly string FichierBAK = ".bak";

			/// <summary>Fichier CSV</summary>
            public static readonly string FichierCSV = ".csv";

            /// <summary>Fichier ERR</summary>
            public static readonly string FichierERR = ".err";
		}

		#endregion

		#region Pays

		/// <summary>
		/// Constantes sur les pays
		/// </summary>
		public class Pays
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public Pays()
			{
			}

			/// <summary>
			/// Position du champ Code_ISO2 dans la propriété PR_Pays.Pays_Cpte
			/// </summary>
			public static readonly int Code_Iso2 = 0;

			/// <summary>
			/// Position du champ Code_ISO3 dans la propriété PR_Pays.Pays_Cpte
			/// </summary>
			public static readonly int Code_Iso3 = 1;

			/// <summary>
			/// Position du champ Code_Num dans la propriété PR_Pays.Pays_Cpte
			/// </summary>
			public static readonly int Code_Num = 2;

			/// <summary>Code France dans PR_Pays</summary>
			public static readonly string[] Pays_France = new string[] { "FR", "FRA", "250" };

			/// <summary>Code espagne pour le champ PR_Pays.Pays_Cpte</summary>
			public static readonly string[] Pays_Espagne = new string[] { "ES", "ESP", "724" };

			/// <summary>Code COG de l'Espagne</summary>
			public static readonly string Espagne = "ES";

			/// <summary>Code COG de l'Italie</summary>
			public static readonly string Italie = "IT";

			/// <summary>Code COG de La France</summary>
			public static readonly string France = "FR";

			/// <summary>Code COG de la Belgique</summary>
			public static readonly string Belgique = "CH";
			/// <summary>Code COG pour la Suisse</summary>
			public static readonly string Suisse = "SU";

			#region codes langues

			/// <summary>Code langue francaise</summary>
			public static readonly string Francais = "fr";

			/// <summary>Code Langue Espagnole</summary>
			public static readonly string Espagnol = "es";

			/// <summary>Code Langue italienne</summary>
			public static readonly string Italien = "it";

			#endregion
		}

		#endregion

		#region Pays UE HUE

		/// <summary>
		/// Constantes sur les pays UE (union européenne) HUE (hors union européenne)
		/// </summary>
		public class PaysUE_HUE
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public PaysUE_HUE()
			{
			}

			/// <summary>
			/// Code UE
			/// </summary>
			public static readonly string UE = "UE";

			/// <summary>
			/// Code HUE
			/// </summary>
			public static readonly string HUE = "HUE";
		}

		#endregion

		#region Taille des champs

		/// <summary>
		/// Constantes liées à la taille des données dans les V1.63 ou supérieures
		/// </summary>
		public class TailleDonnees
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public TailleDonnees()
			{
			}

			/// <summary>
			/// Les extensions FR TVA ir les codes postaux qui sont que des chiffres ne doive pas plus faire que 1
			/// </summary>
			public static readonly int CHIFFRE_UNIQUE = 1;

			/// <summary>
			/// Taille des champs d'adresse
			/// </summary>
			public static readonly int ADRESSE_TAILLE = 75;

			/// <summary>
			/// Taille des "libelle"  à 90
			/// </summary>
			public static readonly int LIBELLE_TAILLE = 90;

			/// <summary>
			/// Taille des codes produits de controle périmé à 15
			/// </summary>
			public static readonly int CODE_PRODUIT_TAILLE = 15;

			#region Champs sur les cepages 1700

			/// <summary>
			/// Taille des codes sur les cepages
			/// </summary>
			public static readonly int CODE_CEPAGE_TAILLE = 7;

			#endregion

			/// <summary>
			/// Taille des codes internes
			/// </summary>
			public static readonly int CODE_INTERNE_TAILLE = 5;

			/// <summary>
			/// Taille des codes tiers
			/// </summary>
			public static readonly int CODE_TIERS_TAILLE = 7;

			/// <summary>
			/// Taille des noms d'un tiers
			/// </summary>
			public static readonly int NOM_TIERS_TAILLE = 30;

			/// <summary>
			/// Taille des prénoms d'un tiers
			/// </summary>
			public static readonly int PRENOM_TIERS_TAILLE = 30;

			/// <summary>
			/// Taille des noms des villes
			/// </summary>
			public static readonly int NOM_VILLE_TAILLE = 30;

			/// <summary>
			/// Taille des Code postaux
			/// </summary>
			public static readonly int CP_VILLE_TAILLE = 8;

			/// <summary>
			/// Taille des champs telephone
			/// </summary>
			public static readonly int NUM_TEL_TAILLE = 17;

			/// <summary>
			/// Taille des champs telephone dans CFGIP
			/// </summary>
			public static readonly int NUM_TEL_CFGIP_TAILLE = 15;

			/// <summary>
			/// Taille des n° TVA
			/// </summary>
			public static readonly int NR_TVA_TAILLE = 20;

			/// <summary>
			/// Taille des Emails pour ANIVIN dans le GC
			/// </summary>
			public static readonly int EMAIL_TAILLE = 50;

			/// <summary>
			/// Taille des Emails dans le CFGIP
			/// </summary>
			public static readonly int EMAIL_CFGIP_TAILLE = 90;

			/// <summary>
			/// Taille du champ comptable des observations
			/// </summary>
			public static readonly int LIBELLE_ECRITURE_COMPTABLE = 30;

			/// <summary>
			/// Taille du champ observation dans le GC
			/// </summary>
			public static readonly int OBSERVATIONS_TAILLE = 1000;

			/// <summary>
			/// Taille des nr de proces verbal : 2971 
			/// </summary>
			public static readonly int NR_PROCES_VERBAL_PERTE_TAILLE = 30;

			/// <summary>
			/// Taille des N° de lot
			/// </summary>
			public static readonly int LOT_TAILLE = 13;

			/// <summary>
			/// Taille des nom des contact
			/// </summary>
			public static readonly int NOM_CONTACT_TAILLE = 40;

			/// <summary>
			/// Taille du code interprofession
			/// </summary>
			public static readonly int NumInterprofession = 20;

			/// <summary>
			/// Taille de l'année de millésime
			/// </summary>
			public static readonly int ANNEE_MILLESIME = 4;

			/// <summary>
			/// Taille du code des titres 4651
			/// </summary>
			public static readonly int CODE_TITRE_TAILLE = 5;

			/// <summary>
			/// Taille du libelle des titres 4651
			/// </summary>
			public static readonly int LIBELLE_TITRE_TAILLE = 30;

			/// <summary>
			/// Taille du code generé par la codification automatique 
			/// </summary>
			public static readonly int CODE_CODIFICATION_AUTO_TAILLE = 5;

			/// <summary>
			/// Taille du LIB lié au mot a supprimé de la codification automatique
			/// </summary>
			public static readonly int LIBELLE_MOTASUPPRIMER_CODIFICATION_AUTO = 30;

			/// <summary>
			/// Taille des libellés dela zone libre
			/// </summary>
			public static readonly int LIBELLE_ZONESLIBRES_TIERS = 30;

			/// <summary>
			/// Taille du libellé des zones libre des listes tiers
			/// </summary>
			public static readonly int LIBELLE_ZONESLIBRES_LISTE_TIERS_TAILLE = 30;

			/// <summary>
			/// Taille code zones libre des listes tiers
			/// </summary>
			public static readonly int CODE_ZONESLIBRES_LISTE_TIERS_TAILLE = 5;

			/// <summary>
			/// Taille de l'objet d'un mail de la GRC
			/// </summary>
			public static readonly int OBJET_MAIL_GRC_TAILLE = 90;

			/// <summary>
			/// Taille du code des foires
			/// </summary>
			public static readonly int CODE_FOIRES_TAILLE = 5;

			/// <summary>
			/// Taille du libelle des foires
			/// </summary>
			public static readonly int LIBELLE_FOIRE_TAILLE = 30;

			/// <summary>
			/// Taille du code des profils commerciaux
			/// </summary>
			public static readonly int CODE_PROFILCOM_TAILLE = 5;

			/// <summary>
			/// Taille du libelle des profils commerciaux
			/// </summary>
			public static readonly int LIBELLE_PROFILCOM_TAILLE = 30;

			/// <summary>
			/// Taille du numéro d'accise pour AG3
			/// </summary>
			public static readonly int NR_ACCISE_TAILLE = 15;

			/// <summary>
			/// Taile numéro client 18108
			/// </summary>
			public static readonly int NR_CLIENT_TAILLE = 20;

			/// <summary>
			/// Taille du champ site web pour le CFGIP
			/// </summary>
			public static readonly int SITEWEB_CFGIP_TAILLE = 100;

			#region Données légales les taille pour propriétés dans CommonDonLegale

			/// <summary>
			/// Taille du champ Ville du régistre du commerce
			/// </summary>
			public static readonly int VILLE_RCS = 30;

			/// <summary>
			/// Taille du debut du n° TVA voir Rapport WEB
			/// </summary>
			public static readonly int DEBUT_NR_TVA = 4;

			/// <summary>
			/// Taille du n° SIRET (14 chiffres)  
			/// </summary>
			public static readonly int SIRET_TAILLE = 14;

			/// <summary>
			/// Taille du n° SIREN
			/// </summary>
			public static readonly int SIREN_TAILLE = 20;

			/// <summary>
			/// Taille du dernier champ de la TVA intracommunautaire 
			/// </summary>
			public static readonly int FINNUMTVA_TAILLE = 16;

			/// <summary>
			/// Taille du N° U.T 2067
			/// </summary>
			public static readonly int NR_UT = 35;

			/// <summary>
			/// Taille du N° CVI 2067
			/// </summary>
			public static readonly int NR_CVI = 10;

			/// <summary>
			/// Taille du N° Accise 2067
			/// </summary>
			public static readonly int NR_ACCISE = 13;

			#endregion

			/// <summary>
			/// Taille des champs des codes GLN
			/// </summary>
			public static readonly int GLN_TAILLE = 14;

			/// <summary>
			/// Taille des code compte comptable pour gamma
			/// </summary>
			public static readonly int COMPTE_TAILLE = 10;

			/// <summary>
			/// Taille des champs de RIB bancaire pour gamma
			/// </summary>
			public static readonly int ETABILISSEMENT_TAILLE = 5;

			/// <summary>
			/// Taille des champs de RIB bancaire pour gamma
			/// </summary>
			public static readonly int CODE_GUICHET_TAILLE = 5;

			/// <summary>
			/// Taille des champs de RIB bancaire pour gamma
			/// </summary>
			public static readonly int NUM_COMPTE_TAILLE = 11;

			/// <summary>
			/// Taille des champs de RIB bancaire pour gamma
			/// </summary>
			public static readonly int CLE_RIB_TAILLE = 2;

            /// <summary>
            /// Taille des champs de domiciliation
            /// </summary>
            public static readonly int DOMICILIATION_TAILLE = 30;

            /// <summary>
            /// Taille des champs IBAN, ajusté sur le champ Banque_IBAN_Cpte
            /// </summary>
            public static readonly int IBAN_TAILLE = 34;

            /// <summary>
            /// Taille des champs CODE BIC, ajusté sur le champ Banque_IBAN_Cpte
            /// </summary>
            public static readonly int CODE_BIC_TAILLE = 11;

			/// <summary>
			/// Taille du champs titulaire du compte
			/// </summary>
			public static readonly int TITULAIRE_COMPTE_TAILLE = 80;
            
            /// <summary>
            /// Taille du Champ Interprofession MVS
            /// </summary>
            public static readonly int NR_INTERPROFESSION = 10;

			/// <summary>
			/// Taille du champ NUM RUM
			/// </summary>
			public static readonly int NUM_RUM_TAILLE = 35;

			/// <summary>
			/// Taille du champ Code dans PR_Bureau_douanes
			/// </summary>
			public static readonly int NR_BUREAU_DOUANES_TAILLE = 8;

			/// <summary>
			/// Taille du champ Nom dans PR_Bureau_douanes
			/// </summary>
			public static readonly int NOM_BUREAU_DOUANES_TAILLE = 80;

            /// <summary>
            /// Taille du champ Code Interne dans PR_Bureau_douanes
            /// </summary>
            public static readonly int CODE_INTERNE_BUREAU_DOUANES_TAILLE = 7;

            /// <summary>
            /// Taille du champ Mot de passe du dossier
            /// </summary>
            public static readonly int MOT_DE_PASSE_DOSSIER = 10;

            /// <summary>
            /// Taille du champ Radical pour le selecteur de tiers
            /// </summary>
            public static readonly int RADICAL_COMPTE_CLIENT_FOURNISSEUR_TAILLE = 3;
        }

		#endregion

		#region Formatage des textes Gestion Commerciale

		/// <summary>
		/// Constantes sur le formatage en gestion commerciale
		/// </summary>
		public class FormatageTexteGC
		{
			/// <summary>Constructeur vide</summary>
			public FormatageTexteGC()
			{
			}

			/// <summary>Formattage de chaine</summary>
			public static readonly string Litre = "#0.####";
		}

		#endregion

		#region Visibilite dans les listes et les recherches

		/// <summary>
		/// Constante sur la gestion de la visibilité du pas propre
		/// </summary>
		public class Visibilite
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public Visibilite()
			{
			}

			/// <summary>
			/// Le pas propre est visible dans les listes et les recherches
			/// </summary>
			public static readonly int VISIBLE = 0;

			/// <summary>
			/// Le pas propre est à ne pas montré mais peu etre utilisé lors d'un onglet de modif, d'un rapport et dans les opérations pour GetTributaire/Produit
			/// </summary>
			public static readonly int NE_PAS_MONTRER_LISTES = 1;

			/// <summary>
			/// Le pas propre est à ne pas montrer et à ne pas utilisé, par exemple la fonction est supprimé
			/// </summary>
			public static readonly int SUPPRIME = 2;
		}

		#endregion

		#region Noms des BDD CFGIP

		/// <summary>
		/// Noms des schémas utilise dans la BDD commune
		/// </summary>
		public static class SchemaBDDCFGIP
		{
			/// <summary>
			/// Schéma CFGIP
			/// </summary>
			public static readonly string CFGIP = "CFGIP";
		}

		/// <summary>
		/// Codes des types de fonction d'interlocuteur
		/// </summary>
		public static class TypeFonctionInterlocuteurCode
		{
			/// <summary>
			/// Code AU
			/// </summary>
			public static readonly string AU = "AU";
		}

		#endregion

		#region Noms des BDD GC

		/// <summary>
		/// Noms des schémas utilise dans la BDD commune
		/// </summary>
		public class SchemaBDDGC
		{
			/// <summary>
			/// Constructeur vide
			/// </summary>
			public SchemaBDDGC()
			{
			}

			/// <summary>Schema Comptable matière</summary>
			public static readonly string GCComptaMat = "GCComptaMat";

			/// <summary>Schema Gestion commerciale</summary>
			public static readonly string GCGestCom = "GCGestCom";

			/// <summary>Schema Gamma</summary>
			public static readonly string GCGamma = "GCGamma";

			/// <summary>Schema commun des BDD  Gestion commerciale, Comptable metière et Gamma</summary>
			public static readonly string Commun = "Commun";

			/// <summary>Schema Cuverie</summary>
			public static readonly string Cuverie = "Cuverie";
		}

		#endregion

		#region Noms des Tables GC

		/// <summary>
		/// Tables du GC
		/// </summary>
		public class TablesGC
		{
			/// <summary>
			/// Tables du GCComptaMat
			/// </summary>
			public class GCComptaMat
			{
				/// <summary>
				/// Retourne le chemin complet de la table   NomTableComptaMat 
				/// </summary>
				public static string CheminBDD(string NomTableComptaMat)
				{
					// Builds a schema-qualified name by plain concatenation, e.g. "Cuve" gives
					// "GCComptaMat.Cuve". The name is neither checked nor bracketed. A null name
					// yields "GCComptaMat." because C# concatenation treats null as empty.
					return SchemaBDDGC.GCComptaMat + "." + NomTableComptaMat;
				}

				/// <summary>
				/// Constructeur vide
				/// </summary>
				public GCComptaMat()
				{
				}

				/// <summary>
				/// Table GCComptatptat.EntrFisc
				/// </summary>
				public static readonly string EntrFisc = "EntrFisc";

				/// <summary>
				/// Table GCComptatptat.TitreMvt
				/// </summary>
				public static readonly string TitreMvt = "TitreMvt";

				/// <summary>
				/// Table GCComptatptat.Cuve
				/// </summary>
				public static readonly string Cuve = "Cuve";

				/// <summary>
				/// Table GCComptatptat.DRMCouranteObservations
				/// </summary>
				public static readonly string DRMCouranteObservations = "DRMCouranteObservations";

				/// <summary>
				/// Table GCComptatptat.DRMObservations
				/// </summary>
				public static readonly string DRMObservations = "DRMObservations";

				/// <summary>
				/// Table GCComptatptat.VinAlc
				/// </summary>
				public static readonly string VinAlc = "VinAlc";

				/// <summary>
				/// Table GCComptatptat.MvtComptaMatDetail
				/// </summary>
				public static readonly string MvtComptaMatDetail = "MvtComptaMatDetail";

				/// <summary>
				/// Table GCComptaMat.Millesime
				/// </summary>
				public static readonly string Millesime = "Millesime";
			}

			/// <summary>
			/// Tables du GC
			/// </summary>
			public class GCGestCom
			{
				/// <summary>
				/// Retourne le chemin complet de la table   NomTableGestCom 
				/// </summary>
				public static string CheminBDD(string NomTableGestCom)
				{
					// Same rule as the other CheminBDD helpers, e.g. "Document" gives
					// "GCGestCom.Document". Nothing is quoted or validated, so the caller must
					// pass a bare table name with no schema prefix, or the schema appears twice.
					return SchemaBDDGC.GCGestCom + "." + NomTableGestCom;
				}

				/// <summary>
				/// Constructeur vide
				/// </summary>
				public GCGestCom()
				{
				}

				/// <summary>
				/// /Table GCGestCom.Document
				/// </summary>
				public static readonly string Document = "Document";

				/// <summary>
				/// Table GCGestCom.DocDetail
				/// </summary>
				public static readonly string DocDetail = "DocDetail";

				/// <summary>
				/// Table GCGestCom.TitreMvt
				/// </summary>
				public static readonly string TitreMvt = "TitreMvt";

				/// <summary>
				/// Table GCGestCom.Produit
				/// </summary>
				public static readonly string Produit = "Produit";

				/// <summary>
				/// Table GCGestCom.Cuvee
				/// </summary>
				public static readonly string Cuvee = "Cuvee";

				/// <summary>
				/// Table GCGestCom.DepotCommentaire
				/// </summary>
				public static readonly string DepotCommentaire = "DepotCommentaire";

				/// <summary>
				/// Table GCGestCom.Depot
				/// </summary>
				public static readonly string Depot = "Depot";

				/// <summary>
				/// Table GCGestCom.Emplacement
				/// </summary>
				public static readonly string Emplacement = "Emplacement";

				/// <summary>
				/// Table GCGestCom.TravailAFacon
				/// </summary>
				public static readonly string TravailAFacon = "TravailAFacon";

				/// <summary>
				/// Table GCGestCom.TravailAFaconDetail
				/// </summary>
				public static readonly string TravailAFaconDetail = "TravailAFaconDetail";

				/// <summary>
				/// Table GCGestCom.DepotSociete
				/// </summary>
				public static readonly string DepotSociete = "DepotSociete";

				/// <summary>
				/// Table GCGestCom.AchatAutreArticle
				/// </summary>
				public static readonly string AchatAutreArticle = "AchatAutreArticle";

				/// <summary>
				/// Table GCGestCom.AchatAutreArticleDetail
				/// </summary>
				public static readonly string AchatAutreArticleDetail = "AchatAutreArticleDetail";

				/// <summary>
				/// Table GCGestCom.DegustDetail
				/// </summary>
				public static readonly string DegustDetail = "DegustDetail";

				/// <summary>
				/// Table GCGestCom.RecolteDetail
				/// </summary>
				public static readonly string RecolteDetail = "RecolteDetail";

				/// <summary>
				/// Table GCGestCom.CapsAchDetail
				/// </summary>
				public static readonly string CapsAchDetail = "CapsAchDetail";

				/// <summary>
				/// Table GCGestCom.FabricationFourniture
				/// </summary>
				public static readonly string FabricationFourniture = "FabricationFourniture";

				/// <summary>
				/// Table GCGestCom.Stock
				/// </summary>
				public static readonly string Stock = "Stock";

				/// <summary>
				/// Table GCGestCom.AchatSucre
				/// </summary>
				public static readonly string AchatSucre = "AchatSucre";

				/// <summary>
				/// Table GCGestCom.Chaptalisation
				/// </summary>
				public static readonly string Chaptalisation = "Chaptalisation";

				/// <summary>
				/// Table GCGestCom.DecondiBt
				/// </summary>
				public static readonly string DecondiBt = "DecondiBt";

				/// <summary>
				/// Table GCGestCom.MvtDivers
				/// </summary>
				public static readonly string MvtDivers = "MvtDivers";

				/// <summary>
				/// Table GCGestCom.MvtDiversDetail
				/// </summary>
				public static readonly string MvtDiversDetail = "MvtDiversDetail";

				/// <summary>
				/// Table GCGestCom.DeclaRepli
				/// </summary>
				public static readonly string DeclaRepli = "DeclaRepli";

				/// <summary>
				/// Table GCGestCom.VinBloque
				/// </summary>
				public static readonly string VinBloque = "VinBloque";

				/// <summary>
				/// Table GCGestCom.MiseBtDetail
				/// </summary>
				public static readonly string MiseBtDetail = "MiseBtDetail";

				/// <summary>
				/// Table GCGestCom.TPVSiteSociete
				/// </summary>
				public static readonly string TPVSiteSociete = "TPVSiteSociete";

				/// <summary>
				/// Table GCGestCom.Gratuite
				/// </summary>
				public static readonly string Gratuite = "Gratuite";

				/// <summary>
				/// Table GCGestCom.DocumentAttente
				/// </summary>
				public static readonly string DocumentAttente = "DocumentAttente";

				/// <summary>
				/// Table GCGestCom.TPVParamGenCaisse
				/// </summary>
				public static readonly string TPVParamGenCaisse = "TPVParamGenCaisse";

				/// <summary>
				/// Table GCGestCom.EXPDocumentExpedition
				/// </summary>
				public static readonly string EXPDocumentExpedition = "EXPDocumentExpedition";

				/// <summary>
				/// Table GCGestCom.TaxeGazole
				/// </summary>
				public static readonly string TaxeGazole = "TaxeGazole";

				/// <summary>
				/// Table GCGestCom.TypeMessInst
				/// </summary>
				public static readonly string TypeMessInst = "TypeMessInst";

				/// <summary>
				/// Table GCGestCom.MvtStockInstruction
				/// </summary>
				public static readonly string MvtStockInstruction = "MvtStockInstruction";

				/// <summary>
				/// Table GCGestCom.MvtMetierAncDetail
				/// </summary>
				public static readonly string MvtStockMetierDetail = "MvtMetierAncDetail";

				/// <summary>
				/// Table GCGestCom.TPVRemboursement
				/// </summary>
				public static readonly string TPVRemboursement = "TPVRemboursement";

				/// <summary>
				/// Table GCGestCom.ContactTiers
				/// </summary>
				public static readonly string ContactTiers = "ContactTiers";

				/// <summary>
				/// Table GCGestCom.OrdreFabrication
				/// </summary>
				public static readonly string OrdreFabrication = "OrdreFabrication";

				/// <summary>
				/// Table GCGestCom.OrdreFabricationCollaborateur
				/// </summary>
				public static readonly string OrdreFabricationCollaborateur = "OrdreFabricationCollaborateur";

				/// <summary>
				/// Table GCGestCom.FamilleTiers
				/// </summary>
				public static readonly string FamilleTiers = "FamilleTiers";

				/// <summary>
				/// Table GCGestCom.FamilleTiersTaxe
				/// </summary>
				public static readonly string FamilleTiersTaxe = "FamilleTiersTaxe";

				/// <summary>
				/// Table GCGestCom.FormeDocumentTiers
				/// </summary>
				public static readonly string FormedocumentTiers = "FormeDocumentTiers";

				/// <summary>
				/// Table GCGestCom.ParamGenTiers
				/// </summary>
				public static readonly string ParamGenTiers = "ParamGenTiers";

				/// <summary>
				/// Table GCGestCom.TiersZoneLibreListeValeur
				/// </summary>
				public static readonly string TiersZoneLibreListeValeur = "TiersZoneLibreListeValeur";

				/// <summary>
				/// Table GCGestCom.TiersZoneLibre
				/// </summary>
				public static readonly string TiersZoneLibre = "TiersZoneLibre";

				/// <summary>
				/// Table GCGestCom.FoireSalon
				/// </summary>
				public static readonly string FoireSalon = "FoireSalon";

				/// <summary>
				/// Table GCGestCom.ProfilCommercial
				/// </summary>
				public static readonly string ProfilCommercial = "ProfilCommercial";

				/// <summary>
				/// Table GCGestCom.Vendeur
				/// </summary>
				public static readonly string Vendeur = "Vendeur";

				/// <summary>
				/// Table GCGestCom.RepresentantFiscal
				/// </summary>
				public static readonly string RepresentantFiscal = "RepresentantFiscal";

				/// <summary>
				/// Table GCGestCom.Collaborateur
				/// </summary>
				public static readonly string Collaborateur = "Collaborateur";

				/// <summary>
				/// Table GCGestCom.AdresseLivraisonRemarque
				/// </summary>
				public static readonly string AdresseLivraisonRemarque = "AdresseLivraisonRemarque";

				/// <summary>
				/// Table GCGestCom.AdresseLivraisonConsignes
				/// </summary>
				public static readonly string AdresseLivraisonConsignes = "AdresseLivraisonConsignes";

				/// <summary>
				/// Table GCGestCom.AdresseLivraisonJourSemaine
				/// </summary>
				public static readonly string AdresseLivraisonJourSemaine = "AdresseLivraisonJourSemaine";

				/// <summary>
				/// Table GCGestCom.Transporteur
				/// </summary>
				public static readonly string Transporteur = "Transporteur";

				/// <summary>
				/// Table GCGestCom.TransporteurCommentaire
				/// </summary>
				public static readonly string TransporteurCommentaire = "TransporteurCommentaire";

				/// <summary>
				/// Table GCGestCom.Client
				/// </summary>
				public static readonly string Client = "Client";

				/// <summary>
				/// Table GCGestCom.ClientFacturerA
				/// </summary>
				public static readonly string ClientFacturerA = "ClientFacturerA";

				/// <summary>
				/// Table GCGestCom.ClientParrain
				/// </summary>
				public static readonly string ClientParrain = "ClientParrain";

				/// <summary>
				/// Table GCGestCom.ClientCE
				/// </summary>
				public static readonly string ClientCE = "ClientCE";

				/// <summary>
				/// Table GCGestCom.FormeDocumentClient
				/// </summary>
				public static readonly string FormeDocumentClient = "FormeDocumentClient";

				/// <summary>
				/// Table GCGestCom.ClientTaxe
				/// </summary>
				public static readonly string ClientTaxe = "ClientTaxe";

				/// <summary>
				/// Table GCGestCom.ClientZoneLibreListe
				/// </summary>
				public static readonly string ClientZoneLibreListe = "ClientZoneLibreListe";

				/// <summary>
				/// Table GCGestCom.ClientZoneLibreDate
				/// </summary>
				public static readonly string ClientZoneLibreDate = "ClientZoneLibreDate";

				/// <summary>
				/// Table GCGestCom.FournisseurZoneLibreListe
				/// </summary>
				public static readonly string FournisseurZoneLibreListe = "FournisseurZoneLibreListe";

				/// <summary>
				/// Table GCGestCom.ClientZoneLibreTexte
				/// </summary>
				public static readonly string ClientZoneLibreTexte = "ClientZoneLibreTexte";

				/// <summary>
				/// Table GCGestCom.ClientZoneLibreNumerique
				/// </summary>
				public static readonly string ClientZoneLibreNumerique = "ClientZoneLibreNumerique";

				/// <summary>
				/// Table GCGestCom.ClientCommentaire
				/// </summary>
				public static readonly string ClientCommentaire = "ClientCommentaire";

				/// <summary>
				/// Table GCGestCom.ClientFoireSalon
				/// </summary>
				public static readonly string ClientFoireSalon = "ClientFoireSalon";

				/// <summary>
				/// Table GCGestCom.Representant
				/// </summary>
				public static readonly string Representant = "Representant";

				/// <summary>
				/// Table GCGestCom.AdresseLivraison
				/// </summary>
				public static readonly string AdresseLivraison = "AdresseLivraison";

				/// <summary>
				/// Table GCGestCom.BureauDouane
				/// </summary>
				public static readonly string BureauDouane = "BureauDouane";

				/// <summary>
				/// Table GCGestCom.BureauDouaneCommentaire
				/// </summary>
				public static readonly string BureauDouaneCommentaire = "BureauDouaneCommentaire";

				/// <summary>
				/// Table GCGestCom.FournisseurFoireSalon
				/// </summary>
				public static readonly string FournisseurFoireSalon = "FournisseurFoireSalon";

				/// <summary>
				/// Table GCGestCom.FournisseurZoneLibreTexte
				/// </summary>
				public static readonly string FournisseurZoneLibreTexte = "FournisseurZoneLibreTexte";

				/// <summary>
				/// Table GCGestCom.FournisseurZoneLibreNumerique
				/// </summary>
				public static readonly string FournisseurZoneLibreNumerique = "FournisseurZoneLibreNumerique";

				/// <summary>
				/// Table GCGestCom.FournisseurZoneLibreDate
				/// </summary>
				public static readonly string FournisseurZoneLibreDate = "FournisseurZoneLibreDate";

				/// <summary>
				/// Table GCGestCom.FournisseurTaxe
				/// </summary>
				public static readonly string FournisseurTaxe = "FournisseurTaxe";

				/// <summary>
				/// Table GCGestCom.FormeDocumentFournisseur
				/// </summary>
				public static readonly string FormeDocumentFournisseur = "FormeDocumentFournisseur";

				/// <summary>
				/// Table GCGestCom.Fournisseur
				/// </summary>
				public static readonly string Fournisseur = "Fournisseur";

				/// <summary>
				/// Table GCGestCom.FournisseurCommentaire
				/// </summary>
				public static readonly string FournisseurCommentaire = "FournisseurCommentaire";

				/// <summary>
				/// Table GCGestCom.FournisseurFacturerA
				/// </summary>
				public static readonly string FournisseurFacturerA = "FournisseurFacturerA";
				
				/// <summary>
				/// Table GCGestCom.EXPParamGenUniteTransport
				/// </summary>
				public static readonly string EXPParamGenUniteTransport = "EXPParamGenUniteTransport";
				
				/// <summary>
                /// Table GCGestCom.TPVJourneeCaisse
				/// Gestion du caisse TPV
				/// Table commune  --> GcGestCom
				/// </summary>
                public static readonly string TPVJourneeCaisse = "TPVJourneeCaisse";
				
				/// <summary>
				/// Table GCGestCom.TPVMvtEspece
				/// Gestion des encaissement TPV
				/// </summary>
                public static readonly string TPVMvtEspece = "TPVMvtEspece";
			}

			/// <summary>
			/// Tables du GCGamma
			/// </summary>
			public class GCGamma
			{
				/// <summary>
				/// Constructeur vide
				/// </summary>
				public GCGamma()
				{
				}
			}

			/// <summary>
			/// Tables du GC communes à plusieurs bases GCGestCom, GCComptaMat et GCGamma
			/// </summary>
			public class Commun
			{
				/// <summary>
				/// Retourne le chemin complet de la table   NomTableCommun 
				/// </summary>
				public static string CheminBDD(string NomTableCommun)
				{
					// Qualifies a table with the Commun schema, e.g. "Societe" gives
					// "Commun.Societe". There is no validation, and a null or empty name leaves
					// only "Commun.".
					return CommonCst1270.SchemaBDDGC.Commun + "." + NomTableCommun;
				}
				/// <summary>
				/// Constructeur vide
				/// </summary>
				public Commun()
				{
				}

				/// <summary>
				/// Table Commun.TypeTelephone
				/// </summary>
				public static readonly string TypeTelephone = "TypeTelephone";

				/// <summary>
				/// Table Commun.Societe
				/// </summary>
				public static readonly string Societe = "Societe";

				/// <summary>
				/// Table Commun.Telephone
				/// </summary>
				public static readonly string Telephone = "Telephone";
			}

			/// <summary>
			/// Tables du schéma Cuverie
			/// </summary>
			public class Cuverie
			{
				/// <summary>
				/// Retourne le chemin complet de la table   NomTableCuverie 
				/// </summary>
				public static string CheminBDD(string NomTableCuverie)
				{
					// Qualifies a table with the Cuverie schema, e.g. "Cuve" gives "Cuverie.Cuve".
					// GCComptaMat also has a Cuve table, so the helper chosen is what decides
					// which schema is hit.
					return CommonCst1270.SchemaBDDGC.Cuverie + "." + NomTableCuverie;
				}

				/// <summary>
				/// Constructeur vide
				/// </summary>
				public Cuverie()
				{
				}

				/// <summary>
				/// Table Cuverie.Arc
				/// </summary>
				public static readonly string Arc = "Arc";

				/// <summary>
				/// Table Cuverie.Analyse
				/// </summary>
				public static readonly string Analyse = "Analyse";

				/// <summary>
				/// Table Cuverie.Apport
				/// </summary>
				public static readonly string Apport = "Apport";

				/// <summary>
				/// Table Cuverie.Aspect
				/// </summary>
				public static readonly string Aspect = "Aspect";

				/// <summary>
				/// Table Cuverie.Assemblage
				/// </summary>
				public static readonly string Assemblage = "Assemblage";

				/// <summary>
				/// Table Cuverie.Barrique
				/// </summary>
				public static readonly string Barrique = "Barrique";

				/// <summary>
				/// Table Cuverie.Batiment
				/// </summary>
				public static readonly string Batiment = "Batiment";

				/// <summary>
				/// Table Cuverie.CahierCharges
				/// </summary>
				public static readonly string CahierCharges = "CahierCharges";

				/// <summary>
				/// Table Cuverie.Calque
				/// </summary>
				public static readonly string Calque = "Calque";

				/// <summary>
				/// Table Cuverie.CategorieMateriel
				/// </summary>
				public static readonly string CategorieMateriel = "CategorieMateriel";

				/// <summary>
				/// Table Cuverie.Cepage
				/// </summary>
				public static readonly string Cepage = "Cepage";

				/// <summary>
				/// Table Cuverie.Contenant
				/// </summary>
				public static readonly string Contenant = "Contenant";

				/// <summary>
				/// Table Cuverie.Contenu
				/// </summary>
				public static readonly string Contenu = "Contenu";

				/// <summary>
				/// Table Cuverie.ContenuDescription
				/// </summary>
				public static readonly string ContenuDescription = "ContenuDescription";

				/// <summary>
				/// Table Cuverie.ContenuDescriptionTypeContenant
				/// </summary>
				public static readonly string ContenuDescriptionTypeContenant = "ContenuDescriptionTypeContenant";

				/// <summary>
				/// Table Cuverie.CouleurProduit
				/// </summary>
				public static readonly string CouleurProduit = "CouleurProduit";

				/// <summary>
				/// Table Cuverie.CourbeAnalytique
				/// </summary>
				public static readonly string CourbeAnalytique = "CourbeAnalytique";

				/// <summary>
				/// Table Cuverie.CritereMesure
				/// </summary>
				public static readonly string CritereMesure = "CritereMesure";

				/// <summary>
				/// Table Cuverie.CritMesureProfilMesures
				/// </summary>
				public static readonly string CritMesureProfilMesures = "CritMesureProfilMesures";

				/// <summary>
				/// Table Cuverie.Cuve
				/// </summary>
				public static readonly string Cuve = "Cuve";

				/// <summary>
				/// Table Cuverie.Degorgement
				/// </summary>
				public static readonly string Degorgement = "Degorgement";

				/// <summary>
				/// Table Cuverie.Degustation
				/// </summary>
				public static readonly string Degustation = "Degustation";

				/// <summary>
				/// Table Cuverie.DestinationSortie
				/// </summary>
				public static readonly string DestinationSortie = "DestinationSortie";

				/// <summary>
				/// Table Cuverie.Ecart
				/// </summary>
				public static readonly string Ecart = "Ecart";

				/// <summary>
				/// Table Cuverie.EntreeStock
				/// </summary>
				public static readonly string EntreeStock = "EntreeStock";

				/// <summary>
				/// Table Cuverie.EtatVigne
				/// </summary>
				public static readonly string EtatVigne = "EtatVigne";

				/// <summary>
				/// Table Cuverie.Encepagement
				/// </summary>
				public static readonly string Encepagement = "Encepagement";

				/// <summary>
				/// Table Cuverie.Entretien
				/// </summary>
				public static readonly string Entretien = "Entretien";

				/// <summary>
				/// Table Cuverie.EntretienBatiment
				/// </summary>
				public static readonly string EntretienBatiment = "EntretienBatiment";

				/// <summary>
				/// Table Cuverie.EntretienCollaborateur
				/// </summary>
				public static readonly string EntretienCollaborateur = "EntretienCollaborateur";

				/// <summary>
				/// Table Cuverie.EntretienContenu
				/// </summary>
				public static readonly string EntretienContenu = "EntretienContenu";

				/// <summary>
				/// Table Cuverie.EntretienDetail
				/// </summary>
				public static readonly string EntretienDetail = "EntretienDetail";

				/// <summary>
				/// Table Cuverie.EntretienDetailCollaborateur
				/// </summary>
				public static readonly string EntretienDetailCollaborateur = "EntretienDetailCollaborateur";

				/// <summary>
				/// Table Cuverie.EntretienMateriel
				/// </summary>
				public static readonly string EntretienMateriel = "EntretienMateriel";

				/// <summary>
				/// Table Cuverie.Fermentation
				/// </summary>
				public static readonly string Fermentation = "Fermentation";

				/// <summary>
				/// Table Cuverie.Figure
				/// </summary>
				public static readonly string Figure = "Figure";

				/// <summary>
				/// Table Cuverie.FonteSucre
				/// </summary>
				public static readonly string FonteSucre = "FonteSucre";

				/// <summary>
				/// Table Cuverie.GroupeContenants
				/// </summary>
				public static readonly string GroupeContenants = "GroupeContenants";

				/// <summary>
				/// Table Cuverie.GroupeContenantsMvt
				/// </summary>
				public static readonly string GroupeContenantsMvt = "GroupeContenantsMvt";

				/// <summary>
				/// Table Cuverie.GroupeMesures
				/// </summary>
				public static readonly string GroupeMesures = "GroupeMesures";

				/// <summary>
				/// Table Cuverie.GroupeMesuresContenu
				/// </summary>
				public static readonly string GroupeMesuresContenu = "GroupeMesuresContenu";

                /// <summary>
                /// Table Cuverie.IntervColla
                /// </summary>
                public static readonly string IntervColla = "IntervColla";

				/// <summary>
				/// Table Cuverie.IntervDepot
				/// </summary>
				public static readonly string IntervDepot = "IntervDepot";

				/// <summary>
				/// Table Cuverie.Intervention
				/// </summary>
				public static readonly string Intervention = "Intervention";

				/// <summary>
				/// Table Cuverie.InventaireDepart
				/// </summary>
				public static readonly string InventaireDepart = "InventaireDepart";

				/// <summary>
				/// Table Cuverie.IntervPrest
				/// </summary>
				public static readonly string IntervPrest = "IntervPrest";

				/// <summary>
				/// Table Cuverie.JustificationOperation
				/// </summary>
				public static readonly string JustificationOperation = "JustificationOperation";

				/// <summary>
				/// Table Cuverie.Legende
				/// </summary>
				public static readonly string Legende = "Legende";

				/// <summary>
				/// Table Cuverie.LegendeRef
				/// </summary>
				public static readonly string LegendeRef = "LegendeRef";

				/// <summary>
				/// Table Cuverie.LotBouteilles
				/// </summary>
				public static readonly string LotBouteilles = "LotBouteilles";

				/// <summary>
				/// Table Cuverie.LotVendange
				/// </summary>
				public static readonly string LotVendange = "LotVendange";

				/// <summary>
				/// Table Cuverie.Materiel
				/// </summary>
				public static readonly string Materiel = "Materiel";

				/// <summary>
				/// Table Cuverie.Mesure
				/// </summary>
				public static readonly string Mesure = "Mesure";

				/// <summary>
				/// Table Cuverie.MiseBt
				/// </summary>
				public static readonly string MiseBt = "MiseBt";

				/// <summary>
				/// Table Cuverie.ModeleBarrique
				/// </summary>
				public static readonly string ModeleBarrique = "ModeleBarrique";

				/// <summary>
				/// Table Cuverie.ModeleIntervColla
				/// </summary>
				public static readonly string ModeleIntervColla = "ModeleIntervColla";

				/// <summary>
				/// Table Cuverie.ModeleIntervCouleur
				/// </summary>
				public static readonly string ModeleIntervCouleur = "ModeleIntervCouleur";

				/// <summary>
				/// Table Cuverie.ModeleIntervention
				/// </summary>
				public static readonly string ModeleIntervention = "ModeleIntervention";

				/// <summary>
				/// Table Cuverie.ModeleIntervPrest
				/// </summary>
				public static readonly string ModeleIntervPrest = "ModeleIntervPrest";

				/// <summary>
				/// Table Cuverie.ModeleOperation
				/// </summary>
				public static readonly string ModeleOperation = "ModeleOperation";

				/// <summary>
				/// Table Cuverie.ModeleCuve
				/// </summary>
				public static readonly string ModeleCuve = "ModeleCuve";

				/// <summary>
				/// Table Cuverie.Mvt
				/// </summary>
				public static readonly string Mvt = "Mvt";

				/// <summary>
				/// Table Cuverie.MvtAnalyse
				/// </summary>
				public static readonly string MvtAnalyse = "MvtAnalyse";

				/// <summary>
				/// Table Cuverie.MvtDetail
				/// </summary>
				public static readonly string MvtDetail = "MvtDetail";

				/// <summary>
				/// Table Cuverie.MvtDetailContenu
				/// </summary>
				public static readonly string MvtDetailContenu = "MvtDetailContenu";

				/// <summary>
				/// Table Cuverie.MvtDetailRemplissage
				/// </summary>
				public static readonly string MvtDetailRemplissage = "MvtDetailRemplissage";

				/// <summary>
				/// Table Cuverie.MvtLotPdtAdditionnel
				/// </summary>
				public static readonly string MvtLotPdtAdditionnel = "MvtLotPdtAdditionnel";

				/// <summary>
				/// Table Cuverie.OpeDetail
				/// </summary>
				public static readonly string OpeDetail = "OpeDetail";

				/// <summary>
				/// Table Cuverie.OpeDetailColla
				/// </summary>
				public static readonly string OpeDetailColla = "OpeDetailColla";

				/// <summary>
				/// Table Cuverie.OpeDetailContenu
				/// </summary>
				public static readonly string OpeDetailContenu = "OpeDetailContenu";

				/// <summary>
				/// Table Cuverie.Operation
				/// </summary>
				public static readonly string Operation = "Operation";

				/// <summary>
				/// Table Cuverie.OperationContenu
				/// </summary>
				public static readonly string OperationContenu = "OperationContenu";

				/// <summary>
				/// Table Cuverie.OperationColla
				/// </summary>
                public static readonly string OperationColla = "OperationColla";

				/// <summary>
				/// Table Cuverie.OrigineBois
				/// </summary>
				public static readonly string OrigineBois = "OrigineBois";

				/// <summary>
				/// Table Cuverie.ParamEntretien
				/// </summary>
				public static readonly string ParamEntretien = "ParamEntretien";

				/// <summary>
				/// Table Cuverie.Parcelle
				/// </summary>
				public static readonly string Parcelle = "Parcelle";

				/// <summary>
				/// Table Cuverie.PdtAdditionnel
				/// </summary>
				public static readonly string PdtAdditionnel = "PdtAdditionnel";

				/// <summary>
				/// Table Cuverie.PdtEntretien
				/// </summary>
				public static readonly string PdtEntretien = "PdtEntretien";

				/// <summary>
				/// Table Cuverie.PdtOeno
				/// </summary>
				public static readonly string PdtOeno = "PdtOeno";

				/// <summary>
				/// Table Cuverie.PdtCahierCharges
				/// </summary>
				public static readonly string PdtCahierCharges = "PdtCahierCharges";

				/// <summary>
				/// Table Cuverie.Perte
				/// </summary>
				public static readonly string Perte = "Perte";

				/// <summary>
				/// Table Cuverie.PileBarriques
				/// </summary>
				public static readonly string PileBarriques = "PileBarriques";

				/// <summary>
				/// Table Cuverie.PlanCave
				/// </summary>
				public static readonly string PlanCave = "PlanCave";

				/// <summary>
				/// Table Cuverie.Produit
				/// </summary>
				public static readonly string Produit = "Produit";

				/// <summary>
				/// Table Cuverie.ProfilCourbes
				/// </summary>
				public static readonly string ProfilCourbes = "ProfilCourbes";

				/// <summary>
				/// Table Cuverie.ProfilMesures
				/// </summary>
				public static readonly string ProfilMesures = "ProfilMesures";

				/// <summary>
				/// Table Cuverie.QualiteVendange
				/// </summary>
				public static readonly string QualiteVendange = "QualiteVendange";

				/// <summary>
				/// Table Cuverie.Remplissage
				/// </summary>
				public static readonly string Remplissage = "Remplissage";

				/// <summary>
				/// Table Cuverie.Sortie
				/// </summary>
				public static readonly string Sortie = "Sortie";

				/// <summary>
				/// Table Cuverie.Stade
				/// </summary>
				public static readonly string Stade = "Stade";

				/// <summary>
				/// Table Cuverie.StadeContenuMvt
				/// </summary>
				public static readonly string StadeContenuMvt = "StadeContenuMvt";

				/// <summary>
				/// Table Cuverie.Transfert
				/// </summary>
				public static readonly string Transfert = "Transfert";

				/// <summary>
				/// Table Cuverie.TypeBois
				/// </summary>
				public static readonly string TypeBois = "TypeBois";

				/// <summary>
				/// Table Cuverie.TypeChauffe
				/// </summary>
				public static readonly string TypeChauffe = "TypeChauffe";

				/// <summary>
				/// Table Cuverie.TypeCuve
				/// </summary>
				public static readonly string TypeCuve = "TypeCuve";

				/// <summary>
				/// Table Cuverie.TypeEcart
				/// </summary>
				public static readonly string TypeEcart = "TypeEcart";

				/// <summary>
				/// Table Cuverie.TypeEntretien
				/// </summary>
				public static readonly string TypeEntretien = "TypeEntretien";

				/// <summary>
				/// Table Cuverie.TypeFigure
				/// </summary>
				public static readonly string TypeFigure = "TypeFigure";

				/// <summary>
				/// Table Cuverie.TypeFroid
				/// </summary>
				public static readonly string TypeFroid = "TypeFroid";

				/// <summary>
				/// Table Cuverie.TypeGrain
				/// </summary>
				public static readonly string TypeGrain = "TypeGrain";

				/// <summary>
				/// Table Cuverie.TypeJus
				/// </summary>
				public static readonly string TypeJus = "TypeJus";

				/// <summary>
				/// Table Cuverie.TypeLegende
				/// </summary>
				public static readonly string TypeLegende = "TypeLegende";

				/// <summary>
				/// Table Cuverie.TypeOperation
				/// </summary>
				public static readonly string TypeOperation = "TypeOperation";

				/// <summary>
				/// Table Cuverie.TypePdtAdditionnel
				/// </summary>
				public static readonly string TypePdtAdditionnel = "TypePdtAdditionnel";

				/// <summary>
				/// Table Cuverie.TypePdtOeno
				/// </summary>
				public static readonly string TypePdtOeno = "TypePdtOeno";

				/// <summary>
				/// Table Cuverie.TypePdtEntretien
				/// </summary>
				public static readonly string TypePdtEntretien = "TypePdtEntretien";

				/// <summary>
				/// Table Cuverie.TypeRaisin
				/// </summary>
				public static readonly string TypeRaisin = "TypeRaisin";

				/// <summary>
				/// Table Cuverie.TypeRemplissage
				/// </summary>
				public static readonly string TypeRemplissage = "TypeRemplissage";

				/// <summary>
				/// Table Cuverie.TypeVendange
				/// </summary>
				public static readonly string TypeVendange = "TypeVendange";

				/// <summary>
				/// Table Cuverie.Unite
				/// </summary>
				public static readonly string Unite = "Unite";

				/// <summary>
				/// Table Cuverie.UniteMesure
				/// </summary>
				public static readonly string UniteMesure = "UniteMesure";

				/// <summary>
				/// Table Cuverie.UniteUtilPdtOeno
				/// </summary>
				public static readonly string UniteUtilPdtOeno = "UniteUtilPdtOeno";

				/// <summary>
				/// Table Cuverie.ValeurLegende
				/// </summary>
				public static readonly string ValeurLegende = "ValeurLegende";

				/// <summary>
				/// Table Cuverie.ValeurZoneLibre
				/// </summary>
				public static readonly string ValeurZoneLibre = "ValeurZoneLibre";

                /// <summary>
                /// Table Cuverie.EntretienColla
                /// </summary>
                public static readonly string EntretienColla = "EntretienColla";

                /// <summary>
                /// Table Cuverie.DegustationDegustateur
                /// </summary>
                public static readonly string DegustationDegustateur = "DegustationDegustateur";
			}
		}

		#endregion

		#region Options timeout pour les select de base SQL Server

		/// <summary>
		/// Configuration des timeout de la moulinette
		/// </summary>
		public static class CommandTimeOut
		{
			/// <summary>Retourne le timeOut en fonction de la valeur eentrée par TimeOutEnum</summary>
			public static int DonnerTimeOut(int SqlCommandTimeOut, TimeOutEnum timeOutDemande)
			{
                // Starts at 0 so that an enum value with no case below adds no minimum, and the
                // configured timeout is returned unchanged.
                int TimeOut = 0;
                // Each TimeOutEnum value maps to a floor in seconds. A new enum member needs its
                // own case here, or it silently falls back to 0.
                switch (timeOutDemande)
                {
                    case TimeOutEnum.TO_10Minutes:
                        // 600 seconds is the 10 minute floor named by TO_10Minutes.
                        TimeOut = 600;
                        break;
                }
                // Returns the larger of the configured timeout and the requested floor, so a
                // request can only lengthen the timeout, never shorten it. For example, 30
                // configured with TO_10Minutes gives 600, and 900 configured gives 900.
                if (SqlCommandTimeOut >= TimeOut)
                {
                    // A configured value equal to or above the floor wins, so an operator setting
                    // of 1200 is kept.
                    return SqlCommandTimeOut;
                }
                else
                {
                    // The floor replaces a smaller configured value. A negative configured value
                    // with an unmapped enum returns 0, which SqlCommand.CommandTimeout treats as
                    // no time limit.
                    return TimeOut;
                }
			}

			/// <summary>
			/// Enumeration contenant la liste des TimeOut disponible a l'utilisation
			/// Ne pas utilisé d'enumeration de segment, pour developpement efficace.
			/// </summary>
			public enum TimeOutEnum
			{
                /// <summary>10 minutes, cas d'un calcul lourd</summary>
                TO_10Minutes
			}
		}

		#endregion

		#region Type filtre donnees ref Gamma

		/// <summary>
		/// Liste des type de filtre possible
		/// Supprimé de Lanlavik.GC.Desktop.Gcs.Common_1301.Enum.EnumFiltreResultatDonneesRef
		/// Supprimé de Lanlavik.GC.Desktop.GCs.Moulinette.ConstantesGCs
		/// </summary>
		public static class TypeFiltreDonneesRefGamma
		{
            /// <summary>
            /// Type de destination
            /// </summary>
            public static readonly string TypeDestination = "TAB_M05";

            /// <summary>
            /// Mode de transport
            /// </summary>
			public static readonly string ModeTransport = "TAB_M10";

            /// <summary>
            /// Unite de transport
            /// </summary>
            public static readonly string UniteTransport = "TAB_M13";

            /// <summary>
            /// Organisateur Transport
            /// </summary>
			public static readonly string OrganisateurTransport = "TAB_M11";

            /// <summary>
            /// Organisateur transport DSA
            /// </summary>
            public static readonly string OrganisateurTransportDsa = "TAB_M11dsa";

            /// <summary>
            /// Type de garant
            /// </summary>
			public static readonly string TypeGarant = "TAB_M04";
		}

		#endregion

		#region Quantite codes mvtStock

		/// <summary>
		/// Libélles en codes de la table GcGestCom.MvtStock
		/// </summary>
		public static class QuantiteCode
		{
			/// <summary>Quantite Q1 dans les MvtStock_QuantiteCode</summary>
			public static readonly string Q1 = "Q1";

			/// <summary>Quantite Q2 dans les MvtStock_QuantiteCode</summary>
			public static readonly string Q2 = "Q2";
		}

		#endregion

		#region Type edition TPV

		/// <summary>
		/// Type d'edition TPV
		/// </summary>
		public static class TPVTypeEdition
		{
			/// <summary>Edition Z caisse</summary>
			public static readonly string Edition_ZCaisse = "ZCAISSE";

			/// <summary>Edition Liste encaissement</summary>
			public static readonly string Edition_LstEncaissement = "LSTENCAISS";

			/// <summary>Edition Liste Ticket</summary>
			public static readonly string Edition_LstTicket = "LSTTICKET";
		}

		#endregion

		#region Constante de notion de cuvée, pour prouit et tiers

		/// <summary>
		/// Notion liees a la gestion de la cuvée en GC
		/// </summary>
		public static class NotionCuvee
		{
			/// <summary>
			/// u't.Cuvee
			/// </summary>
			public static readonly string Cuvee = "CUVEE";

			/// <summary>
			/// u't.NomReserve
			/// </summary>
			public static readonly string Reserve = "RESER";

			/// <summary>
			/// u't.Marque
			/// </summary>
			public static readonly string Marque = "MARQU";

			/// <summary>
			/// u't.Chateau
			/// </summary>
			public static readonly string Chateau = "CHATE";
		}

		#endregion

		#region Nom des zones dans auditeur

		/// <summary>
		/// Nom des zones que l'on peut trouver dans la zone libre des auditeurs
		/// </summary>
		public static class Auditeur
		{
			/// <summary>
			/// Compte le nombre de video
			/// </summary>
			public static readonly string Video = "ClicVideoNb";
		}

		#endregion

		#region Transmission de fichier factures

		/// <summary>
		/// Constante de type de regroupement
		/// </summary>
		public static class TypeRegroupementTransfertDocuments
		{
			/// <summary>
			/// Pour le EnumRegroupementTransfertDocument.Aucun
			/// </summary>
			public static readonly string Aucun = "N";

			/// <summary>
			/// Pour le EnumRegroupementTransfertDocument.CumulArticle
			/// </summary>
			public static readonly string CumulArticle = "A";

			/// <summary>
			/// Pour le EnumRegroupementTransfertDocument.CumulDocument
			/// </summary>
			public static readonly string CumulDocument = "D";

			/// <summary>
			/// Pour le EnumRegroupementTransfertDocument.DetailLigne
			/// </summary>
			public static readonly string DetailLigne = "L";
		}

		#endregion

		#region Expression régulière

		/// <summary>
		/// Constante d'expression régulière
		/// </summary>
		public static class ExpressionsRegulieres
		{
            /// <summary>
            /// Expression régulière permettant de vérifier le numéro d'accise
            /// </summary>
            public static readonly string RegexVerificationNumeroAccise = "^[A-Z]{2}[a-zA-Z0-9]{11}$";
		}

		#endregion

		#region Type Delai Réglement

		/// <summary>
		/// Constante de type de delai de règlement
		/// </summary>
		public static class TypeDelaiReglt
		{
			/// <summary>
			/// Pour le prélèvement dans le module TPV
			/// </summary>
			public static readonly string Prelevement = "P";
		}

		#endregion

		#region Notification externe

		/// <summary>
		/// Constante des notifications externes utilisées
		/// </summary>
		public static class NotificationExterne
		{
			/// <summary>
			/// Notification externe envoyée lors d'une ouverture d'exercice
			/// </summary>
			public static readonly string OuvertureExercice = "EXOUV";
		}

		#endregion

		#region Type Edition

		/// <summary>
		/// Constante pour le paramettre Edition CommonTransfererFichierFactelObj
		/// </summary>
		public static class TypeEdition
		{
			/// <summary>Constante pour Edition="DEFIN"</summary>
			public static readonly string Definitive = "DEFIN";
		}

		#endregion

		#region Import inventaire

		#region Type des inventaires

		/// <summary>
		/// Type des inventaires : FinCampagne = FC / Inventaire CRD = CRD
		/// </summary>
		public static class TypeInventaire
		{
			/// <summary>
			/// Inventaire Fin Campagne
			/// </summary>
			public static readonly string FinCampagne = "FC";

			/// <summary>
			/// Inventaire CRD
			/// </summary>
			public static readonly string CRD = "CRD";
		}

		#endregion

		#region Dossiers d'importation de fichier

		/// <summary>
		/// Les constantes pour les noms des dossiers possible dans le choix d'un import
		/// Ne pas changer les noms, il sont aussi présent dans les codes stored, et dans des spécifications
		/// </summary>
		public static class DossierImport
		{
			/// <summary>
			/// Dossier racine de tous les dossiers, c'est le dossier MAJ dans le GC
			/// </summary>
			public static readonly string NomDossierRacineImports = "MAJ";

			/// <summary>
			/// Dossier d'importation des tiers
			/// </summary>
			public static readonly string NomDossierParam = "IMPORTPARAM";

			/// <summary>
			/// Dossier d'importation des inventaires
			/// </summary>
			public static readonly string NomDossierInvent = "IMPORTINVENT";

			/// <summary>
			/// Dossier d'importation des recolte
			/// </summary>
			public static readonly string NomDossierApports = "VEND";

			/// <summary>
			/// Dossier d'importation des analyses
			/// </summary>
			public static readonly string NomDossierAnalyses = "ANALYSIS";
		}

		/// <summary>Les constantes pour les noms de rapport possible pour l'import</summary>
		public static class NomRapportImport
		{
			/// <summary>
			/// Les noms de rapport pour les imports de tiers
			/// </summary>
			public static readonly string NomRapportImportParam = "PARAM";

			/// <summary>
			/// Les noms de rapport pour les imports de recolte
			/// </summary>
			public static readonly string NomRapportImportInventCV = "INVENTCV";

			/// <summary>
			/// Les noms de rapport pour les imports d'articles
			/// </summary>
			public static readonly string NomRapportImportInventArticles = "INVENTART";

			/// <summary>
			/// Les noms de rapport pour les imports de GestCom
			/// </summary>
			public static readonly string NomRapportImportGestCom = "GESTCOM";
		}

		#endregion

		#region Noms fichiers d'inventaires

		/// <summary>
		/// Constante des noms de fichier d'inventaires
		/// </summary>
		public static class ImportInventaires
		{
			/// <summary>
			/// Le nom du fichier pour un inventaire de depart
			/// </summary>
			public static readonly string NomFichierInventaireDepart = "INVENTAIRECV.CSV";

			/// <summary>
			/// Le nom du fichier d'une liste d'article par emplacement
			/// </summary>
			public static readonly string NomFichierInventaireArticles = "INVENTAIRE.CSV";

			/// <summary>
			/// Le nom du fichier d'une liste d'article par emplacement pour les Vins alcool
			/// </summary>
			public static readonly string NomFichierInventaireArticlesVA = "INVENTAIREVA.CSV";
		}

		#endregion

		#region Import option CSV

		/// <summary>
		/// Constante pour la creation des fichiers de resultat d'import
		/// Certains paramettres ne sont pas configurable
		/// </summary>
		public static class ImportOptionCSV
		{
            /// <summary>
            /// Separateur par défaut dans les fichiers d'import CSV
            /// </summary>
            public static readonly char SeparateurChampsCSV = ';';
		}

		#endregion

		#endregion
		
		#region Nom des scehem et de tables du CFGIP

		/// <summary>
		/// Noms des constantes pour les tables dans la BDD CFGIP
		/// </summary>
		public static class TablesCFGIP
		{
			/// <summary>
			/// Noms des constantes pour les tables dans le schéma CFGIP
			/// </summary>
			public static class CFGIP
			{
				/// <summary>
				/// Retourne le chemin complet de la table   NomTableCFGIP 
				/// </summary>
				public static string CheminBDD(string NomTableCFGIP)
				{
					// Qualifies a table with the CFGIP schema, e.g. "Client" gives "CFGIP.Client".
					// GCGestCom has a Client table too, so the schema comes only from which
					// CheminBDD is called.
					return SchemaBDDCFGIP.CFGIP + "." + NomTableCFGIP;
				}

				/// <summary>Code de table  CFGIP.FonctionInterlocuteur</summary>
				public static readonly string FonctionInterlocuteur = "FonctionInterlocuteur";

				/// <summary>Code de table CFGIP.ContactTiers</summary>
				public static readonly string ContactTiers = "ContactTiers";

				/// <summary>Code de table CFGIP.ContactCommentaire</summary>
				public static readonly string CommentaireContact = "ContactCommentaire";

				/// <summary>Code de table  CFGIP.Client</summary>
				public static readonly string Client = "Client";

				/// <summary>Code de table  CFGIP.Fournisseur</summary>
				public static readonly string Fournisseur = "Fournisseur";

				/// <summary>Code de table  CFGIP.Collaborateur</summary>
				public static readonly string Collaborateur = "Collaborateur";
			}
		}

		#endregion

		#region Constantes 2013
		/// <summary>
		/// Constantes sur les protections
		/// </summary>
		public static class Protection2013
		{
			/// <summary>
			/// Les activites
			/// </summary>
			public static class Activites
			{
				/// <summary>
				/// Entreprise du secteur alimentaire
				/// </summary>
				public static readonly string ETA = "ETA";
				/// <summary>
				/// Activité généraliste
				/// </summary>
				public static readonly string Generaliste = "GENE";
				
				/// <summary>
				/// Activité viticole
				/// </summary>
				public static readonly string Viticulture = "VITI";
			}
			/// <summary>
			/// Les modules partie protections
			/// </summary>
			public static class ModulesNonLibres
			{
				/// <summary>
				/// Module Achat d'articles
				/// </summary>
				public static readonly string Achat = "ACHATS";
				
				/// <summary>
				/// Module Administratif viticole
				/// </summary>
				public static readonly string AdministratifViticole = "ADMVI";
				
				/// <summary>
				/// Module Apporteurs
				/// </summary>
				public static readonly string Apporteurs = "APPORTEURS";

				/// <summary>
				/// Module Vente générique
				/// </summary>
				public static readonly string General = "GENERAL";
				
				/// <summary>
				/// Module Bon de livraison
				/// </summary>
				public static readonly string BonsDeLivraison = "BONLIVRAISON";
				
				/// <summary>
				/// Module SSCC, autorisation d'envoye a EDI
				/// </summary>
				public static readonly string CodeBarreEtEtiquettesSscc = "SSCC";
				
				/// <summary>
				/// Module de commandes et de réservation de primeur 
				/// </summary>
				public static readonly string CommandeReservationPrimeur = "COMMANDERESERVATION";
				
				/// <summary>
				/// Module Cuverie
				/// </summary>
				public static readonly string Cuverie = "GENERALCV";
				
				/// <summary>
				/// Module devis
				/// </summary>
				public static readonly string Devis = "DEVIS";
				
				/// <summary>
				/// Module vin effervescents
				/// </summary>
				public static readonly string Effervescents = "EFFERVESCENTS";
				
				/// <summary>
				/// Module Expédition
				/// </summary>
				public static readonly string Expeditions = "EXPEDITION";
				
				/// <summary>
				/// Module TPV facturation rapide
				/// </summary>
				public static readonly string FacturationRapide = "FACTRAPIDE";
				
				/// <summary>
				/// Module Relation Client
				/// </summary>
				public static readonly string GestionDeLaRelationClient = "GRC";
				
				/// <summary>
				/// Module consigne
				/// </summary>
				public static readonly string GestionDesConsignes = "CONSIGNES";
				
				/// <summary>
				/// Module Gestion de droits
				/// </summary>
				public static readonly string GestionDesDroits = "ADMDROIT";
				
				/// <summary>
				/// Module OP
				/// </summary>
				public static readonly string GestionDesOp = "OP";
				
				/// <summary>
				/// Module haccp gestion traite dans l'IsaCP
				/// </summary>
				public static readonly string HACCP = "HACCP";

				/// <summary>
				/// Module Isasite ETA version serveur dans le CFGIP V1.271
				/// </summary>
				public static readonly string Isasite = "ISASITE";
				
				/// <summary>
				/// Module ForceIsasite mode Serveur V1.27 Permet de savoir si le serveur gère les requete ascychrone
				/// </summary>
				public static readonly string IsasiteAutonome = "ISASITEAUTONOME";

                /// <summary>
                /// Module force Isasite mode mobile V1.197 Permet de savoir si le serveur gère les appli clientes
                /// </summary>
                public static readonly string IsasiteMobile = "ISASITEMOBILE";
				
				/// <summary>
				/// Module LiaisonISAFIL
				/// </summary>
				public static readonly string LiasonIsafil = "LIAISONISAFIL";
				
				/// <summary>
				/// Module multi compteurs
				/// </summary>
				public static readonly string MultiCompteurs = "MULTICOMPTEUR";
				
				/// <summary>
				/// Module multi sociétés
				/// </summary>
				public static readonly string MultiSocietes = "MULTISOCIETE";
				
				/// <summary>
				/// Module Ordre de fabrication
				/// </summary>
				public static readonly string OrdreDeFabrication = "ORDREFABRICATION";
				
				/// <summary>
				/// Module Piles de barriques
				/// </summary>
				public static readonly string PilesDeBarriques = "PILEBARRIQUE";
				
				/// <summary>
				/// Module ETA mobile
				/// </summary>
				public static readonly string PocketEta = "POCKETETA";
				
				/// <summary>
				/// Module à ne plus utiliser depuis V1.19 où on a multi serveur GC (poste de consultation)
				/// </summary>
				public static readonly string PosteDeConsultation = "POSTECONSULTATION";
				
				/// <summary>
				/// Module Représentants
				/// </summary>
				public static readonly string Representants = "REPRESENTANT";
				
				/// <summary>
				/// Module de sasie décentralisée
				/// </summary>
				public static readonly string SaisieDecentralisee = "SAISIEDECENTRALISEE";
				
				/// <summary>
				/// Module statistiques avancées
				/// </summary>
				public static readonly string StatistiquesAvancees = "STATISTIQUES";
				
				/// <summary>
				/// Module statistiques personnalisables
				/// </summary>
				public static readonly string StatistiquesPersonnalisables = "STATISTIQUESPERSO";
				
				/// <summary>
				/// Module Gestion des stocks
				/// </summary>
				public static readonly string Stocks = "STOCKS";
				
				/// <summary>
				/// Module TPV
				/// </summary>
				public static readonly string TerminalPointDeVente = "TPV";
				
				/// <summary>
				/// Module autonome pour le TPV
				/// </summary>
				public static readonly string TPVAutonome = "TPVAUTONOME";
				
				/// <summary>
				/// Module de travaux planing ETA
				/// </summary>
				public static readonly string TravauxPlanning = "TRAVPLANNING";
			}

			/// <summary>
			/// Les modules partie option
			/// </summary>
			public static class ModulesLibres
			{
				/// <summary>
				/// Module d'export de bilan commercial
				/// </summary>
				public static readonly string ExportBilanCommercial = "BILANCOMMERCIAL";
				
				/// <summary>
				/// Module liaison registre de cave champenois
				/// </summary>
				public static readonly string LiasonRegistreCaveChampenois = "LIASONREGCAVECHAMP";
			}

			/// <summary>
			/// Les constantes de volumétries des bases
			/// </summary>
			public static class Volumetries
			{
				/// <summary>
				/// On ne dépsse pas X utilisateurs
				/// </summary>
				public static readonly string Utilisateurs = "UTILISATEURS";

				/// <summary>
				/// Il n'y a pas plus d'une X quantité en bouteille sur l'année en cours pour GC+Cuverie ou GC+TPV
				/// </summary>
				public static readonly string Bouteilles = "BOUTEILLES";

				/// <summary>
				/// X sites distants maximum en multi sites
				/// </summary>
				public static readonly string SitesDistants = "SITESDISTANTS";
			}
		}
		#endregion

		#region Enumeration des activites
		/// <summary>
		/// Enumeration des activites
		/// </summary>
		public enum ActiviteEnum
		{
			/// <summary>
			/// Entreprise du secteur alimentaire
			/// </summary>
			ETA,

			/// <summary>
			/// Activité généraliste
			/// </summary>
			Generaliste,

			/// <summary>
			/// Activité viticole
			/// </summary>
			Viticulture
		}
		#endregion

		#region Enumeration des droits de saisie des collaborateurs
		/// <summary>
		/// Droit de saisie d'un collaborateur
		/// </summary>
		public enum DroitSaisieCollaborateurEnum
		{
			/// <summary>Consultation et saisie</summary>
			[EnumValueDescription("SAISI", "SAISI")]
			ConsultationEtSaisie,

			/// <summary>Consultation seulement</summary>
			[EnumValueDescription("CONSU", "CONSU")]
			ConsultationSeulement
		}
		#endregion


		/// <summary>
		/// Mois de l'année
		/// </summary>
		[EnumDescription("Common.Commun")]
		public enum MoisEnum
		{
			/// <summary>
			/// The third argument is the calendar month number as a string, "1" through "12". The
			/// enum's own integer values run from 0 to 11, so casting a MoisEnum to int is one less
			/// than the month.
			/// </summary>
			[EnumValueDescription("Janvier", ResourcesSource.Fichiers_AssemblyInfo, "1")]
			[EnumMember]
			Janvier,

			/// <summary>
			/// Month number "2". The resource key is the first argument, and the enum names must
			/// stay unchanged because EnumMember serializes by member name.
			/// </summary>
			[EnumValueDescription("Fevrier", ResourcesSource.Fichiers_AssemblyInfo, "2")]
			[EnumMember]
			Fevrier,

			/// <summary>
			/// Month number "3".
			/// </summary>
			[EnumValueDescription("Mars", ResourcesSource.Fichiers_AssemblyInfo, "3")]
			[EnumMember]
			Mars,

			/// <summary>
			/// Month number "4".
			/// </summary>
			[EnumValueDescription("Avril", ResourcesSource.Fichiers_AssemblyInfo, "4")]
			[EnumMember]
			Avril,

			/// <summary>
			/// Month number "5".
			/// </summary>
			[EnumValueDescription("Mai", ResourcesSource.Fichiers_AssemblyInfo, "5")]
			[EnumMember]
			Mai,

			/// <summary>
			/// Month number "6".
			/// </summary>
			[EnumValueDescription("Juin", ResourcesSource.Fichiers_AssemblyInfo, "6")]
			[EnumMember]
			Juin,

			/// <summary>
			/// Month number "7".
			/// </summary>
			[EnumValueDescription("Juillet", ResourcesSource.Fichiers_AssemblyInfo, "7")]
			[EnumMember]
			Juillet,

			/// <summary>
			/// The resource key is "Aout" without an accent, while the member name is Août.
			/// Serialized values carry the accented name, so lookups by text must not assume the
			/// two match.
			/// </summary>
			[EnumValueDescription("Aout", ResourcesSource.Fichiers_AssemblyInfo, "8")]
			[EnumMember]
			Août,

			/// <summary>
			/// Month number "9".
			/// </summary>
			[EnumValueDescription("Septembre", ResourcesSource.Fichiers_AssemblyInfo, "9")]
			[EnumMember]
			Septembre,

			/// <summary>
			/// Month number "10", given as a string, so comparing against the descriptions sorts
			/// "10" before "2" unless it is parsed first.
			/// </summary>
			[EnumValueDescription("Octobre", ResourcesSource.Fichiers_AssemblyInfo, "10")]
			[EnumMember]
			Octobre,

			/// <summary>
			/// Month number "11".
			/// </summary>
			[EnumValueDescription("Novembre", ResourcesSource.Fichiers_AssemblyInfo, "11")]
			[EnumMember]
			Novembre,

			/// <summary>
			/// Month number "12", the last value. Adding a member after it shifts nothing, but
			/// inserting one earlier would change the integer values of every later month.
			/// </summary>
			[EnumValueDescription("Decembre", ResourcesSource.Fichiers_AssemblyInfo, "12")]
			[EnumMember]
			Decembre            
		}
        #region Enumerations
        /// <summary>
        /// Enumerations de niveaux
        /// </summary>
        public enum NiveauEnum
        {
            /// <summary>
            /// Niveau Commercial ou tutor
            /// </summary>
            CommercialOuTutor,

            /// <summary>
            /// Niveau Tutor administratif
            /// </summary>
            TutorAdministratif,

            /// <summary>
            /// Niveau qui va avec le profil standard
            /// </summary>
            Niveau1,

            /// <summary>
            /// Niveau qui va avec le profil expert
            /// </summary>
            Niveau2,

            /// <summary>
            /// Niveau qui va avec le profil gestion
            /// </summary>
            Manager,

            /// <summary>
            /// Niveau qui va avec pour l'ecole
            /// </summary>
            Ecole,
            /// <summary>
            /// Niveau qui va avec pour demo
            /// </summary>
            Demo
        }
        #endregion

		#region Enumeration de type évenement de journal
		#region TypeEvenementJnalEnum

		/// <summary>
		/// Type d'événements enregistres dans les journaux
		/// Les type doivent être identique à ceux situé en base
		/// </summary>
		public enum TypeEvenementJnalEnum
		{
			/// <summary>
			/// Changement de période
			/// </summary>
			[EnumValueDescription("PeriodiciteCampagne", "CHCPG")]
			PeriodiciteCampagne,

			/// <summary>
			/// Déclôture des drms
			/// </summary>
			[EnumValueDescription("DeclotureDRM", "DCDRM")]
			DeclotureDRM,

			/// <summary>
			/// Stock de fin d'exercice
			/// </summary>
			[EnumValueDescription("StockEtatFiscal", "STFIS")]
			StockEtatFiscal,

			/// <summary>
			/// Conversion de droits
			/// </summary>
			[EnumValueDescription("Conversion", "CONV")]
			Conversion,

			/// <summary>
			/// Régularisation de crd forcé
			/// </summary>
			[EnumValueDescription("CRDForce", "CRDFO")]
			CRDForce,

			/// <summary>
			/// Changement de période
			/// </summary>
			[EnumValueDescription("PeriodicitePaiementTaxe", "CHTAX")]
			PeriodicitePaiementTaxe,

			/// <summary>
			/// Demat des drm
			/// </summary>
			[EnumValueDescription("DematDRM", "DEMAT")]
			DematDRM,

			/// <summary>
			/// Creation inventaire de FC
			/// </summary>
			[EnumValueDescription("InventaireFinCampagne", "INVFC")]
			InventaireFinCampagne        

		}
		#endregion
		#endregion

        #region Enumération de type d'utilisation du téléphone
        /// <summary>
        /// Type d'utilisation du téléphone
        /// </summary>
        public enum TypeUtilisationTelephoneEnum
        {
            /// <summary>Professionnel</summary>
            [EnumValueDescription("Professionnel", "F")]
            Professionnel,

            /// <summary>Personnel</summary>
            [EnumValueDescription("Personnel", "P")]
            Personnel,

            /// <summary>Portable</summary>
            [EnumValueDescription("Portable", "T")]
            Portable
        }
        #endregion

		#region Enumeration des logiciels
		#region LogicielGC
		/// <summary>
		/// Enumeration des logiciels 
		/// </summary>
		public enum LogicielGC
		{
			/// <summary>
			/// Logiciel inconu
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.Inconnu", "Inconnu")]
			Inconnu = 0,

			/// <summary>
			/// Le logiciel Isafact
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.Isafact", "Isafact")]
			Isafact = 1,

			/// <summary>
			/// Le logiciel IsaVigne
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.Isavigne", "Isavigne")]
			Isavigne = 2, 

			/// <summary>
			/// Le logiciel ElitVin
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.ElitVin", "Elitvin")]
			Elitvin = 3,

			/// <summary>
			/// Le logiciel Vinifera
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.Vinifera", "Vinifera")]
			Vinifera = 4,

			/// <summary>
			/// Le logiciel Isasite
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.Isasite", "Isasite")]
			Isasite = 5,  

			/// <summary>
			/// Le logiciel IsaETA
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.IsaETA", "IsaETA")]
			IsaETA = 6,  

			/// <summary>
			/// Le logiciel TPV
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.IsaTPV", "IsaTPV")]
			IsaTPV = 7,           
        
			/// <summary>
			/// Le logiciel Isacuve
			/// </summary>
			[EnumValueDescription("Common.NomCourtApplication.Isacuve", "Isacuve")]
			Isacuve = 8        
		
		}
		#endregion
		#endregion

        #region Enumérations pour la modalité d'import/Export EDI
        /// <summary>
        /// Origine du flux.
        /// </summary>
        public enum TypeEncodageFichier
        {
            /// <summary>
            /// Inconnu
            /// </summary>
            [EnumValueDescription("Inconnu", "")]
            Inconnu,

            /// <summary>
            /// Ansi //Normal Charest au début du fichier, sinon fichier imprimé comme UTF8
            ///Amélioration dans la V1.251P4, on prend en compte le charest donnée par le Fichier.
            /// </summary>
            [EnumValueDescription("Ansi", "ANSI")]
            Ansi,
        }

        #endregion

        #region enum Orientation
        /// <summary>
        /// Différentes orientation possible de l'affichage
        /// </summary>
        public enum OrientationEnum
        {
            /// <summary>
            /// Orientation Verticale
            /// </summary>
            Vertical,

            /// <summary>
            /// Orientation Horizontale
            /// </summary>
            Horizontal
        }
        #endregion

        #region Enumération pour la saisie des sociétés en fonction de l'activité
        /// <summary>
        /// Enum pour la saisie des sociététés en fonction de l'activité et de La protection MULTISOCIETE
        /// </summary>
        public enum TypeSaisieSociete
        {
            /// <summary>Saisie du nr_commune_prod dans Isavigne ou Pr_Societe </summary>
            SaisieCommuneProd,

            /// <summary>Saisie du Trio EntrFisc dans Isafact </summary>
            SaisieEntrFisc,

            /// <summary>Saisie du numéro SSCC dans Isafact</summary>
            SaisieSSCC
        }
        #endregion

        #region Enumération d'état de synchro

        /// <summary>
        /// Enumération d'état de synchro
        /// </summary>
        public enum EtatSynchro
        {
            /// <summary>A envoyer</summary>
            [EnumValueDescription("A envoyer", "A")]
            [EnumMember]
            AEnvoyer = 1,
            /// <summary>Envoyé</summary>
            [EnumValueDescription("Envoye", "E")]
            [EnumMember]
            Envoye = 0,
            /// <summary>Notifié</summary>
            [EnumValueDescription("Notifie", "N")]
            [EnumMember]
            Notifie = 2
        }

        #endregion

		#region EtatStock

		/// <summary>Applicatif cible</summary>
		public enum ApplicationCible
		{
			/// <summary>Inconnu</summary>
			[EnumMember]
            [EnumValueDescription("Inconnu", "Incon")]
            Inconnu,			
			/// <summary>IsaFact</summary>
			[EnumMember]
			[EnumValueDescription("IsaFact", "Isafa")]
			Isafact,			
			/// <summary>IsaVigne</summary>
			[EnumMember]
            [EnumValueDescription("IsaVigne", "Isavi")]
			Isavigne,
			/// <summary>ElitVin</summary>
			[EnumMember]
            [EnumValueDescription("Elitvin", "Elitv")]
			Elitvin,
			/// <summary>Vinifera</summary>
			[EnumMember]
            [EnumValueDescription("Vinifera", "Vinif")]
			Vinifera,
			/// <summary>ISASITE</summary>
			[EnumMember]
			[EnumValueDescription("Isasite", "Isasi")]
			Isasite,
			/// <summary>Isaeta</summary>
            [EnumMember]
            [EnumValueDescription("IsaETA", "IsaET")]
			IsaETA,
			/// <summary>IsaTPV</summary>
			[EnumMember]
			[EnumValueDescription("IsaTPV", "TPV")]
			IsaTPV,
			/// <summary>Tous</summary>
            [EnumMember]
            [EnumValueDescription("Tous", "Tous")]
            Tous            
			
		}

		#endregion

        #region Enum ouverture Fiche

        /// <summary>
        /// Enum contenant la liste des fenêtres/éléments à passer en argument à la ouvrir fiche électronique pour l'ouverture des fiches électronique
        /// </summary>
        public enum Fenetre
        {
            /// <summary>
            /// Lance "Gestion des stocks"
            /// </summary>
            [EnumValueDescription("StockProduit", "STKPR")]
            StockProduit,
            /// <summary>
            /// Lance "Recolte"
            /// </summary>
            [EnumValueDescription("Recolte", "RECOL")]
            Recolte,
            /// <summary>
            /// Lance "Mise en bouteille"
            /// </summary>
            [EnumValueDescription("MiseEnBouteille", "EMBOU")]
            MiseEnBouteille,
            /// <summary>
            /// Lance "Habillage"
            /// </summary>
            [EnumValueDescription("Habillage", "HABIL")]
            Habillage,
            /// <summary>
            /// Lance "Degustation"
            /// </summary>
            [EnumValueDescription("Degustation", "DEGUS")]
            Degustation,
            /// <summary>
            /// Lance "Achat de capsules"
            /// </summary>
            [EnumValueDescription("AchatCapsule", "CAPAC")]
            AchatCapsule,
            /// <summary>
            /// Lance "Achat d'autres articles"
            /// </summary>
            [EnumValueDescription("AchatAutreArticle", "ACHAA")]
            AchatAutreArticle,
            /// <summary>
            /// Lance "Inventaire"
            /// </summary>
            [EnumValueDescription("Inventaire", "INV")]
            Inventaire,
            /// <summary>
            /// Lance "Mouvements divers"
            /// </summary>
            [EnumValueDescription("MouvementDivers", "MVTDI")]
            MouvementDivers,
            /// <summary>
            /// Lance "Fabrication"
            /// </summary>
            [EnumValueDescription("Fabrication", "FABRI")]
            Fabrication,
            /// <summary>
            /// Lance "Perte"
            /// </summary>
            [EnumValueDescription("Perte", "PERTE")]
            Perte,
            /// <summary>
            /// Lance "Travaux à façon"
            /// </summary>
            [EnumValueDescription("TravailAFacon", "TRAAF")]
            TravailAFacon,
            /// <summary>
            /// Lance "Coupage"
            /// </summary>
            [EnumValueDescription("GcCoupage", "GC.GestionCom.Stock.SaisieCoupage")]
            GcCoupage,

            /// <summary>
            /// Lance "ParamSynchroERP"
            /// </summary>
            [EnumValueDescription("ParamSynchroERP", "GC.Cuverie.SynchroERP.EcranSynchro")]
            ParamSynchroERP,

            /// <summary>
            /// Lance "Param expedition"
            /// </summary>
            [EnumValueDescription("ParamExpedition", "PEXPD")]
            ParamExpedition,
            /// <summary>
            /// Lance "Palettisation"
            /// </summary>
            [EnumValueDescription("Palettisation", "PALET")]
            Palettisation,
            /// <summary>
            /// Lance "Optimisation frais port"
            /// </summary>
            [EnumValueDescription("OptimisationFraisPort", "OPTIF")]
            OptimisationFraisPort,
            /// <summary>
            /// Lance "Repartition frais port"
            /// </summary>
            [EnumValueDescription("RepartitionFraisPort", "REPAR")]
            RepartitionFraisPort,
            /// <summary>
            /// Lance "Repartition de remise quantitative sur tarif"
            /// </summary>
            [EnumValueDescription("RepartitionRemiseQuantitative", "REPARRQ")]
            RepartitionRemiseQuantitative,
            /// <summary>
            /// Lance "GestionCom.Expeditions.SelectionExpedition"
            /// </summary>
            [EnumValueDescription("GcExpedition_Selection", "GC.GestionCom.Expeditions.SelectionExpedition")]
            GcExpedition_Selection,
            /// <summary>
            /// Lance "GestionCom.Expeditions.SaisieExpedition"
            /// </summary>
            [EnumValueDescription("GcExpedition_SaisieExpedition", "GC.GestionCom.Expeditions.SaisieExpedition")]
            GcExpedition_SaisieExpedition,
            /// <summary>
            /// Lance "GestionCom.Expeditions.TracabiliteSSCC"
            /// </summary>
            [EnumValueDescription("GcExpedition_TracabiliteSSCC", "GC.GestionCom.Expeditions.TracabiliteSSCC")]
            GcExpedition_TracabiliteSSCC,
            /// <summary>
            /// Lance "GestionCom.Expeditions.SaisiePanachage"
            /// </summary>
            [EnumValueDescription("GcExpedition_Panachage", "GC.GestionCom.Expeditions.SaisiePanachage")]
            GcExpedition_Panachage,
            /// <summary>
            /// Lance "GestionCom.Expeditions.SelectionDocument"
            /// </summary>
            [EnumValueDescription("GcExpedition_SelectionDocument", "GC.GestionCom.Expeditions.SelectionDocument")]
            GcExpedition_SelectionDocument,
            /// <summary>
            /// Lance "SaisieVendeurs"
            /// </summary>
            [EnumValueDescription("SaisieVendeurs", "GC.GestionCom.Tiers.SaisieVendeurs")]
            SaisieVendeurs,
            /// <summary>
            /// Lance "GestionCom.Tiers.SaisieCollaborateurs"
            /// </summary>
            [EnumValueDescription("GcTiers_SaisieCollaborateurs", "GC.GestionCom.Tiers.SaisieCollaborateurs")]
            GcTiersSaisieCollaborateurs,
            /// <summary>
            /// Lance "GestionCom.Tiers.LookupCollaborateurs"
            /// </summary>
            [EnumValueDescription("GcTiers_LookupCollaborateurs", "GC.GestionCom.Tiers.LookupCollaborateurs")]
            GcTiers_LookupCollaborateurs,
            /// <summary>
            /// Lance "GestionCom.Tiers.LookupVendeurs"
            /// </summary>
            [EnumValueDescription("GcTiers_LookupVendeurs", "GC.GestionCom.Tiers.LookupVendeeurs")]
            GcTiers_LookupVendeurs,
            /// <summary>
            /// Lance "GestionCom.Tiers.LookupRepresentantsFiscaux"
            /// </summary>
            [EnumValueDescription("GcTiers_LookupRepresentantsFiscaux", "GC.GestionCom.Tiers.LookupRepresentantsFiscaux")]
            GcTiers_LookupRepresentantsFiscaux,
            /// <summary>
            /// Lance "GestionCom.Tiers.LookupTransporteurs"
            /// </summary>
            [EnumValueDescription("GcTiers_LookupTransporteurs", "GC.GestionCom.Tiers.LookupTransporteurs")]
            GcTiers_LookupTransporteurs,
            /// <summary>
            /// Lance "GestionCom.Tiers.SaisieRepresentantsFiscaux"
            /// </summary>
            [EnumValueDescription("SaisieRepresentantsFiscaux", "GC.GestionCom.Tiers.SaisieRepresentantsFiscaux")]
            SaisieRepresentantsFiscaux,
            /// <summary>
            /// Lance "SaisieClients"
            /// </summary>
            [EnumValueDescription("SaisieClients", "GC.GestionCom.Tiers.SaisieClients")]
            SaisieClients,
            /// <summary>
            /// Lance "SaisieRepresentants"
            /// </summary>
            [EnumValueDescription("SaisieRepresentants", "GC.GestionCom.Tiers.SaisieRepresentants")]
            SaisieRepresentants,
            /// <summary>
            /// Lance "GestionCom.Tiers.LookupRepresentants"
            /// </summary>
            [EnumValueDescription("GcTiers_LookupRepresentants", "GC.GestionCom.Tiers.LookupRepresentants")]
            GcTiers_LookupRepresentants,
            /// <summary>
            /// Lance "SaisieBureauDouanes"
            /// </summary>
            [EnumValueDescription("SaisieBureauDouanes", "GC.GestionCom.Tiers.SaisieBureauDouanes")]
            SaisieBureauDouanes,
            /// <summary>
            /// Lance "SaisieFournisseur"
            /// </summary>
            [EnumValueDescription("SaisieFournisseur", "GC.GestionCom.Tiers.SaisieFournisseur")]
            SaisieFournisseur,

            /// <summary>
            /// Lance "GestionCom.Stock.SaisieDepot"
            /// </summary>
            [EnumValueDescription("SaisieDepot", "GC.GestionCom.Stock.SaisieDepot")]
            SaisieDepot,

            /// <summary>
            /// Lance "Cuverie.FicheInfo.FicheInfo"
            /// </summary>
            [EnumValueDescription("CV_FicheInfo", "GC.Cuverie.FicheInfo.FicheInfo")]
            CV_FicheInfo,
            /// <summary>
            /// Lance "Cuverie.Inventaire.InventairePlan"
            /// </summary>
            [EnumValueDescription("CV_InventairePlan", "GC.Cuverie.Inventaire.InventairePlan")]
            CV_InventairePlan,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieIntervention"
            /// </summary>
            [EnumValueDescription("CV_SaisieIntervention", "GC.Cuverie.Interventions.SaisieIntervention")]
            CV_SaisieIntervention,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieInventaireDepart"
            /// </summary>
            [EnumValueDescription("CV_SaisieInventaireDepart", "GC.Cuverie.Interventions.SaisieInventaireDepart")]
            CV_SaisieInventaireDepart,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisiePerte"
            /// </summary>
            [EnumValueDescription("CV_SaisiePerte", "GC.Cuverie.Interventions.SaisiePerte")]
            CV_SaisiePerte,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieSortie"
            /// </summary>
            [EnumValueDescription("CV_SaisieSortie", "GC.Cuverie.Interventions.SaisieSortie")]
            CV_SaisieSortie,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieTransfert"
            /// </summary>
            [EnumValueDescription("SaisieTransfert", "GC.Cuverie.Interventions.SaisieTransfert")]
            SaisieTransfert,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieRemplissage"
            /// </summary>
            [EnumValueDescription("SaisieRemplissage", "GC.Cuverie.Interventions.SaisieRemplissage")]
            CV_SaisieRemplissage,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieApport"
            /// </summary>
            [EnumValueDescription("SaisieApport", "GC.Cuverie.Interventions.SaisieApport")]
            CV_SaisieApport,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieAssemblage"
            /// </summary>
            [EnumValueDescription("SaisieAssemblage", "GC.Cuverie.Interventions.SaisieAssemblage")]
            CV_SaisieAssemblage,
            /// <summary>
            /// Lance "Cuverie.Interventions.SaisieEcart"
            /// </summary>
            [EnumValueDescription("SaisieEcart", "GC.Cuverie.Interventions.SaisieEcart")]
            CV_SaisieEcart,
            /// <summary>
            /// Lance "Cuverie.Resultat.CahierCave"
            /// </summary>
            [EnumValueDescription("CV_CahierCave", "GC.Cuverie.Resultat.CahierCave")]
            CV_CahierCave,
            /// <summary>
            /// Lance "Cuverie.Intervention.Degorgement"
            /// </summary>
            [EnumValueDescription("CV_Degorgement", "GC.Cuverie.Intervention.Degorgement")]
            CV_Degorgement,
            /// <summary>
            /// Lance "Cuverie.Intervention.FonteSucre"
            /// </summary>
            [EnumValueDescription("CV_FonteSucre", "GC.Cuverie.Intervention.FonteSucre")]
            CV_FonteSucre,
            /// <summary>
            /// Lance "Cuverie.Entretiens.SaisieEntretien"
            /// </summary>
            [EnumValueDescription("CV_Entretien", "GC.Cuverie.Entretiens.SaisieEntretien")]
            CV_Entretien
        }
        #endregion
        #region enum Sens de navigation
        /// <summary>
        /// Différent sens de navigation possible pour l'initialisation de la tablette par Isafil
        /// </summary>
        public enum SensNavigation
        {
            /// <summary>
            /// Premier enregistrement
            /// Navigation ; |<
            /// </summary>
            Premier,

            /// <summary>
            /// Enregistrement précédent
            /// Navigation ; <
            /// </summary>
            Precedent,

            /// <summary>
            /// Enregistrement suivant
            /// Navigation ; >
            /// </summary>
            Suivant,

            /// <summary>
            /// Derniner enregistrement
            /// Navigation ; >|
            /// </summary>
            Dernier
        }
        #endregion


        #region Enumération des mode d'utilisation de la synchro des tiers
        /// <summary>
        /// Enumération des mode d'utilisation de la synchro des tiers, du TPV, ou du Plan de Cave
        /// </summary>
		public enum ModeSocieDepotEmpltEnum
		{
			/// <summary>
			/// Recherche tout les vin alc pour le résultat
			/// </summary>
			VinAlc = 0,

			/// <summary>
			/// Recherche tout les stock pour le résultat
			/// </summary>
			Stock = 1,

			/// <summary>
			/// Utilise le filtre pour le résultat
			/// </summary>
			Filtre = 2,

			/// <summary>
			/// Utilise le filtre sur les vin alc pour le résultat
			/// </summary>
			VinAlcFiltre = 3
		}
		#endregion
	}
}
