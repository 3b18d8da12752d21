using Lanlavik.Data;
using Lanlavik.GC.Common.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Constantes pour les paramétres
    /// </summary>
    public static partial class ParametreCst
    {
        #region constantes
        /// <summary>
        /// STOCK
        /// </summary>
        public static readonly string STOCK = "ST";

        /// <summary>
        /// Date correspondant à 01/01/1980
        /// </summary>
        public static readonly DateTime DtJamaisUtilise = new DateTime(1980, 1, 1);
        #endregion

        #region code formulaire par défaut
        /// <summary>
        /// Code formulaire par défaut
        /// </summary>
        public static class CodeFormParDefaut
        {
            #region constantes
            /// <summary>
            /// Anivin
            /// </summary>
            public static readonly string Anivin = "ANV01";

            /// <summary>
            /// Registre détention
            /// </summary>
            public static readonly string RegistreDetention = "REG01";

            /// <summary>
            /// Registre manipulation
            /// </summary>
            public static readonly string RegistreManip = "REG01";
            #endregion
        }
        #endregion

        #region InaoAppellation

        /// <summary>
        /// Id InaoAppellation
        /// </summary>
        public class InaoAppellation
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public InaoAppellation() { }
            /// <summary>
            /// IGP PERIGORD - VENDANGES TARDIVES
            /// </summary>
            public static readonly int IGP_PERIGORD_VENDANGES_TARDIVES = 95;

            /// <summary>
            /// IGP AIN
            /// </summary>
            public static readonly int IGP_AIN = 168;

            /// <summary>
            /// IGP ALLIER
            /// </summary>
            public static readonly int IGP_ALLIER = 170;

            /// <summary>
            /// IGP ALLOBROGIE
            /// </summary>
            public static readonly int IGP_ALLOBROGIE = 171;

            /// <summary>
            /// IGP BALMES DAUPHINOISES
            /// </summary>
            public static readonly int IGP_BALMES_DAUPHINOISES = 189;

            /// <summary>
            /// IGP BOURBONNAIS
            /// </summary>
            public static readonly int IGP_BOURBONNAIS = 209;

            /// <summary>
            /// AOP Cahors
            /// </summary>
            public static readonly int AOP_CAHORS = 222;

            /// <summary>
            /// IGP CHARENTAIS
            /// </summary>
            public static readonly int IGP_CHARENTAIS = 236;

            /// <summary>
            /// IGP CHARENTE
            /// </summary>
            public static readonly int IGP_CHARENTE = 237;

            /// <summary>
            /// IGP CHARENTE MARITIME
            /// </summary>
            public static readonly int IGP_CHARENTE_MARITIME = 238;

            /// <summary>
            /// IGP CHER
            /// </summary>
            public static readonly int IGP_CHER = 247;

            /// <summary>
            /// IGP CORREZE
            /// </summary>
            public static readonly int IGP_CORREZE = 271;

            /// <summary>
            /// IGP COTEAUX COIFFY
            /// </summary>
            public static readonly int IGP_COTEAUX_COIFFY = 287;

            /// <summary>
            /// IGP COTEAUX AUXOIS
            /// </summary>
            public static readonly int IGP_COTEAUX_AUXOIS = 292;

            /// <summary>
            /// IGP COTEAUX TANNAY
            /// </summary>
            public static readonly int IGP_COTEAUX_TANNAY = 301;

            /// <summary>
            /// IGP COTEAUX CHER ET ARNON
            /// </summary>
            public static readonly int IGP_COTEAUX_CHER_ET_ARNON = 303;

            /// <summary>
            /// IGP COTEAUX GRESIVAUDAN
            /// </summary>
            public static readonly int IGP_COTEAUX_GRESIVAUDAN = 305;

            /// <summary>
            /// IGP COTES CHARITE
            /// </summary>
            public static readonly int IGP_COTES_CHARITE = 327;

            /// <summary>
            /// IGP COTES MEUSE
            /// </summary>
            public static readonly int IGP_COTES_MEUSE = 329;

            /// <summary>
            /// IGP CREUSE
            /// </summary>
            public static readonly int IGP_CREUSE = 355;

            /// <summary>
            /// IGP DEUX SEVRES
            /// </summary>
            public static readonly int IGP_DEUX_SEVRES = 358;

            /// <summary>
            /// IGP DORDOGNE
            /// </summary>
            public static readonly int IGP_DORDOGNE = 359;

            /// <summary>
            /// IGP DOUBS
            /// </summary>
            public static readonly int IGP_DOUBS = 360;

            /// <summary>
            /// IGP FRANCHE COMTE
            /// </summary>
            public static readonly int IGP_FRANCHE_COMTE = 370;

            /// <summary>
            /// IGP HAUTE MARNE
            /// </summary>
            public static readonly int IGP_HAUTE_MARNE = 393;

            /// <summary>
            /// IGP HAUTE SAONE
            /// </summary>
            public static readonly int IGP_HAUTE_SAONE = 394;

            /// <summary>
            /// IGP INDRE
            /// </summary>
            public static readonly int IGP_INDRE = 402;

            /// <summary>
            /// IGP INDRE ET LOIRE
            /// </summary>
            public static readonly int IGP_INDRE_ET_LOIRE = 403;

            /// <summary>
            /// IGP ISERE
            /// </summary>
            public static readonly int IGP_ISERE = 406;

            /// <summary>
            /// IGP LOIR ET CHER
            /// </summary>
            public static readonly int IGP_LOIR_ET_CHER = 423;

            /// <summary>
            /// IGP LOIRE ATLANTIQUE
            /// </summary>
            public static readonly int IGP_LOIRE_ATLANTIQUE = 424;

            /// <summary>
            /// IGP LOIRET
            /// </summary>
            public static readonly int IGP_LOIRET = 425;

            /// <summary>
            /// IGP MAINE ET LOIRE
            /// </summary>
            public static readonly int IGP_MAINE_ET_LOIRE = 433;

            /// <summary>
            /// IGP MEUSE
            /// </summary>
            public static readonly int IGP_MEUSE = 447;

            /// <summary>
            /// IGP NIEVRE
            /// </summary>
            public static readonly int IGP_NIEVRE = 471;

            /// <summary>
            /// IGP PERIGORD
            /// </summary>
            public static readonly int IGP_PERIGORD = 485;

            /// <summary>
            /// IGP PUY DE DOME
            /// </summary>
            public static readonly int IGP_PUY_DE_DOME = 501;

            /// <summary>
            /// IGP SAINTE MARIE LA BLANCHE
            /// </summary>
            public static readonly int IGP_SAINTE_MARIE_LA_BLANCHE = 538;

            /// <summary>
            /// IGP SAONE ET LOIRE
            /// </summary>
            public static readonly int IGP_SAONE_ET_LOIRE = 542;

            /// <summary>
            /// IGP SARTHE
            /// </summary>
            public static readonly int IGP_SARTHE = 543;

            /// <summary>
            /// IGP SEINE ET MARNE
            /// </summary>
            public static readonly int IGP_SEINE_ET_MARNE = 549;

            /// <summary>
            /// IGP URFE
            /// </summary>
            public static readonly int IGP_URFE = 560;

            /// <summary>
            /// IGP VAL DE LOIRE
            /// </summary>
            public static readonly int IGP_VAL_DE_LOIRE = 564;

            /// <summary>
            /// IGP VENDEE
            /// </summary>
            public static readonly int IGP_VENDEE = 571;

            /// <summary>
            /// IGP HAUTE VIENNE
            /// </summary>
            public static readonly int IGP_HAUTE_VIENNE = 395;

            /// <summary>
            /// IGP VIENNE
            /// </summary>
            public static readonly int IGP_VIENNE = 574;

            /// <summary>
            /// IGP YONNE
            /// </summary>
            public static readonly int IGP_YONNE = 587;

            /// <summary>
            /// IGP ATLANTIQUE
            /// </summary>
            public static readonly int IgpAtlantique = 591;

            /// <summary>
            /// IGP COTEAUX AIN
            /// </summary>
            public static readonly int IgpCoteauxAin = 603;

            /// <summary>
            /// IGP ALLOBROGES
            /// </summary>
            public static readonly int IgpAllobroges = 610;


            /// <summary>
            /// IGP VIN CORREZE
            /// </summary>
            public static readonly int IgpVinCorreze = 611;

            /// <summary>
            /// IGP CHARENTAI
            /// </summary>
            public static readonly int IgpCharentai = 622;



            /// <summary>
            /// AOP COTEAUX CHAMPENOIS
            /// </summary>
            public static readonly int AOP_COTEAUX_CHAMPENOIS = 282;

            /// <summary>
            /// AOP ROSE DE RICEYS
            /// </summary>
            public static readonly int AOP_ROSE_DE_RICEYS = 511;

            /// <summary>
            /// AOP CHAMPAGNE
            /// </summary>
            public static readonly int AOP_CHAMPAGNE = 116;

            /// <summary>
            /// AOP CHAMPAGNE VIN DE BASE
            /// </summary>
            public static readonly int AOP_CHAMPAGNE_VIN_BASE = 56;

            /// <summary>
            /// AOP RATAFIA DE CHAMPAGNE
            /// </summary>
            public static readonly int RATAFIA = 742;

            /// <summary>
            /// AOP EAU VIE DE MARC DE CHAMPAGNE
            /// </summary>
            public static readonly int EAU_VIE_MARC_CHAMPAGNE = 19;

            /// <summary>
            /// AOP EAU DE VIE DE VINS DE LA MARNE OU EAU-DE-VIE DE VIN FINE DE CHAMPAGNE
            /// </summary>
            public static readonly int EAU_VIE_VIN_MARNE_FINE_CHAMPENOISE = 42;

        }
        #endregion

        #region libelle

        #region libelle reserve
        /// <summary>
        /// LibelleReserve
        /// </summary>
        public static class LibelleReserve
        {
            /// <summary>
            /// RESERVE CHAMPAGNE
            /// </summary>
            public static readonly string RESERVE_CHAMPAGNE = "RESERVE CHAMPAGNE";
        }
        #endregion

        #region Parametre Registre caver
        /// <summary>
        /// ParametreRegistreCave
        /// </summary>
        public static class ParametreRegistreCave
        {
            /// <summary>
            /// 1,5%
            /// </summary>
            public static readonly decimal PourcentageLieRecolteChampagne = 1.5M;

            /// <summary>
            /// 15Mois
            /// </summary>
            public static readonly int NbMoisAvantCommercialisationChampagne = 15;

            /// <summary>
            /// 36 Mois
            /// </summary>
            public static readonly int NbMoisAvantCommercialisationChampagneMillesime = 36;

            /// <summary>
            /// Valeur pour inscrire en commercialisable dans la compta matière
            /// </summary>
            public static readonly int Delai15MoisInscriptionCommercialisableComptaMat = 15;

            /// <summary>
            /// 12mois avant  degorgement Champagne mousseux
            /// </summary>
            public static readonly int Delai12MoisAvantDegorgementChampagne = 12;

            /// <summary>
            /// Floc de gascogne
            /// </summary>
            public static readonly int AOPFlocDeGascogne = 65;


            /// <summary>
            /// Dictionnaire de  mappage entre les car speciaux à encoder et à prendre tels quels
            /// </summary>
            public static readonly IDictionary<string, string> CorrespondanceCarSpeciauxXMLARemplacer =
                new Dictionary<string, string>()
                {
                    { "&", "&amp;"},
                    { "\"", "&quot;"},
                    { "'", "&apos;"},
                    { "<", "&lt;"},
                    { ">", "&gt;"}
                };

        }
        #endregion

        #region Millesimes
        /// <summary>
        /// Millesimes
        /// </summary>
        public static class Millesimes
        {
            /// <summary>
            /// Code "aucun Millésime"
            /// </summary>
            public static readonly string CodeSansMillesime = "9999";
        }
        #endregion

        #region ManipulationMessageIdentifiant
        /// <summary>
        /// ManipulationMessageIdentifiant
        /// </summary>
        public static class ManipulationMessageIdentifiant
        {
            /// <summary>
            /// InexistantMillesime
            /// </summary>
            public static readonly string InexistantMillesime = "InexistantMillesime";

            /// <summary>
            /// InexistantManipulation
            /// </summary>
            public static readonly string InexistantManipulation = "InexistantManipulation";
        }
        #endregion

        #region CodeLibImpr
        /// <summary>
        /// API Lib 
        /// </summary>
        public static class CodeLibImpr
        {
            /// <summary>
            /// NbBouteille
            /// </summary>
            public static readonly string NbBouteille = "NBBOU";

            /// <summary>
            /// Centilisation
            /// </summary>
            public static readonly string Centilisation = "CENTI";

            /// <summary>
            /// DEGRE
            /// </summary>
            public static readonly string Degre = "DEGRE";

            /// <summary>
            /// NbColis
            /// </summary>
            public static readonly string NbColis = "NBCOL";

            /// <summary>
            /// NomenclatureUE
            /// </summary>
            public static readonly string NomenclatureUE = "NOMEN";
        }
        #endregion

        #region ModeEnvoiGamma
        /// <summary>
        /// ModeEnvoiGamma
        /// </summary>
        public static class ModeEnvoiGamma
        {
            /// <summary>
            /// DTI
            /// </summary>
            public static readonly string DTI = "DTI";
            /// <summary>
            /// ConcertoCognac
            /// </summary>
            public static readonly string ConcertoCognac = "CERTC";
            /// <summary>
            /// ConcertoArmagnac
            /// </summary>
            public static readonly string ConcertoArmagnac = "CERTA";
            /// <summary>
            /// EDI
            /// </summary>
            public static readonly string EDI = "EDI";

        }
        #endregion

        #region MotifEcartCode
        /// <summary>
        /// MotifEcart
        /// </summary>
        public static class MotifEcartCode
        {
            /// <summary>
            /// LIES
            /// </summary>
            public static readonly string Lies = "LIES";

            /// <summary>
            /// PERTES EMB
            /// </summary>
            public static readonly string PertesEmb = "EMBOU";
        }
        #endregion

        #region TypeVinAlcCode
        /// <summary>
        /// TypeVinAlcCode
        /// </summary>
        public static class TypeVinAlcCode
        {
            /// <summary>
            /// Integer codes for the kind of wine or spirit, numbered from 1 with no zero entry, so
            /// a default int of 0 never matches a known kind. The fields are static readonly rather
            /// than const, so they cannot be used as case labels in a switch statement and must be
            /// compared with if tests. Renumbering any of them changes the meaning of every value
            /// already stored.
            /// </summary>
            public static readonly int VinBase_PourEffervescent = 1;
            public static readonly int PRODUIT_INTERMEDIAIRE = 2;
            public static readonly int VinPaille = 3;
            public static readonly int VinSelecGrainsNobles = 4;
            public static readonly int VinTrieesSuccessives = 5;
            public static readonly int VinVendangesTardives = 6;
            /// <summary>
            /// This int is separate from CategPdtImposableCode.VDN, which is the string "VDN". The
            /// two share a name but have different types, so neither can be compared with the other
            /// directly.
            /// </summary>
            public static readonly int VDN = 7;
            public static readonly int VinJaune = 8;
            public static readonly int VinMousseux = 9;
            public static readonly int VinMousseuxCremant = 10;
            public static readonly int VinMousseuxMethTradition = 11;
            public static readonly int VinPetillant = 12;
            public static readonly int VinPrimeur = 13;
            public static readonly int VinSurLie = 14;
            /// <summary>
            /// This int is separate from CategPdtImposableCode.Tranquille, which is the string
            /// "TRANQ".
            /// </summary>
            public static readonly int VIN_TRANQUILLE = 15;
            public static readonly int EDV_Cidre = 16;
            public static readonly int EDV_Fruits = 17;
            public static readonly int EDV_Marc = 18;
            public static readonly int EDV_Poire = 19;
            public static readonly int EDV_Vin = 20;
            public static readonly int RHUM = 21;
            public static readonly int APERITIF_Cidre = 22;
            public static readonly int Cidre = 23;
            public static readonly int Liqueur = 24;
            public static readonly int Poire = 25;
            public static readonly int Biere = 26;
            /// <summary>
            /// This int is separate from the string code "PREMX", which appears both in
            /// DroitsTaxesDouaneTypeCode.PREMIX and in CategPdtImposableCode.Premix.
            /// </summary>
            public static readonly int Premix = 27;
            public static readonly int AutreVin = 28;
            /// <summary>
            /// This sits next to AutreVin (28) as the catch-all entry for other alcohol. The number
            /// in the name is part of the identifier and is used here as it stands.
            /// </summary>
            public static readonly int AUTRE_Alcool22 = 29;
            /// <summary>
            /// The numbering skips 30, so no constant here equals 30; a stored 30 matches none of
            /// these names, and a new kind should not take 30 without checking the stored data
            /// first.
            /// </summary>
            public static readonly int VinDestineElaboration = 31;
        }
        #endregion

        #region ParamRegionCode
        /// <summary>
        /// The numbers (INSEE codes) of the departments whose production communes decide the GAMMA
        /// sending mode (CommuneProduction.Departement).
        /// </summary>
        public static class Departement
        {
            public static readonly string CHARENTE = "16";
            public static readonly string CHARENTE_MARITIME = "17";
            public static readonly string GERS = "32";
            public static readonly string LANDES = "40";
            public static readonly string LOT_ET_GARONNE = "47";
        }

        /// <summary>
        /// ParamRegionCode
        /// </summary>
        public static class ParamRegionCode
        {
            /// <summary>
            /// Autre
            /// </summary>
            public static readonly string Autre = "AUTRE";
            /// <summary>
            /// Champagne
            /// </summary>
            public static readonly string Champagne = "CHAMP";
            /// <summary>
            /// Alsace
            /// </summary>
            public static readonly string Alsace = "ALSAC";
            /// <summary>
            /// Bordeaux
            /// </summary>
            public static readonly string Bordeaux = "BORDE";
            /// <summary>
            /// Provence
            /// </summary>
            public static readonly string Provence = "PROVE";
            /// <summary>
            /// Vallée du Rhone
            /// </summary>
            public static readonly string ValleeDuRhone = "RHONE";
            /// <summary>
            /// Sud Ouest & Armagnac
            /// </summary>
            public static readonly string SudOuestEtArmagnac = "SUDOE";
            /// <summary>
            /// Languedoc
            /// </summary>
            public static readonly string Languedoc = "LNGOC";
            /// <summary>
            /// Roussillon
            /// </summary>
            public static readonly string Roussillon = "ROUSS";
            /// <summary>
            /// Beaujolais
            /// </summary>
            public static readonly string Beaujolais = "BEAUJ";
            /// <summary>
            /// Bourgogne
            /// </summary>
            public static readonly string Bourgogne = "BOURG";
            /// <summary>
            /// Val de Loire
            /// </summary>
            public static readonly string ValDeLoire = "LOIRE";
            /// <summary>
            /// Cahors
            /// </summary>
            public static readonly string Cahors = "CAHOR";
            /// <summary>
            /// Calvados
            /// </summary>
            public static readonly string Calvados = "CALVA";
            /// <summary>
            /// Cognac
            /// </summary>
            public static readonly string Cognac = "COGNA";
            /// <summary>
            /// Espagne
            /// </summary>
            public static readonly string Espagne = "ESPAG";
            /// <summary>
            /// Export
            /// </summary>
            public static readonly string AutreExport = "EXPOR";
            /// <summary>
            /// Personnalisee
            /// </summary>
            public static readonly string Personnalisee = "PERSO";
            /// <summary>
            /// Negociant
            /// </summary>
            public static readonly string Negociant = "NEGOC";
            /// <summary>
            /// Négociant avec chaptalisation
            /// </summary>
            public static readonly string NegociantAvecChapta = "NEGCP";
            /// <summary>
            /// Centre
            /// </summary>
            public static readonly string Centre = "CENTR";

        }
        #endregion

        #region TypeChgtLkParamRegion
        /// <summary>
        /// TypeChgtLkParamRegion
        /// </summary>
        public static class TypeChgtLkParamRegion
        {
            /// <summary>
            /// AvecRegionPerso
            /// </summary>
            public static readonly string AvecRegionPerso = "Perso";
            /// <summary>
            /// SansRegionPerso
            /// </summary>
            public static readonly string SansRegionPerso = "SansPerso";
        }
        #endregion

        #region ManipulationCode
        /// <summary>
        /// ManipulationCode
        /// </summary>
        public static class ManipulationCode
        {
            /// <summary>
            /// PasDeManipulation
            /// </summary>
            public static readonly string PasDeManipulation = "0";
            /// <summary>
            /// Autre
            /// </summary>
            public static readonly string Autre = "9";

        }
        #endregion

        #region QualitesAlcCode
        /// <summary>
        /// QualitesAlcCode
        /// </summary>
        public static class QualitesAlcCode
        {
            /// <summary>
            /// AOP
            /// </summary>
            public static readonly string AOP = "AOP";
            /// <summary>
            /// IGP
            /// </summary>
            public static readonly string IGP = "IGP";
            /// <summary>
            /// VDT
            /// </summary>
            public static readonly string VDT = "VDT";
            /// <summary>
            /// AVACL
            /// </summary>
            public static readonly string AVACL = "AVACL";
            /// <summary>
            /// VDTCP
            /// </summary>
            public static readonly string VDTCP = "VDTCP";
            /// <summary>
            /// VINAI
            /// </summary>
            public static readonly string VINAI = "VINAI";
            /// <summary>
            /// DISTI
            /// </summary>
            public static readonly string DISTI = "DISTI";
            /// <summary>
            /// AUTRE
            /// </summary>
            public static readonly string AUTRE = "AUTRE";
        }
        #endregion

        #region CouleurCode
        /// <summary>
        /// CouleurCode
        /// </summary>
        public static class CouleurCode
        {
            /// <summary>
            /// ROUGE
            /// </summary>
            public static readonly string Rouge = "ROUGE";
            /// <summary>
            /// BLANC
            /// </summary>
            public static readonly string Blanc = "BLANC";
            /// <summary>
            /// ROSE
            /// </summary>
            public static readonly string Rose = "ROSE";

            /// <summary>
            /// JAUNE
            /// </summary>
            public static readonly string Jaune = "JAUNE";

            /// <summary>
            /// TUILE
            /// </summary>
            public static readonly string Tuile = "TUILE";

            /// <summary>
            /// AMBRE
            /// </summary>
            public static readonly string Ambre = "AMBRE";

            /// <summary>
            /// GRENA
            /// </summary>
            public static readonly string Grena = "GRENA";

            /// <summary>
            /// RANCI
            /// </summary>
            public static readonly string Rancio = "RANCI";

            /// <summary>
            /// GRIS
            /// </summary>
            public static readonly string Gris = "GRIS";
        }
        #endregion

        #region DetentionDroitCode
        /// <summary>
        /// DetentionDroitCode
        /// </summary>
        public static class DetentionDroitCode
        {
            /// <summary>
            /// Suspendu
            /// </summary>
            public static readonly string Suspendu = "S";
            /// <summary>
            /// Acquitté
            /// </summary>
            public static readonly string Acquitte = "A";
        }
        #endregion

        #region EtatFiscalLogeCode
        /// <summary>
        /// EtatFiscalLogeCode
        /// </summary>
        public static class EtatFiscalLogeCode
        {
            /// <summary>
            /// Aucun
            /// </summary>
            public static readonly string Aucun = "U";
            /// <summary>
            /// SousCRD
            /// </summary>
            public static readonly string SousCRD = "C";
            /// <summary>
            /// Neutre
            /// </summary>
            public static readonly string Neutre = "N";
        }
        #endregion

        #region Liste impose dans SaisieJustification

        #region DroitsTaxesDouaneTypeCode
        /// <summary>
        /// DroitsTaxesDouaneTypeCode
        /// </summary>
        public static class DroitsTaxesDouaneTypeCode
        {
            /// <summary>
            /// CONSOMMATION
            /// </summary>
            public static readonly string CONSOMMATION = "CONSO";
            /// <summary>
            /// CIRCULATION
            /// </summary>
            public static readonly string CIRCULATION = "CIRCU";
            /// <summary>
            /// SPECIFIQUE
            /// </summary>
            public static readonly string SPECIFIQUE = "SPECI";
            /// <summary>
            /// SOULTE
            /// </summary>
            public static readonly string SOULTE = "SOULT";
            /// <summary>
            /// PREMIX
            /// </summary>
            public static readonly string PREMIX = "PREMX";
            /// <summary>
            /// TAXE SUCRE
            /// </summary>
            public static readonly string TAXE_SUCRE = "SUCRE";
            /// <summary>
            /// VIGNETTE SECURITE
            /// </summary>
            public static readonly string VIGNETTE_SECU = "VSECU";
        }
        #endregion

        #region DroitsTaxesDouaneCategPdtImposableCode
        /// <summary>
        /// DroitsTaxesDouaneCategPdtImposableCode
        /// </summary>
        public static class DroitsTaxesDouaneCategPdtImposableCode
        {
            /// <summary>
            /// ALSUP25
            /// </summary>
            public static readonly string ALSUP25 = "AL>25";
        }
        #endregion

        #region DroitsTaxesDouaneCodeDouane
        /// <summary>
        /// DroitsTaxesDouaneCodeDouane
        /// </summary>
        public static class DroitsTaxesDouaneCodeDouane
        {
            /// <summary>
            /// L595
            /// </summary>
            public static readonly string L595 = "L595";
        }
        #endregion

        #region CategPdtImposableCode
        /// <summary>
        /// CategPdtImposableCode
        /// </summary>
        public static class CategPdtImposableCode
        {
            /// <summary>
            /// Tranquille
            /// </summary>
            public static readonly string Tranquille = "TRANQ";
            /// <summary>
            /// Mousseux
            /// </summary>
            public static readonly string Mousseux = "MOUSS";
            /// <summary>
            /// VDN
            /// </summary>
            public static readonly string VDN = "VDN";
            /// <summary>
            /// AlcSup22
            /// </summary>
            public static readonly string AlcSup22 = "AL>22";
            /// <summary>
            /// CPH
            /// </summary>
            public static readonly string CPH = "CPH";
            /// <summary>
            /// POIRE
            /// </summary>
            public static readonly string POIRE = "POIRE";
            /// <summary>
            /// HYDRO
            /// </summary>
            public static readonly string HYDRO = "HYDRO";
            /// <summary>
            /// PETRA
            /// </summary>
            public static readonly string PETRA = "PETRA";
            /// <summary>
            /// AUTRE
            /// </summary>
            public static readonly string AUTRE = "AUTRE";
            /// <summary>
            /// BiereInf28
            /// </summary>
            public static readonly string BiereInf28 = "B<2,8";
            /// <summary>
            /// Bieresup28
            /// </summary>
            public static readonly string Bieresup28 = "B>2,8";
            /// <summary>
            /// Premix
            /// </summary>
            public static readonly string Premix = "PREMX";
            /// <summary>
            /// Intermediaire
            /// </summary>
            public static readonly string Intermediaire = "INTER";
            /// <summary>
            /// AlcSup25
            /// </summary>
            public static readonly string AlcSup25 = "AL>25";
            /// <summary>
            /// RHUM
            /// </summary>
            public static readonly string Rhum = "RHUM";
            /// <summary>
            /// BiereSup18
            /// </summary>
            public static readonly string BiereSup18 = "B>18";
            /// <summary>
            /// BierePetitesBrasseries
            /// </summary>
            public static readonly string BierePetitesBrasseries = "PEBRA";
        }
        #endregion

        #endregion

        #region CouleurCapsuleCode
        /// <summary>
        /// CouleurCapsuleCode
        /// </summary>
        public static class CouleurCapsuleCode
        {
            /// <summary>
            /// Verte
            /// </summary>
            public static readonly string Verte = "1VER";
            /// <summary>
            /// Verte
            /// </summary>
            public static readonly string VerteMousseux = "1VERM";
            /// <summary>
            /// Verte
            /// </summary>
            public static readonly string VerteVDN = "1VERV";
            /// <summary>
            /// Bleue
            /// </summary>
            public static readonly string Bleue = "2BLE";
            /// <summary>
            /// Bleue
            /// </summary>
            public static readonly string BleueMousseux = "2BLEM";
            /// <summary>
            /// Orange
            /// </summary>
            public static readonly string Orange = "3ORA";
            /// <summary>
            /// Jaune Or
            /// </summary>
            public static readonly string JauneOr = "4JAU";
            /// <summary>
            /// Grise
            /// </summary>
            public static readonly string Grise = "5GRI";
            /// <summary>
            /// Rouge
            /// </summary>
            public static readonly string Rouge = "6ROU";
            /// <summary>
            /// Blanche
            /// </summary>
            public static readonly string Blanche = "7BLA";
            /// <summary>
            /// Lie de vin
            /// </summary>
            public static readonly string LieDeVin = "2LIV";
            /// <summary>
            /// Lie de vin mousseux
            /// </summary>
            public static readonly string LieDeVinMousseux = "2LIVM";

        }
        #endregion

        #region CodeINAO
        /// <summary>
        /// API CodeINAO Lib Ciel
        /// </summary>
        public static class CodeINAO
        {
            /// <summary>
            /// VinSansIGBlanc
            /// </summary>
            public static readonly string VinSansIGBlanc = "4B999";

            /// <summary>
            /// VinSansIGRouge
            /// </summary>
            public static readonly string VinSansIGRouge = "4R999";

            /// <summary>
            /// VinSansIGRose
            /// </summary>
            public static readonly string VinSansIGRose = "4S999";

            /// <summary>
            /// VinSansIGMousseuxBlanc
            /// </summary>
            public static readonly string VinSansIGMousseuxBlanc = "4B999M";

            /// <summary>
            /// VinSansIGMousseuxRouge
            /// </summary>
            public static readonly string VinSansIGMousseuxRouge = "4R999M";

            /// <summary>
            /// VinSansIGMousseuxRose
            /// </summary>
            public static readonly string VinSansIGMousseuxRose = "4S999M";

            /// <summary>
            /// VinSansIGLiqueurBlanc
            /// </summary>
            public static readonly string VinSansIGLiqueurBlanc = "4B999Z";

            /// <summary>
            /// VinSansIGLiqueurRouge
            /// </summary>
            public static readonly string VinSansIGLiqueurRouge = "4R999Z";

            /// <summary>
            /// VinSansIGLiqueurRose
            /// </summary>
            public static readonly string VinSansIGLiqueurRose = "4S999Z";


        }
        #endregion

        #region TypeProduit
        /// <summary>
        /// TypeProduit
        /// </summary>
        public static class TypeProduit
        {
            /// <summary>
            /// V
            /// </summary>
            public static readonly string ProduitVinAlcVrac = "V";
            /// <summary>
            /// COM
            /// </summary>
            public static readonly string Commercialisable = "COM";
            /// <summary>
            /// R
            /// </summary>
            public static readonly string ProduitDerive = "R";
            /// <summary>
            /// EMBAL
            /// </summary>
            public static readonly string Emballage = "EMBAL";
            /// <summary>
            /// CONDI
            /// </summary>
            public static readonly string Conditionnement = "CONDI";
            /// <summary>
            /// CAPSU
            /// </summary>
            public static readonly string Capsule = "CAPSU";
            /// <summary>
            /// PALET
            /// </summary>
            public static readonly string Palette = "PALET";
            /// <summary>
            /// NCOM
            /// </summary>
            public static readonly string NonCommercialisable = "NCOM";
            /// <summary>
            /// PALSD
            /// </summary>
            public static readonly string PaletteStandard = "PALSD";
            /// <summary>
            /// COLCO
            /// </summary>
            public static readonly string ColisCompose = "COLCO";
            /// <summary>
            /// OENOLOGIQUE
            /// </summary>
            public static readonly string CuveProduitOenologique = "OENO";
            /// <summary>
            /// ENTRETIEN
            /// </summary>
            public static readonly string CuveProduitEntretien = "ENTRE";
            /// <summary>
            /// ADDITIONNEL
            /// </summary>
            public static readonly string CuveProduitAdditionnel = "ADDIT";
            /// <summary>
            /// BARRIQUE
            /// </summary>
            public static readonly string CuveModeleBarrique = "BARRI";
            /// <summary>
            /// L
            /// </summary>
            public static readonly string ArticleLigne = "L";
            /// <summary>
            /// At five characters, "MSECH" matches the length of most codes in this class. The
            /// exceptions are "V", "R" and "L", which are one character long, and "COM", "NCOM" and
            /// "OENO". Code that checks or pads these values must therefore allow lengths from 1 to
            /// 5.
            /// </summary>
            public static readonly string MatiereSeche = "MSECH";

        }
        #endregion

        #region LibelleVCI

        /// <summary>
        /// libelle VCI
        /// </summary>
        public static class LibelleVCI
        {
            /// <summary>
            /// VCI
            /// </summary>
            public static readonly string VCI = "VCI";

            /// <summary>
            /// V.C.I
            /// </summary>
            public static readonly string VCISeparePoint = "V.C.I";

            /// <summary>
            /// V C I
            /// </summary>
            public static readonly string VCISepareEspace = "V C I";

            /// <summary>
            /// Volume Complémentaire Individuel
            /// </summary>
            public static readonly string VolumeComplementaireIndividuel = "Volume Complémentaire Individuel";

            /// <summary>
            /// Volume Complementaire Individuel
            /// </summary>
            public static readonly string VolumeComplementaireIndividuelSansAccent = "Volume Complementaire Individuel";

        }
        #endregion

        #region Arguments

        #region ArgumentsOuvertureFenetreParametreRegional
        /// <summary>
        /// Parametre ouverture fenêtre parametre regional
        /// </summary>
        public class ArgumentsOuvertureFenetreParametreRegional
        {
            #region attributs

            /// <summary>
            /// onglet sélectionné par défaut
            /// </summary>
            public OngletParametreRegionalSelectionne OngletSelectionneParDefaut { get; set; }

            /// <summary>
            /// Entreposage associé
            /// </summary>
            public Guid EntrepotFiscalId { get; set; }

            #endregion
        }
        #endregion



        #endregion

        #region LibelleCiel

        /// <summary>
        /// API Lib Ciel
        /// </summary>
        public static class LibelleCiel
        {
            /// <summary>
            /// RatafiaSup18
            /// </summary>
            public static readonly string RatafiaSup18 = "IG Ratafia champenois sup 18 % vol";

            /// <summary>
            /// RatafiaInf18
            /// </summary>
            public static readonly string RatafiaInf18 = "IG Ratafia champenois inf 18 % vol";

            /// <summary>
            /// Fine
            /// </summary>
            public static readonly string Fine = "IG Fine champenoise";

            /// <summary>
            /// Marc
            /// </summary>
            public static readonly string Marc = "IG Marc champenois";

        }
        #endregion

        #endregion

        #region Enumérations

        #region AnneeLibVinAlcEnum
        /// <summary>
        /// AnneeLibVinAlcEnum Année en x de libellé des vins et alcoolique
        /// </summary>
        [DataContract(Namespace = "")]
        [EnumDescription("ComptaMat.Parametre.Lookup.AnneeRecolte")]
        public enum AnneeLibVinAlcEnum
        {
            /// <summary>
            /// Aucune
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Aucune", "AUCUN")]
            Aucune,
            /// <summary>
            /// AnneeRecolte
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AnneeRecolteN", "N")]
            AnneeRecolte,
            /// <summary>
            /// AnneeRecoltePlus1
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AnneeRecoltePlus1", "N1")]
            AnneeRecoltePlus1,
            /// <summary>
            /// AnneeRecoltePlus2
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AnneeRecoltePlus2", "N2")]
            AnneeRecoltePlus2,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("NonLibAfterNextYear", "NonLibAfterNextYear")] NonLibAfterNextYear,
            [EnumMember] [EnumValueDescription("NonLibNextYear", "NonLibNextYear")] NonLibNextYear,
            [EnumMember] [EnumValueDescription("Vide", "Vide")] Vide,
        };
        #endregion



        #region DroitsTaxesDouaneBaseEnum
        /// <summary>
        /// DroitsTaxesDouaneBaseEnum
        /// </summary>
        public enum DroitsTaxesDouaneBaseEnum
        {
            /// <summary>
            /// HL
            /// </summary>
            [EnumValueDescription("Blocage", "HL")]
            HL,
            /// <summary>
            /// HLALC
            /// </summary>
            [EnumValueDescription("Blocage", "HLALC")]
            HLALC,
            /// <summary>
            /// QUINT
            /// </summary>
            [EnumValueDescription("Blocage", "QUINT")]
            QUINT,
            /// <summary>
            /// KG
            /// </summary>
            [EnumValueDescription("Blocage", "KG")]
            KG,
            /// <summary>
            /// DLALC
            /// </summary>
            [EnumValueDescription("Blocage", "DLALC")]
            DLALC,
            /// <summary>
            /// HLDEG
            /// </summary>
            [EnumValueDescription("Blocage", "HLDEG")]
            HLDEG,
            [EnumValueDescription("Hl", "Hl")]
            Hl,
            [EnumValueDescription("L", "L")]
            L,
            // named by callers (the DAI print: duties based on the quantity of pure alcohol, in hl of alcohol)
            QTE_ALCOOL_100 = HLALC,
            // named by the DRM help print (015's AideDRMAvanceeModule / ImpressionAideDRMDematUIView); no file shows its codes
            [EnumMember] [EnumValueDescription("VinsDeclasses", "VinsDeclasses")] VinsDeclasses = 8,
            [EnumMember] [EnumValueDescription("Droits", "Droits")] Droits = 9,
            [EnumMember] [EnumValueDescription("ParticipationCoop", "ParticipationCoop")] ParticipationCoop = 10,
        }
        #endregion

        #region InscrPertesComptaMatEnum
        /// <summary>
        /// InscrPertesComptaMatEnum
        /// </summary>
        public enum InscrPertesComptaMatEnum
        {
            /// <summary>
            /// DRM
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DRM", "DRM")]
            DRM,
            /// <summary>
            /// DAI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DAI", "DAI")]
            DAI,
            /// <summary>
            /// DAISP
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DAISP", "DAISP")]
            DAISP,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("AucuneDansEntpotFisc", "AucuneDansEntpotFisc")] AucuneDansEntpotFisc,
            [EnumMember] [EnumValueDescription("DansEntrepotFiscalSaufRSC", "DansEntrepotFiscalSaufRSC")] DansEntrepotFiscalSaufRSC,
            [EnumMember] [EnumValueDescription("Imputables", "Imputables")] Imputables,
            [EnumMember] [EnumValueDescription("LIGNE_MANUELLE", "LIGNE_MANUELLE")] LIGNE_MANUELLE,
            [EnumMember] [EnumValueDescription("NonApplicable", "NonApplicable")] NonApplicable,
            [EnumMember] [EnumValueDescription("NonInscrit", "NonInscrit")] NonInscrit,
            [EnumMember] [EnumValueDescription("ReelAvantDebou", "ReelAvantDebou")] ReelAvantDebou,
            // named by the inventory entry; no file shows its code
            [EnumMember] [EnumValueDescription("Deposition", "Deposition")] Deposition,
            // named by the inventories' import (losses entered once a year); no file shows its code
            [EnumMember] [EnumValueDescription("Annuelle", "Annuelle")] Annuelle = 11,
        };
        #endregion

        #region ModeCirculation
        /// <summary>
        /// ModeCirculation
        /// </summary>
        public enum ModeCirculation
        {
            /// <summary>
            /// CRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CRD", "CRD")]
            CRD,
            /// <summary>
            /// DAA
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DAA", "DAA")]
            DAA,
            /// <summary>
            /// DSA
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DSA", "DSA")]
            DSA,
            /// <summary>
            /// DSA export
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DSAEX", "DSAEX")]
            DSAEx,
            /// <summary>
            /// SANS CRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("SansCRD", "SANS")]
            SansCRD,
            /// <summary>
            /// Autre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Autre", "AUTRE")]
            Autre,
            [EnumMember]
            [EnumValueDescription("Acquit", "Acquit")]
            Acquit,
            [EnumMember]
            [EnumValueDescription("AcquittePaye", "AcquittePaye")]
            AcquittePaye,
            [EnumMember]
            [EnumValueDescription("Direct", "Direct")]
            Direct,
            [EnumMember]
            [EnumValueDescription("General", "General")]
            General,
            [EnumMember]
            [EnumValueDescription("RetourImp", "RetourImp")]
            RetourImp,
            [EnumMember]
            [EnumValueDescription("SIN", "SIN")]
            SIN,
            [EnumMember]
            [EnumValueDescription("SortieCRC", "SortieCRC")]
            SortieCRC,
            [EnumMember]
            [EnumValueDescription("SortieDepot", "SortieDepot")]
            SortieDepot,
            [EnumMember]
            [EnumValueDescription("Sous", "Sous")]
            Sous,
            [EnumMember]
            [EnumValueDescription("VinQPC", "VinQPC")]
            VinQPC,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("Vrac", "Vrac")]
            Vrac,
            [EnumMember]
            [EnumValueDescription("AvecAcquittementDAA", "AvecAcquittementDAA")]
            AvecAcquittementDAA,
            [EnumMember]
            [EnumValueDescription("R52", "R52")]
            R52,
            [EnumMember]
            [EnumValueDescription("SoumisAcciseDroitPaye", "SoumisAcciseDroitPaye")]
            SoumisAcciseDroitPaye,
            [EnumMember]
            [EnumValueDescription("R51", "R51")]
            R51,
            [EnumMember]
            [EnumValueDescription("R81", "R81")]
            R81,
            [EnumMember]
            [EnumValueDescription("Perso", "Perso")]
            Perso,
            [EnumMember]
            [EnumValueDescription("MiseAConsommationEnFR", "MiseAConsommationEnFR")]
            MiseAConsommationEnFR,
            [EnumMember]
            [EnumValueDescription("CommercialisationFR", "CommercialisationFR")]
            CommercialisationFR,
            [EnumMember]
            [EnumValueDescription("DAI", "DAI")]
            DAI,
            [EnumMember]
            [EnumValueDescription("DominanteVin", "DominanteVin")]
            DominanteVin,
            [EnumMember]
            [EnumValueDescription("Acquitte", "Acquitte")]
            Acquitte,
            [EnumMember]
            [EnumValueDescription("Detaillant", "Detaillant")]
            Detaillant,
            [EnumMember]
            [EnumValueDescription("NormalPriv", "NormalPriv")]
            NormalPriv,
            [EnumMember]
            [EnumValueDescription("Bouteille", "Bouteille")]
            Bouteille,
            [EnumMember]
            [EnumValueDescription("Expedition", "Expedition")]
            Expedition,
            [EnumMember]
            [EnumValueDescription("CRDP", "CRDP")]
            CRDP,
            [EnumMember]
            [EnumValueDescription("DansEtablissement", "DansEtablissement")]
            DansEtablissement,
            [EnumMember]
            [EnumValueDescription("ConsommationParticulier", "ConsommationParticulier")]
            ConsommationParticulier,
            [EnumMember]
            [EnumValueDescription("Facture", "Facture")]
            Facture,
            [EnumMember]
            [EnumValueDescription("ModeLogePapier", "ModeLogePapier")]
            ModeLogePapier,
            [EnumMember]
            [EnumValueDescription("EXO", "EXO")]
            EXO,
            [EnumMember]
            [EnumValueDescription("DAERev", "DAERev")]
            DAERev,
            [EnumMember]
            [EnumValueDescription("NormalPub", "NormalPub")]
            NormalPub,
            [EnumMember]
            [EnumValueDescription("CircuitReduit", "CircuitReduit")]
            CircuitReduit,
            [EnumMember]
            [EnumValueDescription("CRDDonneEnregistree", "CRDDonneEnregistree")]
            CRDDonneEnregistree,
            [EnumMember]
            [EnumValueDescription("AvecVisaCRD", "AvecVisaCRD")]
            AvecVisaCRD,
            [EnumMember]
            [EnumValueDescription("Normal", "Normal")]
            Normal,
            [EnumMember]
            [EnumValueDescription("ExpeditionVrac", "ExpeditionVrac")]
            ExpeditionVrac,
            [EnumMember]
            [EnumValueDescription("ExpeditionBouteille", "ExpeditionBouteille")]
            ExpeditionBouteille,
            [EnumMember]
            [EnumValueDescription("R53", "R53")]
            R53,
            [EnumMember]
            [EnumValueDescription("AccompagneTitreMvt", "AccompagneTitreMvt")]
            AccompagneTitreMvt,
            [EnumMember]
            [EnumValueDescription("ReprendSortieEuropeAvecTitreMvt", "ReprendSortieEuropeAvecTitreMvt")]
            ReprendSortieEuropeAvecTitreMvt,
            [EnumMember]
            [EnumValueDescription("ListeOrangeAvecTitreMvt", "ListeOrangeAvecTitreMvt")]
            ListeOrangeAvecTitreMvt,
            [EnumMember]
            [EnumValueDescription("APETOII", "APETOII")]
            APETOII,
            [EnumMember]
            [EnumValueDescription("DAC", "DAC")]
            DAC,
            [EnumMember]
            [EnumValueDescription("SIMPLE", "SIMPLE")]
            SIMPLE,
            [EnumMember]
            [EnumValueDescription("ALAlmba", "ALAlmba")]
            ALAlmba,
            [EnumMember]
            [EnumValueDescription("Empotage", "Empotage")]
            Empotage,
            [EnumMember]
            [EnumValueDescription("CommercialisationRistourneFR", "CommercialisationRistourneFR")]
            CommercialisationRistourneFR,
            [EnumMember]
            [EnumValueDescription("CommercialisationRemunerationFR", "CommercialisationRemunerationFR")]
            CommercialisationRemunerationFR,
            [EnumMember]
            [EnumValueDescription("CommercialisationHorsFR", "CommercialisationHorsFR")]
            CommercialisationHorsFR,
            [EnumMember]
            [EnumValueDescription("Lies_a_expedier", "Lies_a_expedier")]
            Lies_a_expedier,
            [EnumMember]
            [EnumValueDescription("AcciseHorsExport", "AcciseHorsExport")]
            AcciseHorsExport,
            [EnumMember]
            [EnumValueDescription("ExportQuitus", "ExportQuitus")]
            ExportQuitus,
            [EnumMember]
            [EnumValueDescription("Dca", "Dca")]
            Dca,
            [EnumMember]
            [EnumValueDescription("AvecAcquittementDSA", "AvecAcquittementDSA")]
            AvecAcquittementDSA,
            [EnumMember]
            [EnumValueDescription("SansAcquittementDAA", "SansAcquittementDAA")]
            SansAcquittementDAA,
            [EnumMember]
            [EnumValueDescription("ModeLogeCrdaMesureAnticipee", "ModeLogeCrdaMesureAnticipee")]
            ModeLogeCrdaMesureAnticipee,
            [EnumMember]
            [EnumValueDescription("RelDSA", "RelDSA")]
            RelDSA,
            [EnumMember]
            [EnumValueDescription("VinatierFrancaisPetitesDistilleries", "VinatierFrancaisPetitesDistilleries")]
            VinatierFrancaisPetitesDistilleries,
            [EnumMember]
            [EnumValueDescription("NonSoumisAccise", "NonSoumisAccise")]
            NonSoumisAccise,
            [EnumMember]
            [EnumValueDescription("SoumisAcciseJustifiee", "SoumisAcciseJustifiee")]
            SoumisAcciseJustifiee,
            // named by callers; no file shows its code
            Aucun,
            // named by callers (deposit in the cellar / overseas, which carry no movement document); no file shows their codes
            [EnumMember] [EnumValueDescription("DepotChai", "DepotChai")] DepotChai,
            [EnumMember] [EnumValueDescription("DepotOutreMer", "DepotOutreMer")] DepotOutreMer,
            // named by the associated-articles print (goods under capsule); no file shows its code: the next value
            [EnumValueDescription("SOUS_CRD", "SOUS_CRD")] SOUS_CRD = Aucun + 1,
            // named by the miscellaneous movements entry (015) (tastings for professionals, free tastings, unstrawing); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("DegustationPro", "DegustationPro")] DegustationPro = 72,
            [EnumMember] [EnumValueDescription("DegustationGratuite", "DegustationGratuite")] DegustationGratuite = 73,
            [EnumMember] [EnumValueDescription("Despaillage", "Despaillage")] Despaillage = 74,
        };
        #endregion

        #region ModePaieCapsEnum
        /// <summary>
        /// ModePaieCapsEnum
        /// </summary>
        public enum ModePaieCapsEnum
        {
            /// <summary>
            /// ACH
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACH", "ACH")]
            ACH,
            /// <summary>
            /// ACHFM
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACHFM", "ACHFM")]
            ACHFM,
            /// <summary>
            /// APP
            /// </summary>
            [EnumMember]
            [EnumValueDescription("APP", "APP")]
            APP,
            /// <summary>
            /// COM
            /// </summary>
            [EnumMember]
            [EnumValueDescription("COM", "COM")]
            COM,
            [EnumMember]
            [EnumValueDescription("EnlevementSVCSite", "EnlevementSVCSite")]
            EnlevementSVCSite,
            [EnumMember]
            [EnumValueDescription("EnlevementSvcTransporteur", "EnlevementSvcTransporteur")]
            EnlevementSvcTransporteur,
            [EnumMember]
            [EnumValueDescription("Paye", "Paye")]
            Paye,
            [EnumMember]
            [EnumValueDescription("RemiseDirecte", "RemiseDirecte")]
            RemiseDirecte,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("ACQUIT_CHEZVIT", "ACQUIT_CHEZVIT")]
            ACQUIT_CHEZVIT,
            [EnumMember]
            [EnumValueDescription("Commercialisation", "Commercialisation")]
            Commercialisation,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("PaiementDroit", "PaiementDroit")]
            PaiementDroit,
            [EnumMember]
            [EnumValueDescription("CapsuleEnLivv", "CapsuleEnLivv")]
            CapsuleEnLivv,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Klopfung", "Klopfung")]
            Klopfung,
            [EnumMember]
            [EnumValueDescription("MiseEnBouteille", "MiseEnBouteille")]
            MiseEnBouteille,
            [EnumMember]
            [EnumValueDescription("PaiementEnlevement", "PaiementEnlevement")]
            PaiementEnlevement,
            [EnumMember]
            [EnumValueDescription("Sortie", "Sortie")]
            Sortie,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("Aucun", "Aucun")] Aucun,
            [EnumMember] [EnumValueDescription("AucunPaiement", "AucunPaiement")] AucunPaiement,
            [EnumMember] [EnumValueDescription("CapsDegPrAv", "CapsDegPrAv")] CapsDegPrAv,
            [EnumMember] [EnumValueDescription("CapsDegPrime", "CapsDegPrime")] CapsDegPrime,
            [EnumMember] [EnumValueDescription("CapsPayees", "CapsPayees")] CapsPayees,
            [EnumMember] [EnumValueDescription("Livraison", "Livraison")] Livraison,
            [EnumMember] [EnumValueDescription("MiseEnCave", "MiseEnCave")] MiseEnCave,
            [EnumMember] [EnumValueDescription("PayeAS", "PayeAS")] PayeAS,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("BonLivraison", "BonLivraison")] BonLivraison,
            // No file shows the code of the member below (ProduitDAL of part 014 reads it): its name stands as its code.
            [EnumMember] [EnumValueDescription("AuMomentCession", "AuMomentCession")] AuMomentCession,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("AppliqueSurCRDAutre", "AppliqueSurCRDAutre")] AppliqueSurCRDAutre,
            [EnumMember] [EnumValueDescription("Appro", "Appro")] Appro,
            [EnumMember] [EnumValueDescription("ApproEtLivraison", "ApproEtLivraison")] ApproEtLivraison,
            [EnumMember] [EnumValueDescription("CompteCapsPhy", "CompteCapsPhy")] CompteCapsPhy,
            [EnumMember] [EnumValueDescription("Gratuite", "Gratuite")] Gratuite,
            [EnumMember] [EnumValueDescription("SortieCapsPhyAlPapcPlein", "SortieCapsPhyAlPapcPlein")] SortieCapsPhyAlPapcPlein,
            EnsembleDesLots,
            Suspendu,
            // named by callers; no file shows its code
            PaiementAuMoment,
            // named by the inventory entry; no file shows its code
            ParProduit,
            // named by the capsule purchase entry (015); no file shows its code
            [EnumMember] [EnumValueDescription("Capsule", "Capsule")] Capsule,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("Apposition", "Apposition")] Apposition = 37,
            // named by the re-entry (015: capsules paid by a third party); no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("TiersPayeur", "TiersPayeur")] TiersPayeur = 38,
            // named by the family tasting entry (015); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("ArticleDefautDeDgstn", "ArticleDefautDeDgstn")] ArticleDefautDeDgstn = 39,
            [EnumMember] [EnumValueDescription("Casier", "Casier")] Casier = 40,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its code
            [EnumMember] [EnumValueDescription("PaiementObligatoire", "PaiementObligatoire")] PaiementObligatoire = 41,
            // named by the miscellaneous movements entry (015) (capsules paid at bottling); no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("MiseABouteille", "MiseABouteille")] MiseABouteille = 42,
            // named by the dressing entry (015): capsules paid at apposition, the code EntrFiscRules compares with (APP)
            PaiementApposition = APP,
        };
        #endregion

        #region MvtComptaMatNature
        /// <summary>
        /// MvtComptaMatNature
        /// </summary>
        [Lanlavik.Data.EnumDescription("ReferenceResources.GCComptaMat.MvtComptaMatNature")]
        public enum MvtComptaMatNature
        {
            /// <summary>
            /// PerteLies
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERLI", "PERLI")]
            PerteLies,
            /// <summary>
            /// MiseBT
            /// </summary>
            [EnumMember]
            [EnumValueDescription("EMBOU", "EMBOU")]
            MiseBT,
            /// <summary>
            /// Recolte
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RECOL", "RECOL")]
            Recolte,
            /// <summary>
            /// Apposition
            /// </summary>
            [EnumMember]
            [EnumValueDescription("APPOS", "APPOS")]
            Apposition,
            /// <summary>
            /// DocVente
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DOCVT", "DOCVT")]
            DocVente,
            /// <summary>
            /// DocAchat
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DOCAC", "DOCAC")]
            DocAchat,
            /// <summary>
            /// TransfertDepot
            /// </summary>
            [EnumMember]
            [EnumValueDescription("TRFDP", "TRFDP")]
            TransfertDepot,
            /// <summary>
            /// BlocageQualite
            /// </summary>
            [EnumMember]
            [EnumValueDescription("BQQUA", "BQQUA")]
            BlocageQualite,
            /// <summary>
            /// BlocageWarrant
            /// </summary>
            [EnumMember]
            [EnumValueDescription("BQWAR", "BQWAR")]
            BlocageWarrant,
            /// <summary>
            /// Degustation
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DEGUS", "DEGUS")]
            Degustation,
            /// <summary>
            /// ConsoFamiliale
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CONSO", "CONSO")]
            ConsoFamiliale,
            /// <summary>
            /// Chaptalisation
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CHAPT", "CHAPT")]
            Chaptalisation,
            /// <summary>
            /// EntreeVSI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ENVSI", "ENVSI")]
            EntreeVSI,
            /// <summary>
            /// EntreeVCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ENVCI", "ENVCI")]
            EntreeVCI,
            /// <summary>
            /// ReceptionCapsule
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RCAPS", "RCAPS")]
            ReceptionCapsule,
            /// <summary>
            /// Autre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AUTRE", "AUTRE")]
            Autre,
            /// <summary>
            /// AchatSucre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACHSU", "ACHSU")]
            AchatSucre,
            /// <summary>
            /// CapsuleDestruction
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CAPDE", "CAPDE")]
            CapsuleDestruction,
            /// <summary>
            /// Envoi Elaboration EffervescentEnum
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ENVEF", "ENVEF")]
            EnvoiElaborationVinEffervescents,
            /// <summary>
            /// Retour Elaboration EffervescentEnum
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REVEF", "REVEF")]
            RetourElaborationVinEffervescent,
            /// <summary>
            /// EnvoiDistillation
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ENDIS", "ENDIS")]
            EnvoiDistillation,
            /// <summary>
            /// RetourDistillation
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REDIS", "REDIS")]
            RetourDistillation,
            /// <summary>
            /// EnvoiEmbouteillage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ENEMB", "ENEMB")]
            EnvoiEmbouteillage,
            /// <summary>
            /// RetourEmbouteillage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REEMB", "REEMB")]
            RetourEmbouteillage,
            /// <summary>
            /// EnvoiAutreTravailAFacon
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ENAUT", "ENAUT")]
            EnvoiAutreTravailAFacon,
            /// <summary>
            /// RetourAutreTravailAFacon
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REAUT", "REAUT")]
            RetourAutreTravailAFacon,
            /// <summary>
            /// RetourTravailAFaconPourUnTiers
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RTTIE", "RTTIE")]
            RetourTravailAFaconPourUnTiers,
            /// <summary>
            /// ReceptionTravailAFaconPourUnTiers
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RCTIE", "RCTIE")]
            ReceptionTravailAFaconPourUnTiers,
            /// <summary>
            /// Achat5Pourcent
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACH5P", "ACH5P")]
            Achat5Pourcent,
            /// <summary>
            /// DecondiBt
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DECBT", "DECBT")]
            DecondiBt,
            /// <summary>
            /// PerteDeconditionnement
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERDE", "PERDE")]
            PerteDeconditionnement,
            /// <summary>
            /// Achat
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACHAT", "ACHAT")]
            Achat,
            /// <summary>
            /// ChangementDeCompte
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CHCPT", "CHCPT")]
            ChangementDeCompte,
            /// <summary>
            /// DistillationADomicile
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DISDO", "DISDO")]
            DistillationADomicile,
            /// <summary>
            /// Reduction
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REDUC", "REDUC")]
            Reduction,
            /// <summary>
            /// DestructionVSI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DEVSI", "DEVSI")]
            DestructionVSI,
            /// <summary>
            /// LiberationVCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("LIVCI", "LIVCI")]
            LiberationVCI,
            /// <summary>
            /// DestructionVCIQualitatif
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DEVCI", "DEVCI")]
            DestructionVCIQualitatif,
            /// <summary>
            /// DestructionVCIEcheance
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DEVCE", "DEVCE")]
            DestructionVCIEcheance,
            /// <summary>
            /// Mutage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MUTAG", "MUTAG")]
            Mutage,
            /// <summary>
            /// Reintegration
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REINT", "REINT")]
            Reintegration,
            /// <summary>
            /// EmbouteillageCidre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("EMBCI", "EMBCI")]
            EmbouteillageCidre,
            /// <summary>
            /// Revendication
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REVEN", "REVEN")]
            Revendication,
            /// <summary>
            /// Bailleur
            /// </summary>
            [EnumMember]
            [EnumValueDescription("BAILL", "BAILL")]
            Bailleur,
            /// <summary>
            /// Relogement
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RELOG", "RELOG")]
            Relogement,
            /// <summary>
            /// Declassement
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DECLA", "DECLA")]
            Declassement,
            /// <summary>
            /// Repli
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REPLI", "REPLI")]
            Repli,
            /// <summary>
            /// PerteElaboration
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PEREL", "PEREL")]
            PerteElaboration,
            /// <summary>
            /// PerteCasse
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERCA", "PERCA")]
            PerteCasse,
            /// <summary>
            /// PerteDouane
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERDO", "PERDO")]
            PerteDouane,
            /// <summary>
            /// PerteDivers
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERDI", "PERDI")]
            PerteDivers,
            /// <summary>
            /// PerteStockage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERST", "PERST")]
            PerteStockage,
            /// <summary>
            /// PerteManipulation
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERMA", "PERMA")]
            PerteManipulation,
            /// <summary>
            /// PerteMiseEnBouteilles
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERMI", "PERMI")]
            PerteMiseEnBouteilles,
            /// <summary>
            /// Fabrication
            /// </summary>
            [EnumMember]
            [EnumValueDescription("FABRI", "FABRI")]
            Fabrication,
            /// <summary>
            /// FabricationSousUTI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("FAUTI", "FAUTI")]
            FabricationSousUTI,
            /// <summary>
            /// Inventaire
            /// </summary>
            [EnumMember]
            [EnumValueDescription("INV", "INV")]
            Inventaire,
            /// <summary>
            /// TirageLiqueur
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MBLIQ", "MBLIQ")]
            TirageLiqueur,
            /// <summary>
            /// TirageMCR
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MBMCR", "MBMCR")]
            TirageMCR,
            /// <summary>
            /// Apport
            /// </summary>
            [EnumMember]
            [EnumValueDescription("APPOR", "APPOR")]
            Apport,
            /// <summary>
            /// Assemblage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ASSEM", "ASSEM")]
            Assemblage,
            /// <summary>
            /// Sortie
            /// </summary>
            [EnumMember]
            [EnumValueDescription("SORTI", "SORTI")]
            Sortie,
            /// <summary>
            /// Transfert
            /// </summary>
            [EnumMember]
            [EnumValueDescription("TRANS", "TRANS")]
            Transfert,
            /// <summary>
            /// ChangementPdt
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CHGTP", "CHGTP")]
            ChangementPdt,
            /// <summary>
            /// Ecart
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ECART", "ECART")]
            Ecart,
            /// <summary>
            /// Remplissage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("REMPL", "REMPL")]
            Remplissage,
            /// <summary>
            /// Coupage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("COUPA", "COUPA")]
            Coupage,
            /// <summary>
            /// RemplacementVCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RPVCI", "RPVCI")]
            RemplacementVCI,
            /// <summary>
            /// ComplementRecolteVCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RCVCI", "RCVCI")]
            ComplementRecolteVCI,
            /// <summary>
            /// SubstutitionQualVCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("SQVCI", "SQVCI")]
            SubstutitionQualVCI,
            /// <summary>
            /// RevendicationVCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RVVCI", "RVVCI")]
            RevendicationVCI,
            /// <summary>
            /// DistillerieLies
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DISPD", "DISPD")]
            DistillerieLies,
            /// <summary>
            /// ReintegrationDocument
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DOCRE", "DOCRE")]
            ReintegrationDocument,
            /// <summary>
            /// Habillage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("HABIL", "HABIL")]
            Habillage,
            /// <summary>
            /// OperationOeno
            /// </summary>
            [EnumMember]
            [EnumValueDescription("OPOEN", "OPOEN")]
            OperationOeno,
            /// <summary>
            /// ReceptionFournitures
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RFOUR", "RFOUR")]
            ReceptionFournitures,
            /// <summary>
            /// ProductionBiere
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PROBI", "PROBI")]
            ProductionBiere,
            /// <summary>
            /// FonteSucre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("FONTE", "FONTE")]
            FonteSucre,
            /// <summary>
            /// Degorgement
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DEGOR", "DEGOR")]
            Degorgement,
            /// <summary>
            /// VenteAvecCRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VACRD", "VACRD")]
            VenteAvecCRD,
            /// <summary>
            /// VenteNegoceSansCRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VNESC", "VNESC")]
            VenteNegoceSansCRD,
            /// <summary>
            /// VenteFranceSansCRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VFRSC", "VFRSC")]
            VenteFranceSansCRD,
            /// <summary>
            /// VenteUEAvecCRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VUEAC", "VUEAC")]
            VenteUEAvecCRD,
            /// <summary>
            /// VenteHUEAvecCRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VHUAC", "VHUAC")]
            VenteHUEAvecCRD,
            /// <summary>
            /// VenteUESansCRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VUESC", "VUESC")]
            VenteUESansCRD,
            /// <summary>
            /// VenteHUESansCRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VHUSC", "VHUSC")]
            VenteHUESansCRD,
            /// <summary>
            /// VenteVinsClairs
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VVCLA", "VVCLA")]
            VenteVinsClairs,
            /// <summary>
            /// TransfertCommercialisable
            /// </summary>
            [EnumMember]
            [EnumValueDescription("TRCOM", "TRCOM")]
            TransfertCommercialisable,
            /// <summary>
            /// Reconditionnement
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RECON", "RECON")]
            Reconditionnement,
            /// <summary>
            /// Manipulation
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MANIP", "MANIP")]
            Manipulation,
            /// <summary>
            /// ReintegrationCooperative
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RECOO", "RECOO")]
            ReintegrationCooperative,
            [EnumMember]
            [EnumValueDescription("CompensationDRM", "CompensationDRM")]
            CompensationDRM,
            [EnumMember]
            [EnumValueDescription("CreationAchatLogé", "CreationAchatLogé")]
            CreationAchatLogé,
            [EnumMember]
            [EnumValueDescription("Depot", "Depot")]
            Depot,
            [EnumMember]
            [EnumValueDescription("EntreeCompensationDRM", "EntreeCompensationDRM")]
            EntreeCompensationDRM,
            [EnumMember]
            [EnumValueDescription("EntréeSursisdetaxationtransfertObt", "EntréeSursisdetaxationtransfertObt")]
            EntréeSursisdetaxationtransfertObt,
            [EnumMember]
            [EnumValueDescription("EntréeTransfertInterneccessionetAchat", "EntréeTransfertInterneccessionetAchat")]
            EntréeTransfertInterneccessionetAchat,
            [EnumMember]
            [EnumValueDescription("ModifConditionnementBulk", "ModifConditionnementBulk")]
            ModifConditionnementBulk,
            [EnumMember]
            [EnumValueDescription("PertesNonReconduites", "PertesNonReconduites")]
            PertesNonReconduites,
            [EnumMember]
            [EnumValueDescription("SortieCapsulesitePreneur", "SortieCapsulesitePreneur")]
            SortieCapsulesitePreneur,
            [EnumMember]
            [EnumValueDescription("TransfertEntreRegistreOuvert", "TransfertEntreRegistreOuvert")]
            TransfertEntreRegistreOuvert,
            [EnumMember]
            [EnumValueDescription("TransfertSVCEnlevementRCAsurSite", "TransfertSVCEnlevementRCAsurSite")]
            TransfertSVCEnlevementRCAsurSite,
            [EnumMember]
            [EnumValueDescription("TransfertSVCEnlevementsurSite", "TransfertSVCEnlevementsurSite")]
            TransfertSVCEnlevementsurSite,
            [EnumMember]
            [EnumValueDescription("Vente", "Vente")]
            Vente,
            [EnumMember]
            [EnumValueDescription("VenteCapsulée", "VenteCapsulée")]
            VenteCapsulée,
            [EnumMember]
            [EnumValueDescription("VenteCapsuléeB", "VenteCapsuléeB")]
            VenteCapsuléeB,
            [EnumMember]
            [EnumValueDescription("VenteCapsuleeLoge", "VenteCapsuleeLoge")]
            VenteCapsuleeLoge,
            [EnumMember]
            [EnumValueDescription("VenteCapsuleeLogeB", "VenteCapsuleeLogeB")]
            VenteCapsuleeLogeB,
            [EnumMember]
            [EnumValueDescription("VenteCapsuleeVrac", "VenteCapsuleeVrac")]
            VenteCapsuleeVrac,
            [EnumMember]
            [EnumValueDescription("VenteCapsuleeVracB", "VenteCapsuleeVracB")]
            VenteCapsuleeVracB,
            [EnumMember]
            [EnumValueDescription("VenteEnVrac", "VenteEnVrac")]
            VenteEnVrac,
            [EnumMember]
            [EnumValueDescription("VenteEnVracB", "VenteEnVracB")]
            VenteEnVracB,
            [EnumMember]
            [EnumValueDescription("VidangesAutres", "VidangesAutres")]
            VidangesAutres,
            [EnumMember]
            [EnumValueDescription("VidangesAutres2", "VidangesAutres2")]
            VidangesAutres2,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("Perte", "Perte")]
            Perte,
            [EnumMember]
            [EnumValueDescription("AutreEntreeSansPaiementDroit", "AutreEntreeSansPaiementDroit")]
            AutreEntreeSansPaiementDroit,
            [EnumMember]
            [EnumValueDescription("VentUE", "VentUE")]
            VentUE,
            [EnumMember]
            [EnumValueDescription("ManquantSurPlace", "ManquantSurPlace")]
            ManquantSurPlace,
            [EnumMember]
            [EnumValueDescription("RevendicationCIVL", "RevendicationCIVL")]
            RevendicationCIVL,
            [EnumMember]
            [EnumValueDescription("Commercialisation", "Commercialisation")]
            Commercialisation,
            [EnumMember]
            [EnumValueDescription("Destruction", "Destruction")]
            Destruction,
            [EnumMember]
            [EnumValueDescription("TransfertA", "TransfertA")]
            TransfertA,
            [EnumMember]
            [EnumValueDescription("RecoltePrDistilAchat5P", "RecoltePrDistilAchat5P")]
            RecoltePrDistilAchat5P,
            [EnumMember]
            [EnumValueDescription("MouvementDivers", "MouvementDivers")]
            MouvementDivers,
            [EnumMember]
            [EnumValueDescription("TravailFacon", "TravailFacon")]
            TravailFacon,
            [EnumMember]
            [EnumValueDescription("AchatVinEnDroit", "AchatVinEnDroit")]
            AchatVinEnDroit,
            [EnumMember]
            [EnumValueDescription("TransAutreApp", "TransAutreApp")]
            TransAutreApp,
            [EnumMember]
            [EnumValueDescription("ExpeditionLogementOuContenantProprietaireSans", "ExpeditionLogementOuContenantProprietaireSans")]
            ExpeditionLogementOuContenantProprietaireSans,
            [EnumMember]
            [EnumValueDescription("TransfertAuxAcquitS", "TransfertAuxAcquitS")]
            TransfertAuxAcquitS,
            [EnumMember]
            [EnumValueDescription("ConstatInventaireStockPhysique", "ConstatInventaireStockPhysique")]
            ConstatInventaireStockPhysique,
            [EnumMember]
            [EnumValueDescription("RecoltePrDistilRevendication", "RecoltePrDistilRevendication")]
            RecoltePrDistilRevendication,
            [EnumMember]
            [EnumValueDescription("RecoltePrVinif5bisRevendication", "RecoltePrVinif5bisRevendication")]
            RecoltePrVinif5bisRevendication,
            [EnumMember]
            [EnumValueDescription("RelogementProduit", "RelogementProduit")]
            RelogementProduit,
            [EnumMember]
            [EnumValueDescription("Circulation", "Circulation")]
            Circulation,
            [EnumMember]
            [EnumValueDescription("Vinage", "Vinage")]
            Vinage,
            [EnumMember]
            [EnumValueDescription("MiseBouteille", "MiseBouteille")]
            MiseBouteille,
            [EnumMember]
            [EnumValueDescription("MouvementAvecTransformation", "MouvementAvecTransformation")]
            MouvementAvecTransformation,
            [EnumMember]
            [EnumValueDescription("Coulant", "Coulant")]
            Coulant,
            [EnumMember]
            [EnumValueDescription("INVENTAIRE_MOD2", "INVENTAIRE_MOD2")]
            INVENTAIRE_MOD2,
            [EnumMember]
            [EnumValueDescription("VCIPrelevement", "VCIPrelevement")]
            VCIPrelevement,
            [EnumMember]
            [EnumValueDescription("VCIRajoutANSA", "VCIRajoutANSA")]
            VCIRajoutANSA,
            [EnumMember]
            [EnumValueDescription("VCIRenouvellementJugeBraguet", "VCIRenouvellementJugeBraguet")]
            VCIRenouvellementJugeBraguet,
            [EnumMember]
            [EnumValueDescription("VCIRenouvellementConstitue", "VCIRenouvellementConstitue")]
            VCIRenouvellementConstitue,
            [EnumMember]
            [EnumValueDescription("VCIRajoutCourant", "VCIRajoutCourant")]
            VCIRajoutCourant,
            [EnumMember]
            [EnumValueDescription("VCIRenouvellement", "VCIRenouvellement")]
            VCIRenouvellement,
            [EnumMember]
            [EnumValueDescription("MouvementDiversManipulation", "MouvementDiversManipulation")]
            MouvementDiversManipulation,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_RETOUR_DISTILLATION", "TravailAFacon_RETOUR_DISTILLATION")]
            TravailAFacon_RETOUR_DISTILLATION,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_RETOUR_ELABORATION_VIN_EFFERVESCENT", "TravailAFacon_RETOUR_ELABORATION_VIN_EFFERVESCENT")]
            TravailAFacon_RETOUR_ELABORATION_VIN_EFFERVESCENT,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_RETOUR_VINIFICATION", "TravailAFacon_RETOUR_VINIFICATION")]
            TravailAFacon_RETOUR_VINIFICATION,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_RETOUR_AUTRE_TRAVAIL_A_FACON", "TravailAFacon_RETOUR_AUTRE_TRAVAIL_A_FACON")]
            TravailAFacon_RETOUR_AUTRE_TRAVAIL_A_FACON,
            [EnumMember]
            [EnumValueDescription("SortiePourAutoconsommation", "SortiePourAutoconsommation")]
            SortiePourAutoconsommation,
            [EnumMember]
            [EnumValueDescription("FabricationDistillationDistillatActualise", "FabricationDistillationDistillatActualise")]
            FabricationDistillationDistillatActualise,
            [EnumMember]
            [EnumValueDescription("EntreeParticulierVinSuspendu", "EntreeParticulierVinSuspendu")]
            EntreeParticulierVinSuspendu,
            [EnumMember]
            [EnumValueDescription("DeficitInventaire", "DeficitInventaire")]
            DeficitInventaire,
            [EnumMember]
            [EnumValueDescription("TrfeChatIntialïséActionnaire", "TrfeChatIntialïséActionnaire")]
            TrfeChatIntialïséActionnaire,
            [EnumMember]
            [EnumValueDescription("EntréeVrgTransferEntitédéclarant", "EntréeVrgTransferEntitédéclarant")]
            EntréeVrgTransferEntitédéclarant,
            [EnumMember]
            [EnumValueDescription("AchatvrgeCithareprisemouMob", "AchatvrgeCithareprisemouMob")]
            AchatvrgeCithareprisemouMob,
            [EnumMember]
            [EnumValueDescription("VinSansDroitsPayesAchat", "VinSansDroitsPayesAchat")]
            VinSansDroitsPayesAchat,
            [EnumMember]
            [EnumValueDescription("VinSansDroitsPaye__AchatVinSansDroitsPaye", "VinSansDroitsPaye__AchatVinSansDroitsPaye")]
            VinSansDroitsPaye__AchatVinSansDroitsPaye,
            [EnumMember]
            [EnumValueDescription("ReintTransportInterneTotalAvecRechargement", "ReintTransportInterneTotalAvecRechargement")]
            ReintTransportInterneTotalAvecRechargement,
            [EnumMember]
            [EnumValueDescription("ReintTransportInterneAvecRechargement", "ReintTransportInterneAvecRechargement")]
            ReintTransportInterneAvecRechargement,
            [EnumMember]
            [EnumValueDescription("Autre_mouvement", "Autre_mouvement")]
            Autre_mouvement,
            [EnumMember]
            [EnumValueDescription("PerteMortalite", "PerteMortalite")]
            PerteMortalite,
            [EnumMember]
            [EnumValueDescription("VentNic", "VentNic")]
            VentNic,
            [EnumMember]
            [EnumValueDescription("Transfertnic", "Transfertnic")]
            Transfertnic,
            [EnumMember]
            [EnumValueDescription("Entree", "Entree")]
            Entree,
            [EnumMember]
            [EnumValueDescription("TransfertCompte", "TransfertCompte")]
            TransfertCompte,
            [EnumMember]
            [EnumValueDescription("TransfertSite", "TransfertSite")]
            TransfertSite,
            [EnumMember]
            [EnumValueDescription("RepliSus", "RepliSus")]
            RepliSus,
            [EnumMember]
            [EnumValueDescription("DiversSortieModShSus", "DiversSortieModShSus")]
            DiversSortieModShSus,
            [EnumMember]
            [EnumValueDescription("TransfertChangementClassificationPaiementProduit", "TransfertChangementClassificationPaiementProduit")]
            TransfertChangementClassificationPaiementProduit,
            [EnumMember]
            [EnumValueDescription("ConditionnementPresentationDifferente", "ConditionnementPresentationDifferente")]
            ConditionnementPresentationDifferente,
            [EnumMember]
            [EnumValueDescription("MutageVinsDoux", "MutageVinsDoux")]
            MutageVinsDoux,
            [EnumMember]
            [EnumValueDescription("FabricationAvecProductionAlcool", "FabricationAvecProductionAlcool")]
            FabricationAvecProductionAlcool,
            [EnumMember]
            [EnumValueDescription("RevendicationAdg", "RevendicationAdg")]
            RevendicationAdg,
            [EnumMember]
            [EnumValueDescription("MouvementsDiversAcquittes", "MouvementsDiversAcquittes")]
            MouvementsDiversAcquittes,
            [EnumMember]
            [EnumValueDescription("MouvementsDiversSuspendus", "MouvementsDiversSuspendus")]
            MouvementsDiversSuspendus,
            [EnumMember]
            [EnumValueDescription("DestructionDeVinSansCirculation", "DestructionDeVinSansCirculation")]
            DestructionDeVinSansCirculation,
            [EnumMember]
            [EnumValueDescription("AjoutIngredients", "AjoutIngredients")]
            AjoutIngredients,
            [EnumMember]
            [EnumValueDescription("Melange", "Melange")]
            Melange,
            [EnumMember]
            [EnumValueDescription("RetourATravailAFacon", "RetourATravailAFacon")]
            RetourATravailAFacon,
            [EnumMember]
            [EnumValueDescription("EnvoiATravailAFacon", "EnvoiATravailAFacon")]
            EnvoiATravailAFacon,
            [EnumMember]
            [EnumValueDescription("ReceptionDeTravailAFacon", "ReceptionDeTravailAFacon")]
            ReceptionDeTravailAFacon,
            [EnumMember]
            [EnumValueDescription("DestructionSurPredecaveDeBoisson", "DestructionSurPredecaveDeBoisson")]
            DestructionSurPredecaveDeBoisson,
            [EnumMember]
            [EnumValueDescription("ReplacementsuspensionProduit", "ReplacementsuspensionProduit")]
            ReplacementsuspensionProduit,
            [EnumMember]
            [EnumValueDescription("ReplacementsuspensionEmballage", "ReplacementsuspensionEmballage")]
            ReplacementsuspensionEmballage,
            [EnumMember]
            [EnumValueDescription("ManipulationCommerciale", "ManipulationCommerciale")]
            ManipulationCommerciale,
            [EnumMember]
            [EnumValueDescription("EntreeTravailAFaconDistil", "EntreeTravailAFaconDistil")]
            EntreeTravailAFaconDistil,
            [EnumMember]
            [EnumValueDescription("EntreeTravailAFaconEmbou", "EntreeTravailAFaconEmbou")]
            EntreeTravailAFaconEmbou,
            [EnumMember]
            [EnumValueDescription("SortieTravailAFaconDistil", "SortieTravailAFaconDistil")]
            SortieTravailAFaconDistil,
            [EnumMember]
            [EnumValueDescription("SortieTravailAFaconEmbou", "SortieTravailAFaconEmbou")]
            SortieTravailAFaconEmbou,
            [EnumMember]
            [EnumValueDescription("EvaporationCreation", "EvaporationCreation")]
            EvaporationCreation,
            [EnumMember]
            [EnumValueDescription("J_EnVCI", "J_EnVCI")]
            J_EnVCI,
            [EnumMember]
            [EnumValueDescription("K_deVCI", "K_deVCI")]
            K_deVCI,
            [EnumMember]
            [EnumValueDescription("L_VCIenVCI", "L_VCIenVCI")]
            L_VCIenVCI,
            [EnumMember]
            [EnumValueDescription("AchatTVA", "AchatTVA")]
            AchatTVA,
            [EnumMember]
            [EnumValueDescription("ChgtCompteFournisseur", "ChgtCompteFournisseur")]
            ChgtCompteFournisseur,
            [EnumMember]
            [EnumValueDescription("ChgtCompteFournisseurDI", "ChgtCompteFournisseurDI")]
            ChgtCompteFournisseurDI,
            [EnumMember]
            [EnumValueDescription("InternChantierEntree", "InternChantierEntree")]
            InternChantierEntree,
            [EnumMember]
            [EnumValueDescription("ReintegrationSortieOrigine", "ReintegrationSortieOrigine")]
            ReintegrationSortieOrigine,
            [EnumMember]
            [EnumValueDescription("ReintegrationSortieAvecCompTaxee", "ReintegrationSortieAvecCompTaxee")]
            ReintegrationSortieAvecCompTaxee,
            [EnumMember]
            [EnumValueDescription("ReintegrationSortieSansCompTaxee", "ReintegrationSortieSansCompTaxee")]
            ReintegrationSortieSansCompTaxee,
            [EnumMember]
            [EnumValueDescription("CoupageEntreeRetour", "CoupageEntreeRetour")]
            CoupageEntreeRetour,
            [EnumMember]
            [EnumValueDescription("FabricationAChaud", "FabricationAChaud")]
            FabricationAChaud,
            [EnumMember]
            [EnumValueDescription("RecoltePrVinif5bisAchat5P", "RecoltePrVinif5bisAchat5P")]
            RecoltePrVinif5bisAchat5P,
            [EnumMember]
            [EnumValueDescription("DestructionVCI", "DestructionVCI")]
            DestructionVCI,
            [EnumMember]
            [EnumValueDescription("SortieTaxable", "SortieTaxable")]
            SortieTaxable,
            [EnumMember]
            [EnumValueDescription("ReintegrationASortie", "ReintegrationASortie")]
            ReintegrationASortie,
            [EnumMember]
            [EnumValueDescription("DegustationDemonstration", "DegustationDemonstration")]
            DegustationDemonstration,
            [EnumMember]
            [EnumValueDescription("ReechantillonageDemonstration", "ReechantillonageDemonstration")]
            ReechantillonageDemonstration,
            [EnumMember]
            [EnumValueDescription("ImportTAF", "ImportTAF")]
            ImportTAF,
            [EnumMember]
            [EnumValueDescription("Import", "Import")]
            Import,
            [EnumMember]
            [EnumValueDescription("Correction", "Correction")]
            Correction,
            [EnumMember]
            [EnumValueDescription("MelangeMport", "MelangeMport")]
            MelangeMport,
            [EnumMember]
            [EnumValueDescription("ConditionneFini", "ConditionneFini")]
            ConditionneFini,
            [EnumMember]
            [EnumValueDescription("PertesApresMvt", "PertesApresMvt")]
            PertesApresMvt,
            [EnumMember]
            [EnumValueDescription("ProduitFini", "ProduitFini")]
            ProduitFini,
            [EnumMember]
            [EnumValueDescription("TransfoCPetVPF", "TransfoCPetVPF")]
            TransfoCPetVPF,
            [EnumMember]
            [EnumValueDescription("DiversSortie", "DiversSortie")]
            DiversSortie,
            [EnumMember]
            [EnumValueDescription("CONSOMMATION_ACQUITTES", "CONSOMMATION_ACQUITTES")]
            CONSOMMATION_ACQUITTES,
            [EnumMember]
            [EnumValueDescription("CONSOMMATION_ACQUITTES_ETHYLOTEST", "CONSOMMATION_ACQUITTES_ETHYLOTEST")]
            CONSOMMATION_ACQUITTES_ETHYLOTEST,
            [EnumMember]
            [EnumValueDescription("ACHATS", "ACHATS")]
            ACHATS,
            [EnumMember]
            [EnumValueDescription("CESSION", "CESSION")]
            CESSION,
            [EnumMember]
            [EnumValueDescription("MUTATIONS_INTERNES", "MUTATIONS_INTERNES")]
            MUTATIONS_INTERNES,
            [EnumMember]
            [EnumValueDescription("EXCEDENT", "EXCEDENT")]
            EXCEDENT,
            [EnumMember]
            [EnumValueDescription("DIVERS_ENTREES", "DIVERS_ENTREES")]
            DIVERS_ENTREES,
            [EnumMember]
            [EnumValueDescription("DIVERS_ENTREES_PARITE", "DIVERS_ENTREES_PARITE")]
            DIVERS_ENTREES_PARITE,
            [EnumMember]
            [EnumValueDescription("DIVERS_ENTREES_RESERVE_MDR", "DIVERS_ENTREES_RESERVE_MDR")]
            DIVERS_ENTREES_RESERVE_MDR,
            [EnumMember]
            [EnumValueDescription("DESTRUCTION_PERTE_ACCIDENT_MANQUANT", "DESTRUCTION_PERTE_ACCIDENT_MANQUANT")]
            DESTRUCTION_PERTE_ACCIDENT_MANQUANT,
            [EnumMember]
            [EnumValueDescription("CHANGEMENT_DENOMINATION", "CHANGEMENT_DENOMINATION")]
            CHANGEMENT_DENOMINATION,
            [EnumMember]
            [EnumValueDescription("STOCK_INITIAL", "STOCK_INITIAL")]
            STOCK_INITIAL,
            [EnumMember]
            [EnumValueDescription("BRASSAGE", "BRASSAGE")]
            BRASSAGE,
            [EnumMember]
            [EnumValueDescription("MAJORATION", "MAJORATION")]
            MAJORATION,
            [EnumMember]
            [EnumValueDescription("EXPEDITION", "EXPEDITION")]
            EXPEDITION,
            [EnumMember]
            [EnumValueDescription("EXPJETABUE", "EXPJETABUE")]
            EXPJETABUE,
            [EnumMember]
            [EnumValueDescription("LIVRAISON", "LIVRAISON")]
            LIVRAISON,
            [EnumMember]
            [EnumValueDescription("SORTIEALCOOL", "SORTIEALCOOL")]
            SORTIEALCOOL,
            [EnumMember]
            [EnumValueDescription("PERTE", "PERTE")]
            PERTE,
            [EnumMember]
            [EnumValueDescription("FILTRAGE", "FILTRAGE")]
            FILTRAGE,
            [EnumMember]
            [EnumValueDescription("ENTREE", "ENTREE")]
            ENTREE,
            [EnumMember]
            [EnumValueDescription("PERTEALCOOL", "PERTEALCOOL")]
            PERTEALCOOL,
            [EnumMember]
            [EnumValueDescription("DBTVENTE", "DBTVENTE")]
            DBTVENTE,
            [EnumMember]
            [EnumValueDescription("ManipulationSortie", "ManipulationSortie")]
            ManipulationSortie,
            [EnumMember]
            [EnumValueDescription("ManipulationInterneSortie", "ManipulationInterneSortie")]
            ManipulationInterneSortie,
            [EnumMember]
            [EnumValueDescription("ManipulationInterneEntree", "ManipulationInterneEntree")]
            ManipulationInterneEntree,
            [EnumMember]
            [EnumValueDescription("AchatVendange", "AchatVendange")]
            AchatVendange,
            [EnumMember]
            [EnumValueDescription("DistillationUsageIndustrielLiesBourbes", "DistillationUsageIndustrielLiesBourbes")]
            DistillationUsageIndustrielLiesBourbes,
            [EnumMember]
            [EnumValueDescription("TransfertComptaMat", "TransfertComptaMat")]
            TransfertComptaMat,
            [EnumMember]
            [EnumValueDescription("DistillationUsageIndustriel", "DistillationUsageIndustriel")]
            DistillationUsageIndustriel,
            [EnumMember]
            [EnumValueDescription("VenteVin", "VenteVin")]
            VenteVin,
            [EnumMember]
            [EnumValueDescription("VenteVinSortiManuel", "VenteVinSortiManuel")]
            VenteVinSortiManuel,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_ENVOI_DISTILATTION", "TravailAFacon_ENVOI_DISTILATTION")]
            TravailAFacon_ENVOI_DISTILATTION,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_ENVOI_ELABORATION_VIN_EFFERVESCENT", "TravailAFacon_ENVOI_ELABORATION_VIN_EFFERVESCENT")]
            TravailAFacon_ENVOI_ELABORATION_VIN_EFFERVESCENT,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_ENVOI_VINIFICATION", "TravailAFacon_ENVOI_VINIFICATION")]
            TravailAFacon_ENVOI_VINIFICATION,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_ENVOI_AUTRE_TRAVAIL_A_FACON", "TravailAFacon_ENVOI_AUTRE_TRAVAIL_A_FACON")]
            TravailAFacon_ENVOI_AUTRE_TRAVAIL_A_FACON,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_TIERS_INITIAL_OU_EFFECTUEUR", "TravailAFacon_TIERS_INITIAL_OU_EFFECTUEUR")]
            TravailAFacon_TIERS_INITIAL_OU_EFFECTUEUR,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_TIERS_FINAL_OU_REQUERRANT", "TravailAFacon_TIERS_FINAL_OU_REQUERRANT")]
            TravailAFacon_TIERS_FINAL_OU_REQUERRANT,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_NORMAL", "TravailAFacon_NORMAL")]
            TravailAFacon_NORMAL,
            [EnumMember]
            [EnumValueDescription("TravailAFacon_TIERS_FINAL_OU_REQUERANT_AVEC_CACHE", "TravailAFacon_TIERS_FINAL_OU_REQUERANT_AVEC_CACHE")]
            TravailAFacon_TIERS_FINAL_OU_REQUERANT_AVEC_CACHE,
            [EnumMember]
            [EnumValueDescription("MiseSC", "MiseSC")]
            MiseSC,
            [EnumMember]
            [EnumValueDescription("AcquittementMinor", "AcquittementMinor")]
            AcquittementMinor,
            [EnumMember]
            [EnumValueDescription("LibralisationParDistillation", "LibralisationParDistillation")]
            LibralisationParDistillation,
            [EnumMember]
            [EnumValueDescription("LibralisationParVinaigre", "LibralisationParVinaigre")]
            LibralisationParVinaigre,
            [EnumMember]
            [EnumValueDescription("LibralisationParBrulage", "LibralisationParBrulage")]
            LibralisationParBrulage,
            [EnumMember]
            [EnumValueDescription("LibralisationParEthanolFDS", "LibralisationParEthanolFDS")]
            LibralisationParEthanolFDS,
            [EnumMember]
            [EnumValueDescription("LibralisationParEthanolEDS", "LibralisationParEthanolEDS")]
            LibralisationParEthanolEDS,
            [EnumMember]
            [EnumValueDescription("ElaborationConformeAHygiene", "ElaborationConformeAHygiene")]
            ElaborationConformeAHygiene,
            [EnumMember]
            [EnumValueDescription("ElaborationNonConformeAHygiene", "ElaborationNonConformeAHygiene")]
            ElaborationNonConformeAHygiene,
            [EnumMember]
            [EnumValueDescription("IrrigationDefriche", "IrrigationDefriche")]
            IrrigationDefriche,
            [EnumMember]
            [EnumValueDescription("IrrigationRetiree", "IrrigationRetiree")]
            IrrigationRetiree,
            [EnumMember]
            [EnumValueDescription("EntreeAutresMatieresLieesParalcolVomiEnCoursDeTransfo", "EntreeAutresMatieresLieesParalcolVomiEnCoursDeTransfo")]
            EntreeAutresMatieresLieesParalcolVomiEnCoursDeTransfo,
            [EnumMember]
            [EnumValueDescription("EntreeAutresMatieresLieesParalcolVersEnCoursDeTransfo", "EntreeAutresMatieresLieesParalcolVersEnCoursDeTransfo")]
            EntreeAutresMatieresLieesParalcolVersEnCoursDeTransfo,
            [EnumMember]
            [EnumValueDescription("EntreeasDESAPporte", "EntreeasDESAPporte")]
            EntreeasDESAPporte,
            [EnumMember]
            [EnumValueDescription("EntreeasDESAPorteBIOUKAMERIQUE", "EntreeasDESAPorteBIOUKAMERIQUE")]
            EntreeasDESAPorteBIOUKAMERIQUE,
            [EnumMember]
            [EnumValueDescription("MiseSCParallcolVin", "MiseSCParallcolVin")]
            MiseSCParallcolVin,
            [EnumMember]
            [EnumValueDescription("EntreeDSA", "EntreeDSA")]
            EntreeDSA,
            [EnumMember]
            [EnumValueDescription("ReplisDetention", "ReplisDetention")]
            ReplisDetention,
            [EnumMember]
            [EnumValueDescription("DeclassementDetention", "DeclassementDetention")]
            DeclassementDetention,
            [EnumMember]
            [EnumValueDescription("ErreurDetention", "ErreurDetention")]
            ErreurDetention,
            [EnumMember]
            [EnumValueDescription("RegTransDetention", "RegTransDetention")]
            RegTransDetention,
            [EnumMember]
            [EnumValueDescription("DebitDeplcDetention", "DebitDeplcDetention")]
            DebitDeplcDetention,
            [EnumMember]
            [EnumValueDescription("ConconsoDetention", "ConconsoDetention")]
            ConconsoDetention,
            [EnumMember]
            [EnumValueDescription("Repenti", "Repenti")]
            Repenti,
            [EnumMember]
            [EnumValueDescription("RentreeDistillation", "RentreeDistillation")]
            RentreeDistillation,
            [EnumMember]
            [EnumValueDescription("EntreeCapsuleSuitEnlevement", "EntreeCapsuleSuitEnlevement")]
            EntreeCapsuleSuitEnlevement,
            [EnumMember]
            [EnumValueDescription("EntreeCapsuleChangementCat", "EntreeCapsuleChangementCat")]
            EntreeCapsuleChangementCat,
            [EnumMember]
            [EnumValueDescription("PerteCapsule", "PerteCapsule")]
            PerteCapsule,
            [EnumMember]
            [EnumValueDescription("Abime", "Abime")]
            Abime,
            [EnumMember]
            [EnumValueDescription("Vol", "Vol")]
            Vol,
            [EnumMember]
            [EnumValueDescription("RetourCapsuleNonConsommee", "RetourCapsuleNonConsommee")]
            RetourCapsuleNonConsommee,
            [EnumMember]
            [EnumValueDescription("RetourCapsuleFournisseur", "RetourCapsuleFournisseur")]
            RetourCapsuleFournisseur,
            [EnumMember]
            [EnumValueDescription("SortieCapsuleChangementCat", "SortieCapsuleChangementCat")]
            SortieCapsuleChangementCat,
            [EnumMember]
            [EnumValueDescription("ExpeditionVinCommandeYVB", "ExpeditionVinCommandeYVB")]
            ExpeditionVinCommandeYVB,
            [EnumMember]
            [EnumValueDescription("Casse", "Casse")]
            Casse,
            [EnumMember]
            [EnumValueDescription("InventaireCrd", "InventaireCrd")]
            InventaireCrd,
            [EnumMember]
            [EnumValueDescription("DestructionCapsule", "DestructionCapsule")]
            DestructionCapsule,
            [EnumMember]
            [EnumValueDescription("InvAvant", "InvAvant")]
            InvAvant,
            [EnumMember]
            [EnumValueDescription("EntreeProduit", "EntreeProduit")]
            EntreeProduit,
            [EnumMember]
            [EnumValueDescription("RetourProduit", "RetourProduit")]
            RetourProduit,
            [EnumMember]
            [EnumValueDescription("AchatVinSuspendu", "AchatVinSuspendu")]
            AchatVinSuspendu,
            [EnumMember]
            [EnumValueDescription("RetourTravailFacon", "RetourTravailFacon")]
            RetourTravailFacon,
            [EnumMember]
            [EnumValueDescription("AchatTravailFacon", "AchatTravailFacon")]
            AchatTravailFacon,
            [EnumMember]
            [EnumValueDescription("TrfrAchatFilieresoeuvre", "TrfrAchatFilieresoeuvre")]
            TrfrAchatFilieresoeuvre,
            [EnumMember]
            [EnumValueDescription("TRCAchatFilieresoeuvre", "TRCAchatFilieresoeuvre")]
            TRCAchatFilieresoeuvre,
            [EnumMember]
            [EnumValueDescription("RetourDeTRF", "RetourDeTRF")]
            RetourDeTRF,
            [EnumMember]
            [EnumValueDescription("TRFachatenTrait", "TRFachatenTrait")]
            TRFachatenTrait,
            [EnumMember]
            [EnumValueDescription("AchatOeuvreTRF", "AchatOeuvreTRF")]
            AchatOeuvreTRF,
            [EnumMember]
            [EnumValueDescription("TrfeChatIntialïsé", "TrfeChatIntialïsé")]
            TrfeChatIntialïsé,
            [EnumMember]
            [EnumValueDescription("AchatPourPriseMousseCithareRestituée", "AchatPourPriseMousseCithareRestituée")]
            AchatPourPriseMousseCithareRestituée,
            [EnumMember]
            [EnumValueDescription("PerteCoulage", "PerteCoulage")]
            PerteCoulage,
            [EnumMember]
            [EnumValueDescription("PerteCoulageMobilise", "PerteCoulageMobilise")]
            PerteCoulageMobilise,
            [EnumMember]
            [EnumValueDescription("TransportInterne", "TransportInterne")]
            TransportInterne,
            [EnumMember]
            [EnumValueDescription("ProductionDeFirst", "ProductionDeFirst")]
            ProductionDeFirst,
            [EnumMember]
            [EnumValueDescription("PrisemoussecithareMob", "PrisemoussecithareMob")]
            PrisemoussecithareMob,
            [EnumMember]
            [EnumValueDescription("MouvementDiversdeManipulation", "MouvementDiversdeManipulation")]
            MouvementDiversdeManipulation,
            [EnumMember]
            [EnumValueDescription("ContreEcritureAchat", "ContreEcritureAchat")]
            ContreEcritureAchat,
            [EnumMember]
            [EnumValueDescription("DonationOuVenteALaMetairie", "DonationOuVenteALaMetairie")]
            DonationOuVenteALaMetairie,
            [EnumMember]
            [EnumValueDescription("CreationEntiteRectificationRecoltes", "CreationEntiteRectificationRecoltes")]
            CreationEntiteRectificationRecoltes,
            [EnumMember]
            [EnumValueDescription("DegustationPro", "DegustationPro")]
            DegustationPro,
            [EnumMember]
            [EnumValueDescription("ActualisationDistillation", "ActualisationDistillation")]
            ActualisationDistillation,
            [EnumMember]
            [EnumValueDescription("SorPDRec", "SorPDRec")]
            SorPDRec,
            [EnumMember]
            [EnumValueDescription("SortieRelogement", "SortieRelogement")]
            SortieRelogement,
            [EnumMember]
            [EnumValueDescription("SortieVCI", "SortieVCI")]
            SortieVCI,
            [EnumMember]
            [EnumValueDescription("Utilisation_interne_non_taxable", "Utilisation_interne_non_taxable")]
            Utilisation_interne_non_taxable,
            [EnumMember]
            [EnumValueDescription("Utilisation_experimentation", "Utilisation_experimentation")]
            Utilisation_experimentation,
            [EnumMember]
            [EnumValueDescription("Utilisation_personnelle_non_taxable", "Utilisation_personnelle_non_taxable")]
            Utilisation_personnelle_non_taxable,
            [EnumMember]
            [EnumValueDescription("Autre_usage", "Autre_usage")]
            Autre_usage,
            [EnumMember]
            [EnumValueDescription("Manquant_destruction_usage_familial", "Manquant_destruction_usage_familial")]
            Manquant_destruction_usage_familial,
            [EnumMember]
            [EnumValueDescription("Consommation_familiale", "Consommation_familiale")]
            Consommation_familiale,
            [EnumMember]
            [EnumValueDescription("Entree_coop_achat", "Entree_coop_achat")]
            Entree_coop_achat,
            [EnumMember]
            [EnumValueDescription("Entree_pertes_sinistres_destruction", "Entree_pertes_sinistres_destruction")]
            Entree_pertes_sinistres_destruction,
            [EnumMember]
            [EnumValueDescription("Retour_premise_degustation", "Retour_premise_degustation")]
            Retour_premise_degustation,
            [EnumMember]
            [EnumValueDescription("Retour_marchandise", "Retour_marchandise")]
            Retour_marchandise,
            [EnumMember]
            [EnumValueDescription("MvtTirageSurLattes", "MvtTirageSurLattes")]
            MvtTirageSurLattes,
            [EnumMember]
            [EnumValueDescription("MvtRetirageSurLattes", "MvtRetirageSurLattes")]
            MvtRetirageSurLattes,
            [EnumMember]
            [EnumValueDescription("SupprpRSSucreFondu", "SupprpRSSucreFondu")]
            SupprpRSSucreFondu,
            [EnumMember]
            [EnumValueDescription("ChgtGenre", "ChgtGenre")]
            ChgtGenre,
            [EnumMember]
            [EnumValueDescription("Achat2", "Achat2")]
            Achat2,
            [EnumMember]
            [EnumValueDescription("AchatDirect", "AchatDirect")]
            AchatDirect,
            [EnumMember]
            [EnumValueDescription("CapsulesCoop", "CapsulesCoop")]
            CapsulesCoop,
            [EnumMember]
            [EnumValueDescription("ReintegrationMaladie", "ReintegrationMaladie")]
            ReintegrationMaladie,
            [EnumMember]
            [EnumValueDescription("EcartInventaire", "EcartInventaire")]
            EcartInventaire,
            [EnumMember]
            [EnumValueDescription("VenteSurMarcheFranceConsommationInterne", "VenteSurMarcheFranceConsommationInterne")]
            VenteSurMarcheFranceConsommationInterne,
            [EnumMember]
            [EnumValueDescription("VenteSurMarcheFranceDegustationsGratuites", "VenteSurMarcheFranceDegustationsGratuites")]
            VenteSurMarcheFranceDegustationsGratuites,
            [EnumMember]
            [EnumValueDescription("VenteSurMarcheFranceEchantillons", "VenteSurMarcheFranceEchantillons")]
            VenteSurMarcheFranceEchantillons,
            [EnumMember]
            [EnumValueDescription("VenteCaveACaveFR", "VenteCaveACaveFR")]
            VenteCaveACaveFR,
            [EnumMember]
            [EnumValueDescription("VenteHorsCEEFret", "VenteHorsCEEFret")]
            VenteHorsCEEFret,
            [EnumMember]
            [EnumValueDescription("VentePaysTiersHorsAchatLocal", "VentePaysTiersHorsAchatLocal")]
            VentePaysTiersHorsAchatLocal,
            [EnumMember]
            [EnumValueDescription("VenteAlIntracommunautaireFret", "VenteAlIntracommunautaireFret")]
            VenteAlIntracommunautaireFret,
            [EnumMember]
            [EnumValueDescription("VenteCaveACaveCEE", "VenteCaveACaveCEE")]
            VenteCaveACaveCEE,
            [EnumMember]
            [EnumValueDescription("Transfertnicteme", "Transfertnicteme")]
            Transfertnicteme,
            [EnumMember]
            [EnumValueDescription("VentAutreFranceNicDom", "VentAutreFranceNicDom")]
            VentAutreFranceNicDom,
            [EnumMember]
            [EnumValueDescription("GardeChezCeluiProprietaire", "GardeChezCeluiProprietaire")]
            GardeChezCeluiProprietaire,
            [EnumMember]
            [EnumValueDescription("TransAutreSite", "TransAutreSite")]
            TransAutreSite,
            [EnumMember]
            [EnumValueDescription("ExportDom", "ExportDom")]
            ExportDom,
            [EnumMember]
            [EnumValueDescription("Export", "Export")]
            Export,
            [EnumMember]
            [EnumValueDescription("ServAlaMachine", "ServAlaMachine")]
            ServAlaMachine,
            [EnumMember]
            [EnumValueDescription("LiqPrise", "LiqPrise")]
            LiqPrise,
            [EnumMember]
            [EnumValueDescription("Fabricationentree", "Fabricationentree")]
            Fabricationentree,
            [EnumMember]
            [EnumValueDescription("DiversEntreeFabricLiqueur", "DiversEntreeFabricLiqueur")]
            DiversEntreeFabricLiqueur,
            [EnumMember]
            [EnumValueDescription("DegustationSurPlace", "DegustationSurPlace")]
            DegustationSurPlace,
            [EnumMember]
            [EnumValueDescription("ConsommationFamiliale", "ConsommationFamiliale")]
            ConsommationFamiliale,
            [EnumMember]
            [EnumValueDescription("AttenteMiseEnBouteille", "AttenteMiseEnBouteille")]
            AttenteMiseEnBouteille,
            [EnumMember]
            [EnumValueDescription("ExpeditionTransfertTransfo", "ExpeditionTransfertTransfo")]
            ExpeditionTransfertTransfo,
            [EnumMember]
            [EnumValueDescription("ExpeditionTransfertExpediteur", "ExpeditionTransfertExpediteur")]
            ExpeditionTransfertExpediteur,
            [EnumMember]
            [EnumValueDescription("ExpeditionAlambic", "ExpeditionAlambic")]
            ExpeditionAlambic,
            [EnumMember]
            [EnumValueDescription("FabricationSansProductionAlcool", "FabricationSansProductionAlcool")]
            FabricationSansProductionAlcool,
            [EnumMember]
            [EnumValueDescription("PrestationDeServices", "PrestationDeServices")]
            PrestationDeServices,
            [EnumMember]
            [EnumValueDescription("CoupageOuvrageDestructionDVC", "CoupageOuvrageDestructionDVC")]
            CoupageOuvrageDestructionDVC,
            [EnumMember]
            [EnumValueDescription("DetruitE", "DetruitE")]
            DetruitE,
            [EnumMember]
            [EnumValueDescription("CreationCheptel", "CreationCheptel")]
            CreationCheptel,
            [EnumMember]
            [EnumValueDescription("RegularisationCheptel", "RegularisationCheptel")]
            RegularisationCheptel,
            [EnumMember]
            [EnumValueDescription("ElevageTaxeSurAlcool", "ElevageTaxeSurAlcool")]
            ElevageTaxeSurAlcool,
            [EnumMember]
            [EnumValueDescription("ManqueALiberer", "ManqueALiberer")]
            ManqueALiberer,
            [EnumMember]
            [EnumValueDescription("MouvementsDivers", "MouvementsDivers")]
            MouvementsDivers,
            [EnumMember]
            [EnumValueDescription("ReductionTirageTransformation", "ReductionTirageTransformation")]
            ReductionTirageTransformation,
            [EnumMember]
            [EnumValueDescription("GestionManipulationsCommercialisation", "GestionManipulationsCommercialisation")]
            GestionManipulationsCommercialisation,
            [EnumMember]
            [EnumValueDescription("GestionManipulationsProgresVins", "GestionManipulationsProgresVins")]
            GestionManipulationsProgresVins,
            [EnumMember]
            [EnumValueDescription("TransfertChangementAttributionCompte", "TransfertChangementAttributionCompte")]
            TransfertChangementAttributionCompte,
            [EnumMember]
            [EnumValueDescription("TransfertChangementClassificationPasDePaiement", "TransfertChangementClassificationPasDePaiement")]
            TransfertChangementClassificationPasDePaiement,
            [EnumMember]
            [EnumValueDescription("RetourAlambic", "RetourAlambic")]
            RetourAlambic,
            [EnumMember]
            [EnumValueDescription("RetourTransfertTransfo", "RetourTransfertTransfo")]
            RetourTransfertTransfo,
            [EnumMember]
            [EnumValueDescription("RetourTransfertElaborateur", "RetourTransfertElaborateur")]
            RetourTransfertElaborateur,
            [EnumMember]
            [EnumValueDescription("RetourMiseEnBouteille", "RetourMiseEnBouteille")]
            RetourMiseEnBouteille,
            [EnumMember]
            [EnumValueDescription("ReceptionVinangue", "ReceptionVinangue")]
            ReceptionVinangue,
            [EnumMember]
            [EnumValueDescription("ReceptionAchat", "ReceptionAchat")]
            ReceptionAchat,
            [EnumMember]
            [EnumValueDescription("Manquant", "Manquant")]
            Manquant,
            [EnumMember]
            [EnumValueDescription("ProductionRaisonDesExcedents", "ProductionRaisonDesExcedents")]
            ProductionRaisonDesExcedents,
            [EnumMember]
            [EnumValueDescription("RecepRetourDegustationWeb", "RecepRetourDegustationWeb")]
            RecepRetourDegustationWeb,
            [EnumMember]
            [EnumValueDescription("PiedDeCuve", "PiedDeCuve")]
            PiedDeCuve,
            [EnumMember]
            [EnumValueDescription("RecepDegustationDirecteWeb", "RecepDegustationDirecteWeb")]
            RecepDegustationDirecteWeb,
            [EnumMember]
            [EnumValueDescription("RecepLotsSontInvendable", "RecepLotsSontInvendable")]
            RecepLotsSontInvendable,
            [EnumMember]
            [EnumValueDescription("RecepLotsPertesAlcoolFortInferieure3Degres", "RecepLotsPertesAlcoolFortInferieure3Degres")]
            RecepLotsPertesAlcoolFortInferieure3Degres,
            [EnumMember]
            [EnumValueDescription("CompensationAuthentique", "CompensationAuthentique")]
            CompensationAuthentique,
            [EnumMember]
            [EnumValueDescription("ExemptionDroitsTabour", "ExemptionDroitsTabour")]
            ExemptionDroitsTabour,
            [EnumMember]
            [EnumValueDescription("Remouillage", "Remouillage")]
            Remouillage,
            [EnumMember]
            [EnumValueDescription("ChaiEntreeTravailAFaon", "ChaiEntreeTravailAFaon")]
            ChaiEntreeTravailAFaon,
            [EnumMember]
            [EnumValueDescription("Fermentation", "Fermentation")]
            Fermentation,
            [EnumMember]
            [EnumValueDescription("TransformationBoissonsPreemballees", "TransformationBoissonsPreemballees")]
            TransformationBoissonsPreemballees,
            [EnumMember]
            [EnumValueDescription("SortieChaiTravailAFacon", "SortieChaiTravailAFacon")]
            SortieChaiTravailAFacon,
            [EnumMember]
            [EnumValueDescription("ChaiSortieTravailAFacon", "ChaiSortieTravailAFacon")]
            ChaiSortieTravailAFacon,
            [EnumMember]
            [EnumValueDescription("Primeur", "Primeur")]
            Primeur,
            [EnumMember]
            [EnumValueDescription("PrimeurAutorisationdemiseaLaconso", "PrimeurAutorisationdemiseaLaconso")]
            PrimeurAutorisationdemiseaLaconso,
            [EnumMember]
            [EnumValueDescription("TravailAFacon", "TravailAFacon")]
            TravailAFacon,
            [EnumMember]
            [EnumValueDescription("RetourDuVinAprèsEssai", "RetourDuVinAprèsEssai")]
            RetourDuVinAprèsEssai,
            [EnumMember]
            [EnumValueDescription("RetourVinDansCuve", "RetourVinDansCuve")]
            RetourVinDansCuve,
            [EnumMember]
            [EnumValueDescription("RetourDuVinAprèsEssaiEB", "RetourDuVinAprèsEssaiEB")]
            RetourDuVinAprèsEssaiEB,
            [EnumMember]
            [EnumValueDescription("RetourVrac", "RetourVrac")]
            RetourVrac,
            [EnumMember]
            [EnumValueDescription("RetourDeGardeVrac", "RetourDeGardeVrac")]
            RetourDeGardeVrac,
            [EnumMember]
            [EnumValueDescription("RetourDeGardeEB", "RetourDeGardeEB")]
            RetourDeGardeEB,
            [EnumMember]
            [EnumValueDescription("RetourDeGardeCubi", "RetourDeGardeCubi")]
            RetourDeGardeCubi,
            [EnumMember]
            [EnumValueDescription("Derobage", "Derobage")]
            Derobage,
            [EnumMember]
            [EnumValueDescription("MvtInterEtablissementTaxeAvance", "MvtInterEtablissementTaxeAvance")]
            MvtInterEtablissementTaxeAvance,
            [EnumMember]
            [EnumValueDescription("MvtIntraEtablissementTaxeAvance", "MvtIntraEtablissementTaxeAvance")]
            MvtIntraEtablissementTaxeAvance,
            [EnumMember]
            [EnumValueDescription("MvtSerieIntraZone", "MvtSerieIntraZone")]
            MvtSerieIntraZone,
            [EnumMember]
            [EnumValueDescription("Devinage", "Devinage")]
            Devinage,
            [EnumMember]
            [EnumValueDescription("DeconditionnementBouteille", "DeconditionnementBouteille")]
            DeconditionnementBouteille,
            [EnumMember]
            [EnumValueDescription("LiqueurFabricationVente", "LiqueurFabricationVente")]
            LiqueurFabricationVente,
            [EnumMember]
            [EnumValueDescription("Distillation", "Distillation")]
            Distillation,
            [EnumMember]
            [EnumValueDescription("Diverses", "Diverses")]
            Diverses,
            [EnumMember]
            [EnumValueDescription("ControleRecouvAutoliq", "ControleRecouvAutoliq")]
            ControleRecouvAutoliq,
            [EnumMember]
            [EnumValueDescription("AchatNonReproposableDeContratRectifie", "AchatNonReproposableDeContratRectifie")]
            AchatNonReproposableDeContratRectifie,
            [EnumMember]
            [EnumValueDescription("DuplicataDAccompagnementDigital", "DuplicataDAccompagnementDigital")]
            DuplicataDAccompagnementDigital,
            [EnumMember]
            [EnumValueDescription("MiseEnOeuvre", "MiseEnOeuvre")]
            MiseEnOeuvre,
            [EnumMember]
            [EnumValueDescription("MiseEnOeuvreEnVenteAssembl", "MiseEnOeuvreEnVenteAssembl")]
            MiseEnOeuvreEnVenteAssembl,
            [EnumMember]
            [EnumValueDescription("MiseBouteilles", "MiseBouteilles")]
            MiseBouteilles,
            [EnumMember]
            [EnumValueDescription("MiseConditionsUnitaires", "MiseConditionsUnitaires")]
            MiseConditionsUnitaires,
            [EnumMember]
            [EnumValueDescription("ReinjectionDistilleAvecCRD", "ReinjectionDistilleAvecCRD")]
            ReinjectionDistilleAvecCRD,
            [EnumMember]
            [EnumValueDescription("ChangementRegimeImposition", "ChangementRegimeImposition")]
            ChangementRegimeImposition,
            [EnumMember]
            [EnumValueDescription("VenteDirecte", "VenteDirecte")]
            VenteDirecte,
            [EnumMember]
            [EnumValueDescription("TransfertCession", "TransfertCession")]
            TransfertCession,
            [EnumMember]
            [EnumValueDescription("RelogementDSA", "RelogementDSA")]
            RelogementDSA,
            [EnumMember]
            [EnumValueDescription("Demanipulation", "Demanipulation")]
            Demanipulation,
            [EnumMember]
            [EnumValueDescription("Remanipulation", "Remanipulation")]
            Remanipulation,
            [EnumMember]
            [EnumValueDescription("Soutirage", "Soutirage")]
            Soutirage,
            [EnumMember]
            [EnumValueDescription("ManipulationChaud", "ManipulationChaud")]
            ManipulationChaud,
            [EnumMember]
            [EnumValueDescription("Ouillage", "Ouillage")]
            Ouillage,
            [EnumMember]
            [EnumValueDescription("MouvementDiversPertes", "MouvementDiversPertes")]
            MouvementDiversPertes,
            [EnumMember]
            [EnumValueDescription("PertesFabrication", "PertesFabrication")]
            PertesFabrication,
            [EnumMember]
            [EnumValueDescription("ConversionProduitDerive", "ConversionProduitDerive")]
            ConversionProduitDerive,
            [EnumMember]
            [EnumValueDescription("TransfertRecolte", "TransfertRecolte")]
            TransfertRecolte,
            [EnumMember]
            [EnumValueDescription("InventaireDouane", "InventaireDouane")]
            InventaireDouane,
            [EnumMember]
            [EnumValueDescription("InventairePerteDouane", "InventairePerteDouane")]
            InventairePerteDouane,
            [EnumMember]
            [EnumValueDescription("ReintegrationManipulation", "ReintegrationManipulation")]
            ReintegrationManipulation,
            [EnumMember]
            [EnumValueDescription("EntreeChangementCompteDistil", "EntreeChangementCompteDistil")]
            EntreeChangementCompteDistil,
            [EnumMember]
            [EnumValueDescription("EntreeChangementCompteEmbou", "EntreeChangementCompteEmbou")]
            EntreeChangementCompteEmbou,
            [EnumMember]
            [EnumValueDescription("SortieChangementCompteDistil", "SortieChangementCompteDistil")]
            SortieChangementCompteDistil,
            [EnumMember]
            [EnumValueDescription("SortieChangementCompteEmbou", "SortieChangementCompteEmbou")]
            SortieChangementCompteEmbou,
            [EnumMember]
            [EnumValueDescription("AchatVCI", "AchatVCI")]
            AchatVCI,
            [EnumMember]
            [EnumValueDescription("VenteAssimilee", "VenteAssimilee")]
            VenteAssimilee,
            [EnumMember]
            [EnumValueDescription("InventaireVCIAchat", "InventaireVCIAchat")]
            InventaireVCIAchat,
            [EnumMember]
            [EnumValueDescription("AchatMousseuxEpargne", "AchatMousseuxEpargne")]
            AchatMousseuxEpargne,
            [EnumMember]
            [EnumValueDescription("AchatPouvoirAlcool", "AchatPouvoirAlcool")]
            AchatPouvoirAlcool,
            [EnumMember]
            [EnumValueDescription("ChgntCpte", "ChgntCpte")]
            ChgntCpte,
            [EnumMember]
            [EnumValueDescription("Distil", "Distil")]
            Distil,
            [EnumMember]
            [EnumValueDescription("ApourtBoisDeChauffePerte", "ApourtBoisDeChauffePerte")]
            ApourtBoisDeChauffePerte,
            [EnumMember]
            [EnumValueDescription("InventaireVCIPerte", "InventaireVCIPerte")]
            InventaireVCIPerte,
            [EnumMember]
            [EnumValueDescription("MutagePerte", "MutagePerte")]
            MutagePerte,
            [EnumMember]
            [EnumValueDescription("InventaireNonDouanePerte", "InventaireNonDouanePerte")]
            InventaireNonDouanePerte,
            [EnumMember]
            [EnumValueDescription("CoupagePerte", "CoupagePerte")]
            CoupagePerte,
            [EnumMember]
            [EnumValueDescription("InventaireDouanePerte", "InventaireDouanePerte")]
            InventaireDouanePerte,
            [EnumMember]
            [EnumValueDescription("AnalysePerte", "AnalysePerte")]
            AnalysePerte,
            [EnumMember]
            [EnumValueDescription("DiversManipulation", "DiversManipulation")]
            DiversManipulation,
            [EnumMember]
            [EnumValueDescription("MouvementsDiverses", "MouvementsDiverses")]
            MouvementsDiverses,
            [EnumMember]
            [EnumValueDescription("ReductionTitre", "ReductionTitre")]
            ReductionTitre,
            [EnumMember]
            [EnumValueDescription("Tirage", "Tirage")]
            Tirage,
            [EnumMember]
            [EnumValueDescription("VenteVinEnVrac", "VenteVinEnVrac")]
            VenteVinEnVrac,
            [EnumMember]
            [EnumValueDescription("DeclassementCoteControle", "DeclassementCoteControle")]
            DeclassementCoteControle,
            [EnumMember]
            [EnumValueDescription("ChangementAOC", "ChangementAOC")]
            ChangementAOC,
            [EnumMember]
            [EnumValueDescription("AutreEntree", "AutreEntree")]
            AutreEntree,
            [EnumMember]
            [EnumValueDescription("EnvoiEnDistillerie", "EnvoiEnDistillerie")]
            EnvoiEnDistillerie,
            [EnumMember]
            [EnumValueDescription("AchatVinEnVrac", "AchatVinEnVrac")]
            AchatVinEnVrac,
            [EnumMember]
            [EnumValueDescription("ReclamationVCI", "ReclamationVCI")]
            ReclamationVCI,
            [EnumMember]
            [EnumValueDescription("IntegrationVCI", "IntegrationVCI")]
            IntegrationVCI,
            [EnumMember]
            [EnumValueDescription("TriageDesRacb", "TriageDesRacb")]
            TriageDesRacb,
            [EnumMember]
            [EnumValueDescription("ModificationTitre", "ModificationTitre")]
            ModificationTitre,
            [EnumMember]
            [EnumValueDescription("DistributionGratuite", "DistributionGratuite")]
            DistributionGratuite,
            [EnumMember]
            [EnumValueDescription("QuittanceCession", "QuittanceCession")]
            QuittanceCession,
            [EnumMember]
            [EnumValueDescription("PriseMousse", "PriseMousse")]
            PriseMousse,
            [EnumMember]
            [EnumValueDescription("ReductionGrain", "ReductionGrain")]
            ReductionGrain,
            [EnumMember]
            [EnumValueDescription("ReductionMut", "ReductionMut")]
            ReductionMut,
            [EnumMember]
            [EnumValueDescription("VenteInteretsPrives", "VenteInteretsPrives")]
            VenteInteretsPrives,
            [EnumMember]
            [EnumValueDescription("EnvoiFab", "EnvoiFab")]
            EnvoiFab,
            [EnumMember]
            [EnumValueDescription("EnvoiElaboration", "EnvoiElaboration")]
            EnvoiElaboration,
            [EnumMember]
            [EnumValueDescription("ExportFabComVin", "ExportFabComVin")]
            ExportFabComVin,
            [EnumMember]
            [EnumValueDescription("ExportVin", "ExportVin")]
            ExportVin,
            [EnumMember]
            [EnumValueDescription("ProduitIntermediaire", "ProduitIntermediaire")]
            ProduitIntermediaire,
            [EnumMember]
            [EnumValueDescription("ExportAutres", "ExportAutres")]
            ExportAutres,
            [EnumMember]
            [EnumValueDescription("ExportAlcools", "ExportAlcools")]
            ExportAlcools,
            [EnumMember]
            [EnumValueDescription("ExportSpiritueux", "ExportSpiritueux")]
            ExportSpiritueux,
            [EnumMember]
            [EnumValueDescription("EnvoiConsommation", "EnvoiConsommation")]
            EnvoiConsommation,
            [EnumMember]
            [EnumValueDescription("EnlevementChezProducteur", "EnlevementChezProducteur")]
            EnlevementChezProducteur,
            [EnumMember]
            [EnumValueDescription("ConsommationFamille", "ConsommationFamille")]
            ConsommationFamille,
            [EnumMember]
            [EnumValueDescription("ConsommationDegustation", "ConsommationDegustation")]
            ConsommationDegustation,
            [EnumMember]
            [EnumValueDescription("ManquantInventaire", "ManquantInventaire")]
            ManquantInventaire,
            [EnumMember]
            [EnumValueDescription("RachatChezProducteur", "RachatChezProducteur")]
            RachatChezProducteur,
            [EnumMember]
            [EnumValueDescription("AchatLivraison", "AchatLivraison")]
            AchatLivraison,
            [EnumMember]
            [EnumValueDescription("Production", "Production")]
            Production,
            [EnumMember]
            [EnumValueDescription("ProductionAssemblage", "ProductionAssemblage")]
            ProductionAssemblage,
            [EnumMember]
            [EnumValueDescription("RacbRetanbret", "RacbRetanbret")]
            RacbRetanbret,
            [EnumMember]
            [EnumValueDescription("ProductionMarc", "ProductionMarc")]
            ProductionMarc,
            [EnumMember]
            [EnumValueDescription("ProductionDiverse", "ProductionDiverse")]
            ProductionDiverse,
            [EnumMember]
            [EnumValueDescription("RetourElaboration", "RetourElaboration")]
            RetourElaboration,
            [EnumMember]
            [EnumValueDescription("RetourAutres", "RetourAutres")]
            RetourAutres,
            [EnumMember]
            [EnumValueDescription("Lies", "Lies")]
            Lies,
            [EnumMember]
            [EnumValueDescription("MouvementVCI", "MouvementVCI")]
            MouvementVCI,
            [EnumMember]
            [EnumValueDescription("ReceptionVCI", "ReceptionVCI")]
            ReceptionVCI,
            [EnumMember]
            [EnumValueDescription("VinHuileux", "VinHuileux")]
            VinHuileux,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("SuppVin", "SuppVin")]
            SuppVin,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("AchatChai", "AchatChai")]
            AchatChai,
            [EnumMember]
            [EnumValueDescription("ReintegrationChai", "ReintegrationChai")]
            ReintegrationChai,
            [EnumMember]
            [EnumValueDescription("TrfChai", "TrfChai")]
            TrfChai,
            [EnumMember]
            [EnumValueDescription("Ventechai", "Ventechai")]
            Ventechai,
            [EnumMember]
            [EnumValueDescription("Amont_Annulation", "Amont_Annulation")]
            Amont_Annulation,
            [EnumMember]
            [EnumValueDescription("Amont_Destruction", "Amont_Destruction")]
            Amont_Destruction,
            [EnumMember]
            [EnumValueDescription("Amont_Manquants", "Amont_Manquants")]
            Amont_Manquants,
            [EnumMember]
            [EnumValueDescription("Amont_Perte", "Amont_Perte")]
            Amont_Perte,
            [EnumMember]
            [EnumValueDescription("Amont_Surplus", "Amont_Surplus")]
            Amont_Surplus,
            [EnumMember]
            [EnumValueDescription("Amont_Echantillon", "Amont_Echantillon")]
            Amont_Echantillon,
            [EnumMember]
            [EnumValueDescription("Amont_EstomperVolume", "Amont_EstomperVolume")]
            Amont_EstomperVolume,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("AchatCinqPourcent", "AchatCinqPourcent")] AchatCinqPourcent,
            [EnumMember] [EnumValueDescription("AchatVinCRD", "AchatVinCRD")] AchatVinCRD,
            [EnumMember] [EnumValueDescription("AlcoolPrisEnChrgPur", "AlcoolPrisEnChrgPur")] AlcoolPrisEnChrgPur,
            [EnumMember] [EnumValueDescription("AutreArticle", "AutreArticle")] AutreArticle,
            [EnumMember] [EnumValueDescription("BrisDetachage", "BrisDetachage")] BrisDetachage,
            [EnumMember] [EnumValueDescription("BrisManutention", "BrisManutention")] BrisManutention,
            [EnumMember] [EnumValueDescription("BrisSurStock", "BrisSurStock")] BrisSurStock,
            [EnumMember] [EnumValueDescription("CHANGEMENT_DETENTION", "CHANGEMENT_DETENTION")] CHANGEMENT_DETENTION,
            [EnumMember] [EnumValueDescription("CONSO", "CONSO")] CONSO,
            [EnumMember] [EnumValueDescription("CONTRA_P1", "CONTRA_P1")] CONTRA_P1,
            [EnumMember] [EnumValueDescription("CONTRA_P2", "CONTRA_P2")] CONTRA_P2,
            [EnumMember] [EnumValueDescription("CSPRO_COMP", "CSPRO_COMP")] CSPRO_COMP,
            [EnumMember] [EnumValueDescription("CSPRO_DA_PROD_RECOL", "CSPRO_DA_PROD_RECOL")] CSPRO_DA_PROD_RECOL,
            [EnumMember] [EnumValueDescription("CSPRO_DESTRUCTION", "CSPRO_DESTRUCTION")] CSPRO_DESTRUCTION,
            [EnumMember] [EnumValueDescription("CSPRO_RECL_APPEL_DESTR", "CSPRO_RECL_APPEL_DESTR")] CSPRO_RECL_APPEL_DESTR,
            [EnumMember] [EnumValueDescription("CSPRO_RECL_APPEL_REMPL", "CSPRO_RECL_APPEL_REMPL")] CSPRO_RECL_APPEL_REMPL,
            [EnumMember] [EnumValueDescription("CSPRO_RECL_APPEL_SUB_QUAL", "CSPRO_RECL_APPEL_SUB_QUAL")] CSPRO_RECL_APPEL_SUB_QUAL,
            [EnumMember] [EnumValueDescription("CSPRO_SUB_QUAL", "CSPRO_SUB_QUAL")] CSPRO_SUB_QUAL,
            [EnumMember] [EnumValueDescription("CSPRO_VCI", "CSPRO_VCI")] CSPRO_VCI,
            [EnumMember] [EnumValueDescription("CSPRU_CEP_INTRA_CIRC_FISC", "CSPRU_CEP_INTRA_CIRC_FISC")] CSPRU_CEP_INTRA_CIRC_FISC,
            [EnumMember] [EnumValueDescription("Capsule", "Capsule")] Capsule,
            [EnumMember] [EnumValueDescription("CapsuleAchat", "CapsuleAchat")] CapsuleAchat,
            [EnumMember] [EnumValueDescription("CoupageE", "CoupageE")] CoupageE,
            [EnumMember] [EnumValueDescription("CoupageRegistreE", "CoupageRegistreE")] CoupageRegistreE,
            [EnumMember] [EnumValueDescription("Cst11", "Cst11")] Cst11,
            [EnumMember] [EnumValueDescription("Debouchage", "Debouchage")] Debouchage,
            [EnumMember] [EnumValueDescription("DistillationEnvoi", "DistillationEnvoi")] DistillationEnvoi,
            [EnumMember] [EnumValueDescription("DistillationFruit", "DistillationFruit")] DistillationFruit,
            [EnumMember] [EnumValueDescription("DistillationRetour", "DistillationRetour")] DistillationRetour,
            [EnumMember] [EnumValueDescription("EmbouteillageEnvoi", "EmbouteillageEnvoi")] EmbouteillageEnvoi,
            [EnumMember] [EnumValueDescription("EmbouteillageRetour", "EmbouteillageRetour")] EmbouteillageRetour,
            [EnumMember] [EnumValueDescription("EntreeDist", "EntreeDist")] EntreeDist,
            [EnumMember] [EnumValueDescription("ExecPrestationTiersEnvoi", "ExecPrestationTiersEnvoi")] ExecPrestationTiersEnvoi,
            [EnumMember] [EnumValueDescription("FABDEFHAB", "FABDEFHAB")] FABDEFHAB,
            [EnumMember] [EnumValueDescription("FabricationBoissonRecomposee", "FabricationBoissonRecomposee")] FabricationBoissonRecomposee,
            [EnumMember] [EnumValueDescription("FabricationSortieFab", "FabricationSortieFab")] FabricationSortieFab,
            [EnumMember] [EnumValueDescription("HABILLAGE_AGRI", "HABILLAGE_AGRI")] HABILLAGE_AGRI,
            [EnumMember] [EnumValueDescription("INVENT_VOL_RDU", "INVENT_VOL_RDU")] INVENT_VOL_RDU,
            [EnumMember] [EnumValueDescription("INVENT_VOL_UM", "INVENT_VOL_UM")] INVENT_VOL_UM,
            [EnumMember] [EnumValueDescription("LiesAuPrealableDeLaDistillation", "LiesAuPrealableDeLaDistillation")] LiesAuPrealableDeLaDistillation,
            [EnumMember] [EnumValueDescription("LiquesDouble", "LiquesDouble")] LiquesDouble,
            [EnumMember] [EnumValueDescription("MCMN", "MCMN")] MCMN,
            [EnumMember] [EnumValueDescription("ManquantAnalyse", "ManquantAnalyse")] ManquantAnalyse,
            [EnumMember] [EnumValueDescription("ManquantBris", "ManquantBris")] ManquantBris,
            [EnumMember] [EnumValueDescription("MiseBoutCondi", "MiseBoutCondi")] MiseBoutCondi,
            [EnumMember] [EnumValueDescription("NonRenseigne", "NonRenseigne")] NonRenseigne,
            [EnumMember] [EnumValueDescription("PTECH", "PTECH")] PTECH,
            [EnumMember] [EnumValueDescription("PerteBDL", "PerteBDL")] PerteBDL,
            [EnumMember] [EnumValueDescription("PerteProduit", "PerteProduit")] PerteProduit,
            [EnumMember] [EnumValueDescription("PrestationTiersEnvoi", "PrestationTiersEnvoi")] PrestationTiersEnvoi,
            [EnumMember] [EnumValueDescription("PrestationTiersRetour", "PrestationTiersRetour")] PrestationTiersRetour,
            [EnumMember] [EnumValueDescription("ProdAddDouble", "ProdAddDouble")] ProdAddDouble,
            [EnumMember] [EnumValueDescription("REGULARISATION", "REGULARISATION")] REGULARISATION,
            [EnumMember] [EnumValueDescription("RETOUR_RELOGEMENT", "RETOUR_RELOGEMENT")] RETOUR_RELOGEMENT,
            [EnumMember] [EnumValueDescription("ReadmissionConditionneesDouble", "ReadmissionConditionneesDouble")] ReadmissionConditionneesDouble,
            [EnumMember] [EnumValueDescription("RetourTiers", "RetourTiers")] RetourTiers,
            [EnumMember] [EnumValueDescription("SINSOL", "SINSOL")] SINSOL,
            [EnumMember] [EnumValueDescription("SUPTIRLIQ", "SUPTIRLIQ")] SUPTIRLIQ,
            [EnumMember] [EnumValueDescription("SortieNonCommercialisationBouteille", "SortieNonCommercialisationBouteille")] SortieNonCommercialisationBouteille,
            [EnumMember] [EnumValueDescription("StockFinMois", "StockFinMois")] StockFinMois,
            [EnumMember] [EnumValueDescription("Sucre", "Sucre")] Sucre,
            [EnumMember] [EnumValueDescription("TransfertStockCommercialisable", "TransfertStockCommercialisable")] TransfertStockCommercialisable,
            [EnumMember] [EnumValueDescription("TransformationEnvoi", "TransformationEnvoi")] TransformationEnvoi,
            [EnumMember] [EnumValueDescription("TransformationRetour", "TransformationRetour")] TransformationRetour,
            [EnumMember] [EnumValueDescription("VALORISATION", "VALORISATION")] VALORISATION,
            [EnumMember] [EnumValueDescription("VSIAjout", "VSIAjout")] VSIAjout,
            [EnumMember] [EnumValueDescription("VSIRetrait", "VSIRetrait")] VSIRetrait,
            [EnumMember] [EnumValueDescription("VinAlcExtract", "VinAlcExtract")] VinAlcExtract,
            [EnumMember] [EnumValueDescription("VinAlcSample", "VinAlcSample")] VinAlcSample,
            [EnumMember] [EnumValueDescription("Vrac", "Vrac")] Vrac,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("AffectationCommAutreVin", "AffectationCommAutreVin")] AffectationCommAutreVin,
            [EnumMember] [EnumValueDescription("EnlevementSansDroit", "EnlevementSansDroit")] EnlevementSansDroit,
            [EnumMember] [EnumValueDescription("PERTES", "PERTES")] PERTES,
            [EnumMember] [EnumValueDescription("PerteControleeInventaire", "PerteControleeInventaire")] PerteControleeInventaire,
            [EnumMember] [EnumValueDescription("RetourSansDroit", "RetourSansDroit")] RetourSansDroit,
            [EnumMember] [EnumValueDescription("TransfertBC", "TransfertBC")] TransfertBC,
            [EnumMember] [EnumValueDescription("TransfertCommAutreVin", "TransfertCommAutreVin")] TransfertCommAutreVin,
            [EnumMember] [EnumValueDescription("TransfertTransporteur", "TransfertTransporteur")] TransfertTransporteur,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("DeclarationEnBtl", "DeclarationEnBtl")] DeclarationEnBtl,
            [EnumValueDescription("EXPEDITION_BOUTEILLE", "EXPEDITION_BOUTEILLE")] EXPEDITION_BOUTEILLE,
            [EnumValueDescription("MiseEmboutDeclaree", "MiseEmboutDeclaree")] MiseEmboutDeclaree,
            [EnumValueDescription("REMISE_BOUTEILLE", "REMISE_BOUTEILLE")] REMISE_BOUTEILLE,
            // No file shows the codes of the members below (InterventionTransformation names them): their names stand as their codes.
            [EnumMember] [EnumValueDescription("ComptaSortieLotPdtAddOeno", "ComptaSortieLotPdtAddOeno")] ComptaSortieLotPdtAddOeno,
            [EnumMember] [EnumValueDescription("ComptaPerteDegorgement", "ComptaPerteDegorgement")] ComptaPerteDegorgement,
            [EnumMember] [EnumValueDescription("ComptaPerteVinOffert", "ComptaPerteVinOffert")] ComptaPerteVinOffert,
            [EnumMember] [EnumValueDescription("ComptaPerteFermenter", "ComptaPerteFermenter")] ComptaPerteFermenter,
            [EnumMember] [EnumValueDescription("ComptaPerteEvaporation", "ComptaPerteEvaporation")] ComptaPerteEvaporation,
            [EnumMember] [EnumValueDescription("ComptaPerteAutre", "ComptaPerteAutre")] ComptaPerteAutre,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("MvtEspagneCuverie", "MvtEspagneCuverie")] MvtEspagneCuverie,
            ContrOkTiersLotEntreSortieBalan,
            MvtSuiteInventaire,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("AnnulationMvtCpt", "AnnulationMvtCpt")] AnnulationMvtCpt,
            [EnumMember] [EnumValueDescription("InscriptionAcquit", "InscriptionAcquit")] InscriptionAcquit,
            // named by callers (the DRM print); no file shows their codes
            [EnumMember] [EnumValueDescription("Stock", "Stock")] Stock,
            [EnumMember] [EnumValueDescription("Client", "Client")] Client,
            [EnumMember] [EnumValueDescription("ExportCLiE", "ExportCLiE")] ExportCLiE,
            [EnumMember] [EnumValueDescription("ExportCLiEC", "ExportCLiEC")] ExportCLiEC,
            // named by callers (ImpressionStockRG); no file shows its code: the name stands as the code
            [EnumMember] [EnumValueDescription("FactureVente", "FactureVente")] FactureVente, [EnumMember] [EnumValueDescription("AvoirVente", "AvoirVente")] AvoirVente, [EnumMember] [EnumValueDescription("FactureAchat", "FactureAchat")] FactureAchat,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("OperationSurStock", "OperationSurStock")] OperationSurStock,
            // Read by the miscellaneous movements (SaisieMvtDivers); no file gives their data codes: they read as their names.
            [EnumMember]
            DivSortieRestamationPulpe = 621,
            [EnumMember]
            DivSortieTransformationVinusBrut = 622,
            [EnumMember]
            DivSortieTransformationVinusGrains = 623,
            [EnumMember]
            DivSortieLettreVoituree = 624,
            // named by the cellar register sales entry (015); no file shows their codes: the next free values
            CRDFranceConsommationInterne = 625, CRDFranceOutil = 626, CRDFranceEditionTalonsPlombsCheques = 627, CRDFranceSortieAvecAvoir = 628, CRDFranceConsommationInterneSansEtiquetteTracabilite = 629, CRDFranceOutilSansEtiquetteTracabilite = 630, CRDFranceEditionTalonsPlombsChequesSansEtiquetteTracabilite = 631, RegistreCaveMagasinDiffere = 632,
            // named by the miscellaneous movements entry (015); no file shows their codes: the next free values
            DivSortieLiesEtMarcsRouge = 633, DivSortieNonAchatGalon = 634, DivJustificationAchat = 635, DivEntreeNonAchat = 636, DivSortieNonAchat = 637, MvtAchat = 638, MvtUSAch = 639, MvtUSDet = 640, MvtRecu = 641,
        };
        #endregion

        #region MvtComptaMatSens
        /// <summary>
        /// MvtComptaMatSens
        /// </summary>
        public enum MvtComptaMatSens
        {
            /// <summary>
            /// Entree
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Entree", "E")]
            Entree,
            /// <summary>
            /// Sortie
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Sortie", "S")]
            Sortie,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("Credit", "Credit")]
            Credit,
            [EnumMember]
            [EnumValueDescription("Debit", "Debit")]
            Debit,
            [EnumMember]
            [EnumValueDescription("Entrant", "Entrant")]
            Entrant,
            [EnumMember]
            [EnumValueDescription("Sortant", "Sortant")]
            Sortant,
            [EnumMember]
            [EnumValueDescription("EntreeDetenteur", "EntreeDetenteur")]
            EntreeDetenteur,
            [EnumMember]
            [EnumValueDescription("NonStatExpDouane", "NonStatExpDouane")]
            NonStatExpDouane,
            [EnumMember]
            [EnumValueDescription("StatExp", "StatExp")]
            StatExp,
        };
        #endregion

        #region MvtComptaMatType
        /// <summary>
        /// MvtComptaMatType énumration correspondant aux champs TypeVinAlc 
        /// </summary>
        public enum MvtComptaMatType
        {
            /// <summary>
            /// VinAlc
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VinAlc", "VA")]
            VinAlc,
            /// <summary>
            /// ProduitDerive
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ProduitDerive", "PD")]
            ProduitDerive,
            /// <summary>
            /// Capsule
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Capsule", "CA")]
            Capsule,
            /// <summary>
            /// ProduitOenologique
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ProduitOenologique", "PO")]
            ProduitOenologique,
            // No file shows these members' codes: their names stand as their codes, but for Stock, Embouteillage and Detention:
            // the register rules (004 ImpressionRegistreRules) and the stock calculation read them as the stored codes of the
            // wine, by-product and capsule movements (VA, PD, CA).
            [EnumMember]
            [EnumValueDescription("Vin", "Vin")]
            Vin,
            [EnumMember]
            [EnumValueDescription("Produit", "Produit")]
            Produit,
            [EnumMember]
            [EnumValueDescription("Stock", "VA")]
            Stock,
            [EnumMember]
            [EnumValueDescription("VinAlcoolise", "VinAlcoolise")]
            VinAlcoolise,
            [EnumMember]
            [EnumValueDescription("Recolte", "Recolte")]
            Recolte,
            [EnumMember]
            [EnumValueDescription("Achat", "Achat")]
            Achat,
            [EnumMember]
            [EnumValueDescription("GestionProduitDerive", "GestionProduitDerive")]
            GestionProduitDerive,
            [EnumMember]
            [EnumValueDescription("EnCours", "EnCours")]
            EnCours,
            [EnumMember]
            [EnumValueDescription("Embouteillage", "PD")]
            Embouteillage,
            [EnumMember]
            [EnumValueDescription("Detention", "CA")]
            Detention,
            [EnumMember]
            [EnumValueDescription("VIN_AB", "VIN_AB")]
            VIN_AB,
            [EnumMember]
            [EnumValueDescription("VINAC", "VINAC")]
            VINAC,
            [EnumMember]
            [EnumValueDescription("PRODA", "PRODA")]
            PRODA,
            [EnumMember]
            [EnumValueDescription("Animation", "Animation")]
            Animation,
            [EnumMember]
            [EnumValueDescription("PRODUIT", "PRODUIT")]
            PRODUIT,
            [EnumMember]
            [EnumValueDescription("TQ", "TQ")]
            TQ,
            [EnumMember]
            [EnumValueDescription("Vente", "Vente")]
            Vente,
            [EnumMember]
            [EnumValueDescription("GestionVin", "GestionVin")]
            GestionVin,
            [EnumMember]
            [EnumValueDescription("NonDefini", "NonDefini")]
            NonDefini,
            [EnumMember]
            [EnumValueDescription("Bottle", "Bottle")]
            Bottle,
            [EnumMember]
            [EnumValueDescription("Vinaic", "Vinaic")]
            Vinaic,
            [EnumMember]
            [EnumValueDescription("ProduitActivite", "ProduitActivite")]
            ProduitActivite,
            [EnumMember]
            [EnumValueDescription("AutreProduit", "AutreProduit")]
            AutreProduit,
            [EnumMember]
            [EnumValueDescription("VIN", "VIN")]
            VIN,
            [EnumMember]
            [EnumValueDescription("Alcool", "Alcool")]
            Alcool,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Detail", "Detail")]
            Detail,
            [EnumMember]
            [EnumValueDescription("Im", "Im")]
            Im,
            [EnumMember]
            [EnumValueDescription("OP", "OP")]
            OP,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Normal", "Normal")]
            Normal,
            [EnumMember]
            [EnumValueDescription("Physique", "Physique")]
            Physique,
            [EnumMember]
            [EnumValueDescription("General", "General")]
            General,
            [EnumMember]
            [EnumValueDescription("Transformation", "Transformation")]
            Transformation,
            [EnumMember]
            [EnumValueDescription("_Declar_Production", "_Declar_Production")]
            _Declar_Production,
            [EnumMember]
            [EnumValueDescription("_Traitement_Oeno", "_Traitement_Oeno")]
            _Traitement_Oeno,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("Aucun", "Aucun")] Aucun,
            [EnumMember] [EnumValueDescription("CapsRemuage", "CapsRemuage")] CapsRemuage,
            [EnumMember] [EnumValueDescription("Capsules", "Capsules")] Capsules,
            [EnumMember] [EnumValueDescription("Cst00", "Cst00")] Cst00,
            [EnumMember] [EnumValueDescription("Cst01", "Cst01")] Cst01,
            [EnumMember] [EnumValueDescription("Degorgement", "Degorgement")] Degorgement,
            [EnumMember] [EnumValueDescription("Depart", "Depart")] Depart,
            [EnumMember] [EnumValueDescription("Derive", "Derive")] Derive,
            [EnumMember] [EnumValueDescription("DerivesVins", "DerivesVins")] DerivesVins,
            [EnumMember] [EnumValueDescription("Entree", "Entree")] Entree,
            [EnumMember] [EnumValueDescription("EntreeProduction", "EntreeProduction")] EntreeProduction,
            [EnumMember] [EnumValueDescription("Fabrication", "Fabrication")] Fabrication,
            [EnumMember] [EnumValueDescription("LiqEss", "LiqEss")] LiqEss,
            [EnumMember] [EnumValueDescription("Livre", "Livre")] Livre,
            [EnumMember] [EnumValueDescription("MUTATION", "MUTATION")] MUTATION,
            [EnumMember] [EnumValueDescription("MVT_PHYSIQUE", "MVT_PHYSIQUE")] MVT_PHYSIQUE,
            [EnumMember] [EnumValueDescription("Materiel", "Materiel")] Materiel,
            [EnumMember] [EnumValueDescription("MvtFiscal", "MvtFiscal")] MvtFiscal,
            [EnumMember] [EnumValueDescription("MvterManuelleStockCpta", "MvterManuelleStockCpta")] MvterManuelleStockCpta,
            [EnumMember] [EnumValueDescription("OenoAutre", "OenoAutre")] OenoAutre,
            [EnumMember] [EnumValueDescription("Principal", "Principal")] Principal,
            [EnumMember] [EnumValueDescription("Reception", "Reception")] Reception,
            [EnumMember] [EnumValueDescription("Rectificatif", "Rectificatif")] Rectificatif,
            [EnumMember] [EnumValueDescription("Regulier", "Regulier")] Regulier,
            [EnumMember] [EnumValueDescription("Secondaire", "Secondaire")] Secondaire,
            [EnumMember] [EnumValueDescription("SoldeInitial", "SoldeInitial")] SoldeInitial,
            [EnumMember] [EnumValueDescription("Sortie", "Sortie")] Sortie,
            [EnumMember] [EnumValueDescription("TransfertPartiel", "TransfertPartiel")] TransfertPartiel,
            [EnumMember] [EnumValueDescription("Utilisation", "Utilisation")] Utilisation,
            [EnumMember] [EnumValueDescription("VINIFICATION", "VINIFICATION")] VINIFICATION,
            [EnumMember] [EnumValueDescription("Veritable", "Veritable")] Veritable,
            [EnumMember] [EnumValueDescription("VinAlcThird", "VinAlcThird")] VinAlcThird,
            [EnumMember] [EnumValueDescription("Vrac", "Vrac")] Vrac,
            // No file shows the codes of the members below (InterventionTransformation names them): their names stand as their codes.
            [EnumMember] [EnumValueDescription("Enologie", "Enologie")] Enologie,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("Champenoise", "Champenoise")] Champenoise,
            [EnumMember] [EnumValueDescription("MVT_ENTREE_CAPSULE", "MVT_ENTREE_CAPSULE")] MVT_ENTREE_CAPSULE,
            [EnumMember] [EnumValueDescription("MVT_ENTREE_PRODUIT_OE", "MVT_ENTREE_PRODUIT_OE")] MVT_ENTREE_PRODUIT_OE,
            [EnumMember] [EnumValueDescription("MVT_ENTREE_P_DERIVEE", "MVT_ENTREE_P_DERIVEE")] MVT_ENTREE_P_DERIVEE,
            [EnumMember] [EnumValueDescription("MVT_ENTREE_VIN", "MVT_ENTREE_VIN")] MVT_ENTREE_VIN,
            [EnumMember] [EnumValueDescription("NonChampenoise", "NonChampenoise")] NonChampenoise,
            [EnumMember] [EnumValueDescription("Production", "Production")] Production,
            [EnumMember] [EnumValueDescription("Retour", "Retour")] Retour,
            [EnumMember] [EnumValueDescription("SortiePourTraitement", "SortiePourTraitement")] SortiePourTraitement,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("AchatVin", "AchatVin")] AchatVin,
            [EnumMember] [EnumValueDescription("VenteVin", "VenteVin")] VenteVin,
            [EnumMember] [EnumValueDescription("VinAssemblagePart", "VinAssemblagePart")] VinAssemblagePart,
            [EnumMember] [EnumValueDescription("VinAssemblage", "VinAssemblage")] VinAssemblage,
            // named by callers (the DRM print; the derived products' code is PD)
            PD = ProduitDerive,
            // Other names the Stock DALs of part 014 give the wine/alcohol and oenological lines (the codes MvtComptaMatRules writes).
            [EnumValueDescription("VinAlc", "VA")] FamilleVA = VinAlc,
            [EnumValueDescription("ProduitOenologique", "PO")] ProduitOeno = ProduitOenologique,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("Initial", "Initial")] Initial = 85,
            // the names the DRM help print (015's AideDRMAvanceeModule) gives the wine/alcohol and capsule movements, with their codes
            [EnumValueDescription("VinAlc", "VA")] VinsEtMoutsAlcoolHorsCapsule = VinAlc,
            [EnumValueDescription("Capsule", "CA")] CapsuleCommerciale = Capsule,
        };
        #endregion

        #region OngletParametreRegionalSelectionne
        /// <summary>
        /// Onglet paramétre régionale sélectionné
        /// </summary>
        public enum OngletParametreRegionalSelectionne
        {
            /// <summary>
            /// AUCUN
            /// </summary>
            [EnumValueDescription("AUCUN", "AUCUN")]
            Aucun,

            /// <summary>
            /// Général
            /// </summary>
            [EnumValueDescription("GENER", "GENER")]
            General,

            /// <summary>
            /// ParametrageRegional
            /// </summary>
            [EnumValueDescription("PARAM", "PARAM")]
            ParametrageRegional,

            /// <summary>
            /// Capsule
            /// </summary>
            [EnumValueDescription("CAPSU", "CAPSU")]
            Capsule,

            /// <summary>
            /// TitreMouvement
            /// </summary>
            [EnumValueDescription("TITRE", "TITRE")]
            TitreMouvement,

            /// <summary>
            /// Editions
            /// </summary>
            [EnumValueDescription("EDITI", "EDITI")]
            Editions,
            // named by callers (part 005's DRM print screen); no file shows its code
            [EnumValueDescription("DRM", "DRM")] DRM = 100,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumValueDescription("Recapitulatif", "Recapitulatif")] Recapitulatif = 101,
            [EnumValueDescription("DocAdminisElec", "DocAdminisElec")] DocAdminisElec = 102,
        }
        #endregion

        #region OrigineExpeEnum
        /// <summary>
        /// OrigineExpeEnum
        /// </summary>
        public enum OrigineExpeEnum
        {
            /// <summary>
            /// ACHAT
            /// </summary>
            [EnumValueDescription("ACHAT", "ACHAT")]
            Achat,
            /// <summary>
            /// VENTE
            /// </summary>
            [EnumValueDescription("VENTE", "VENTE")]
            Vente,
            /// <summary>
            /// TRANSFERT
            /// </summary>
            [EnumValueDescription("TRANSFERT", "TRANSFERT")]
            Transfert,
            /// <summary>
            /// TRAVAIL A FACON
            /// </summary>
            [EnumValueDescription("TRAVAILAFACON", "TRAVAILAFACON")]
            TravailAFacon,
            /// <summary>
            /// MOUVEMENT DIVERS
            /// </summary>
            [EnumValueDescription("MVTDIVERS", "MVTDIVERS")]
            MvtDivers,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("Autre", "Autre")]
            Autre,
            [EnumValueDescription("Reception", "Reception")]
            Reception,
            [EnumValueDescription("Recolte", "Recolte")]
            Recolte,
            // No file shows the code of the member below (the movement-title DAL of part 014 reads it): its name stands as its code.
            [EnumValueDescription("GuideAccompagnementVRAC", "GuideAccompagnementVRAC")]
            GuideAccompagnementVRAC,

            // named by the movement-title view (a shipment from the fiscal warehouse); no file shows its code: the name stands as the code
            [EnumValueDescription("Entrepot", "Entrepot")] Entrepot = 9,
        }
        #endregion

        #region PaieTaxeAchVenteVendangeEnum
        /// <summary>
        /// PaieTaxeAchVenteVendangeEnum
        /// </summary>
        public enum PaieTaxeAchVenteVendangeEnum
        {
            /// <summary>
            /// ACH
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACH", "ACH")]
            ACH,
            /// <summary>
            /// VEN
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VEN", "VEN")]
            VEN,
            // named by callers: the same payers under their full names
            Acheteur = ACH, Vendeur = VEN,
        }
        #endregion

        #region ParamRegionalEnum
        /// <summary>
        /// ParamRegionalEnum
        /// </summary>
        public enum ParamRegionalEnum
        {
            /// <summary>
            /// Negoce
            /// </summary>
            [EnumValueDescription("Negoce", "NEGOC")]
            Negoce,
            /// <summary>
            /// Negoce avec chaptalisation
            /// </summary>
            [EnumValueDescription("NegoceChaptalisation", "NEGCP")]
            NegoceChaptalisation
        }
        #endregion

        #region PeriodDeclarImpotEnum
        /// <summary>
        /// PeriodDeclarImpotEnum
        /// </summary>
        public enum PeriodDeclarImpotEnum
        {
            /// <summary>
            /// MEN
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MEN", "MEN")]
            Mensuelle,
            /// <summary>
            /// TRI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("TRI", "TRI")]
            Trimestrielle,
            // other names the DRM print screen (part 005) gives the same members
            Trimestriellement = Trimestrielle,
            // named by the invoicing company screen (015: a new fiscal warehouse): the quarterly period under another name, and no period;
            // no file shows the latter's code: its name stands as its code, the next free value
            Trimestriel = Trimestrielle,
            [EnumMember] [EnumValueDescription("None", "None")] None = 2,
        }
        #endregion

        #region PeriodPaieTaxeSucreEnum
        /// <summary>
        /// PeriodPaieTaxeSucreEnum
        /// </summary>
        public enum PeriodPaieTaxeSucreEnum
        {
            /// <summary>
            /// NON
            /// </summary>
            [EnumMember]
            [EnumValueDescription("NON", "NON")]
            NON,
            /// <summary>
            /// ACV
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACV", "ACV")]
            ACV,
            /// <summary>
            /// MEN
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MEN", "MEN")]
            MEN,
            /// <summary>
            /// AAC
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AAC", "AAC")]
            AAC,
            // named by callers: the same periods under their full names (ACV: yearly by wine-growing year, AAC: by calendar year)
            Mensuel = MEN, AnnueleCV = ACV, Annuel = AAC,
            // named by callers (the DRM prints: sugar tax paid yearly, by calendar year or by wine-growing year)
            Annuelle = AAC, Campagne = ACV,
            // named by the regional details window (no sugar-tax period: NON)
            Aucune = NON,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("ColMensuelle_ExpBloqTrimestrielle", "ColMensuelle_ExpBloqTrimestrielle")] ColMensuelle_ExpBloqTrimestrielle = 4,
            [EnumMember] [EnumValueDescription("Trimestre", "Trimestre")] Trimestre = 5,
            [EnumMember] [EnumValueDescription("ColExpBloqMensuelle", "ColExpBloqMensuelle")] ColExpBloqMensuelle = 6,
        }
        #endregion

        #region PeriodiciteCampagneEnum
        /// <summary>
        /// PeriodiciteCampagneEnum
        /// </summary>
        public enum PeriodiciteCampagneEnum
        {
            /// <summary>
            /// Campagne Viticole
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CampagneViticole", "VITI")]
            CampagneViticole,
            /// <summary>
            /// Annee Civile
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AnneeCivile", "CIVIL")]
            AnneeCivile,
            /// <summary>
            /// Exercice comptable
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ExerciceComptable", "COMPT")]
            ExerciceComptable,
            /// <summary>
            /// Autre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Autre", "AUTRE")]
            Autre,
            [EnumMember]
            [EnumValueDescription("Mensuelle", "Mensuelle")]
            Mensuelle,
            [EnumMember]
            [EnumValueDescription("LimiteDetention", "LimiteDetention")]
            LimiteDetention,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("Annuelle", "Annuelle")]
            Annuelle,
            [EnumMember]
            [EnumValueDescription("Evin", "Evin")]
            Evin,
            [EnumMember]
            [EnumValueDescription("PersoJJ", "PersoJJ")]
            PersoJJ,
            // named by callers; no file shows its code
            [EnumMember]
            [EnumValueDescription("Trimestre", "Trimestre")]
            Trimestre,
            [EnumMember]
            [EnumValueDescription("Semestre", "Semestre")]
            Semestre,
            [EnumMember]
            [EnumValueDescription("Annee", "Annee")]
            Annee,
            // named by the warehouse view (regional settings); no file shows their codes: their names stand as their codes
            [EnumMember]
            [EnumValueDescription("AfinCampagne", "AfinCampagne")]
            AfinCampagne,
            [EnumMember]
            [EnumValueDescription("Indifferencie", "Indifferencie")]
            Indifferencie,
            // other names the DRM print screen (part 005) gives the same members
            CampagneCivile = AnneeCivile, Exercice = ExerciceComptable,
            // named by callers (part 005's DRM print screen); no file shows its code
            [EnumValueDescription("CampagneExercice", "CampagneExercice")] CampagneExercice = 100,
            [EnumValueDescription("Personnalisee", "Personnalisee")] Personnalisee = 101,
            [EnumValueDescription("AChallenge", "AChallenge")] AChallenge = 102,
            // other names the Spanish register exports give the same members: the harvest year, the calendar year, the accounting
            // year (its start month from the company's last year) and a campaign of the warehouse's own start month (Autre)
            Vendage = CampagneViticole, Civil = AnneeCivile, PeriodeSpeciale = ExerciceComptable, Campagne = Autre,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("calendaire", "calendaire")] calendaire = 103,
            [EnumMember] [EnumValueDescription("viticole", "viticole")] viticole = 104,
            [EnumMember] [EnumValueDescription("fiscale", "fiscale")] fiscale = 105,
            [EnumMember] [EnumValueDescription("specifique", "specifique")] specifique = 106,
        }
        #endregion

        #region PeriodicitePaieTaxeEnum
        /// <summary>
        /// PeriodicitePaieTaxeEnum
        /// </summary>
        public enum PeriodicitePaieTaxeEnum
        {
            /// <summary>
            /// MEN
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MEN", "MEN")]
            MEN,
            /// <summary>
            /// ACMPG
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACMPG", "ACMPG")]
            ACMPG,
            /// <summary>
            /// ACIVI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACIVI", "ACIVI")]
            ACIVI,
            /// <summary>
            /// ACOMP
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ACOMP", "ACOMP")]
            ACOMPT,
            // named by callers; no file shows its code
            [EnumMember]
            [EnumValueDescription("Annuelle", "Annuelle")]
            Annuelle,
            // named by the warehouse view (regional settings); no file shows its code
            [EnumMember]
            [EnumValueDescription("Applicable", "Applicable")]
            Applicable,
            // named by the warehouse view (regional settings): the monthly payment (MEN)
            Mensuel = MEN,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("Trimestre", "Trimestre")] Trimestre = 6,
            // named by the invoicing company screen (015: a new fiscal warehouse outside France): no periodicity; no file shows its code:
            // its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("None", "None")] None = 7,
        }
        #endregion

        #region ProduitDerive
        /// <summary>
        /// ProduitDerive
        /// </summary>
        public enum ProduitDerive
        {
            /// <summary>
            /// Lie
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Lies", "LIES")]
            Lie,
            /// <summary>
            /// DPLC
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DPLC", "DPLC")]
            DPLC,
            /// <summary>
            /// DRAR
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DRAR", "DRAR")]
            DRAR,
            /// <summary>
            /// DRAB
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DRAB", "DRAB")]
            DRAB,
            /// <summary>
            /// Rebèche
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Rebêches", "REBEC")]
            Rebeche,
            /// <summary>
            /// Sucre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Sucre", "SUCRE")]
            Sucre,
            /// <summary>
            /// MCR
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MCR", "MCR")]
            MCR,
            /// <summary>
            /// Liqueur de tirage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Liqueur de tirage", "LIQTI")]
            LiqueurTirage,
            /// <summary>
            /// Moût
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Moût", "MOUT")]
            Mout,
            /// <summary>
            /// Raisin
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Raisin", "RAIS")]
            Raisin,
            /// <summary>
            /// VCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VCI", "VCI")]
            VCI,
            /// <summary>
            /// Liqueur de chaptalisation
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Liqueur de chaptalisation", "LIQCH")]
            LiqueurChaptalisation,
            /// <summary>
            /// Liqueur d'expédition
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Liqueur d'expédition", "LIQEX")]
            LiqueurExpedition,
            /// <summary>
            /// Bouteilles vides default
            /// </summary>
            [EnumMember]
            [EnumValueDescription("BVD", "BVD")]
            BVD,
            /// <summary>
            /// Bourbes
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Bourbes", "BOURB")]
            Bourbes,
            [EnumMember]
            [EnumValueDescription("Armagnac", "Armagnac")]
            Armagnac,
            [EnumMember]
            [EnumValueDescription("CHAMPAGNE", "CHAMPAGNE")]
            CHAMPAGNE,
            [EnumMember]
            [EnumValueDescription("ChampagneRevolution", "ChampagneRevolution")]
            ChampagneRevolution,
            [EnumMember]
            [EnumValueDescription("Cognac", "Cognac")]
            Cognac,
            [EnumMember]
            [EnumValueDescription("CremantAlsace", "CremantAlsace")]
            CremantAlsace,
            [EnumMember]
            [EnumValueDescription("Rhum", "Rhum")]
            Rhum,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("DraBlanc", "DraBlanc")]
            DraBlanc,
            [EnumMember]
            [EnumValueDescription("DraRouge", "DraRouge")]
            DraRouge,
            [EnumMember]
            [EnumValueDescription("Petillant", "Petillant")]
            Petillant,
            [EnumMember]
            [EnumValueDescription("PAE", "PAE")]
            PAE,
            [EnumMember]
            [EnumValueDescription("PAEV", "PAEV")]
            PAEV,
            [EnumMember]
            [EnumValueDescription("ALCOOL", "ALCOOL")]
            ALCOOL,
            [EnumMember]
            [EnumValueDescription("DRA_MARC_RAISINS", "DRA_MARC_RAISINS")]
            DRA_MARC_RAISINS,
            [EnumMember]
            [EnumValueDescription("DRA_LIES", "DRA_LIES")]
            DRA_LIES,
            [EnumMember]
            [EnumValueDescription("DPLCBlancs", "DPLCBlancs")]
            DPLCBlancs,
            [EnumMember]
            [EnumValueDescription("DPLCRouges", "DPLCRouges")]
            DPLCRouges,
            [EnumMember]
            [EnumValueDescription("MareBlanc", "MareBlanc")]
            MareBlanc,
            [EnumMember]
            [EnumValueDescription("MareRouge", "MareRouge")]
            MareRouge,
            [EnumMember]
            [EnumValueDescription("DRA", "DRA")]
            DRA,
            [EnumMember]
            [EnumValueDescription("Medium", "Medium")]
            Medium,
            [EnumMember]
            [EnumValueDescription("VinTranquille", "VinTranquille")]
            VinTranquille,
            [EnumMember]
            [EnumValueDescription("LiesBourbesBlancs", "LiesBourbesBlancs")]
            LiesBourbesBlancs,
            [EnumMember]
            [EnumValueDescription("Liqueur", "Liqueur")]
            Liqueur,
            [EnumMember]
            [EnumValueDescription("LiqueurExpeditionGA", "LiqueurExpeditionGA")]
            LiqueurExpeditionGA,
            [EnumMember]
            [EnumValueDescription("LiqueurExpeditionPN", "LiqueurExpeditionPN")]
            LiqueurExpeditionPN,
            [EnumMember]
            [EnumValueDescription("DrcA", "DrcA")]
            DrcA,
            [EnumMember]
            [EnumValueDescription("DrcAclc", "DrcAclc")]
            DrcAclc,
            [EnumMember]
            [EnumValueDescription("Pertes", "Pertes")]
            Pertes,
            [EnumMember]
            [EnumValueDescription("LiesBourbe", "LiesBourbe")]
            LiesBourbe,
            [EnumMember]
            [EnumValueDescription("BourbeSansMoutVinique", "BourbeSansMoutVinique")]
            BourbeSansMoutVinique,
            [EnumMember]
            [EnumValueDescription("DeCantine", "DeCantine")]
            DeCantine,
            [EnumMember]
            [EnumValueDescription("FOD", "FOD")]
            FOD,
            [EnumMember]
            [EnumValueDescription("RhumAgricoleBlanc", "RhumAgricoleBlanc")]
            RhumAgricoleBlanc,
            [EnumMember]
            [EnumValueDescription("EsprotRegionalMedicinale", "EsprotRegionalMedicinale")]
            EsprotRegionalMedicinale,
            [EnumMember]
            [EnumValueDescription("EsprotRegionalPerlimpinpin", "EsprotRegionalPerlimpinpin")]
            EsprotRegionalPerlimpinpin,
            [EnumMember]
            [EnumValueDescription("EsprotRegionalNoixAndInfusion", "EsprotRegionalNoixAndInfusion")]
            EsprotRegionalNoixAndInfusion,
            [EnumMember]
            [EnumValueDescription("EsprotRegionalFleurFruitPlante", "EsprotRegionalFleurFruitPlante")]
            EsprotRegionalFleurFruitPlante,
            [EnumMember]
            [EnumValueDescription("EsprotRegionalGingembre", "EsprotRegionalGingembre")]
            EsprotRegionalGingembre,
            [EnumMember]
            [EnumValueDescription("EsprotRegionalAnise", "EsprotRegionalAnise")]
            EsprotRegionalAnise,
            [EnumMember]
            [EnumValueDescription("BrandeVin", "BrandeVin")]
            BrandeVin,
            [EnumMember]
            [EnumValueDescription("VinMarcLies", "VinMarcLies")]
            VinMarcLies,
            [EnumMember]
            [EnumValueDescription("VinLie", "VinLie")]
            VinLie,
            [EnumMember]
            [EnumValueDescription("VinDoux", "VinDoux")]
            VinDoux,
            [EnumMember]
            [EnumValueDescription("Mistelle", "Mistelle")]
            Mistelle,
            [EnumMember]
            [EnumValueDescription("ProduitDeLaVigneEnCours", "ProduitDeLaVigneEnCours")]
            ProduitDeLaVigneEnCours,
            [EnumMember]
            [EnumValueDescription("MarcAgriculturalise", "MarcAgriculturalise")]
            MarcAgriculturalise,
            [EnumMember]
            [EnumValueDescription("Borcs", "Borcs")]
            Borcs,
            [EnumMember]
            [EnumValueDescription("Brisures", "Brisures")]
            Brisures,
            [EnumMember]
            [EnumValueDescription("Bouilles", "Bouilles")]
            Bouilles,
            [EnumMember]
            [EnumValueDescription("Appellation", "Appellation")]
            Appellation,
            [EnumMember]
            [EnumValueDescription("ProduitDeposePriseMousse", "ProduitDeposePriseMousse")]
            ProduitDeposePriseMousse,
            [EnumMember]
            [EnumValueDescription("ProduitDeposeEliminationTirage", "ProduitDeposeEliminationTirage")]
            ProduitDeposeEliminationTirage,
            [EnumMember]
            [EnumValueDescription("ProduitDeposePriseMousseDemiMuselet", "ProduitDeposePriseMousseDemiMuselet")]
            ProduitDeposePriseMousseDemiMuselet,
            [EnumMember]
            [EnumValueDescription("ProduitFlotage", "ProduitFlotage")]
            ProduitFlotage,
            [EnumMember]
            [EnumValueDescription("ProduitRemueuseVolee", "ProduitRemueuseVolee")]
            ProduitRemueuseVolee,
            [EnumMember]
            [EnumValueDescription("RebechesNonAlc", "RebechesNonAlc")]
            RebechesNonAlc,
            [EnumMember]
            [EnumValueDescription("VinansDetenusParDistillateursDaa", "VinansDetenusParDistillateursDaa")]
            VinansDetenusParDistillateursDaa,
            [EnumMember]
            [EnumValueDescription("PrestationPrestationPeriode", "PrestationPrestationPeriode")]
            PrestationPrestationPeriode,
            [EnumMember]
            [EnumValueDescription("MarcInteressantEuxAlcooliques", "MarcInteressantEuxAlcooliques")]
            MarcInteressantEuxAlcooliques,
            [EnumMember]
            [EnumValueDescription("VinansDetenusDansEntrepotsFiscaux", "VinansDetenusDansEntrepotsFiscaux")]
            VinansDetenusDansEntrepotsFiscaux,
            [EnumMember]
            [EnumValueDescription("JpDRAB", "JpDRAB")]
            JpDRAB,
            [EnumMember]
            [EnumValueDescription("JpDRAR", "JpDRAR")]
            JpDRAR,
            [EnumMember]
            [EnumValueDescription("JpDRAL", "JpDRAL")]
            JpDRAL,
            [EnumMember]
            [EnumValueDescription("DL", "DL")]
            DL,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("RaisonnementAchatVente", "RaisonnementAchatVente")]
            RaisonnementAchatVente,
            [EnumMember]
            [EnumValueDescription("Retombé", "Retombé")]
            Retombé,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("CollageCuverie", "CollageCuverie")]
            CollageCuverie,
            [EnumMember]
            [EnumValueDescription("CoupageCuverie", "CoupageCuverie")]
            CoupageCuverie,
            [EnumMember]
            [EnumValueDescription("TAVN", "TAVN")]
            TAVN,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("_Mout_Permesente", "_Mout_Permesente")]
            _Mout_Permesente,
            [EnumMember]
            [EnumValueDescription("_Non_Produit", "_Non_Produit")]
            _Non_Produit,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("BDL", "BDL")] BDL,
            [EnumMember] [EnumValueDescription("BlancDistillation", "BlancDistillation")] BlancDistillation,
            [EnumMember] [EnumValueDescription("Cst05", "Cst05")] Cst05,
            [EnumMember] [EnumValueDescription("Cst06", "Cst06")] Cst06,
            [EnumMember] [EnumValueDescription("EauVie", "EauVie")] EauVie,
            [EnumMember] [EnumValueDescription("JusMCRVItemisation", "JusMCRVItemisation")] JusMCRVItemisation,
            [EnumMember] [EnumValueDescription("Lies", "Lies")] Lies,
            [EnumMember] [EnumValueDescription("MARC", "MARC")] MARC,
            [EnumMember] [EnumValueDescription("MOUT_CONC_RECT", "MOUT_CONC_RECT")] MOUT_CONC_RECT,
            [EnumMember] [EnumValueDescription("PRA", "PRA")] PRA,
            [EnumMember] [EnumValueDescription("PoudreParBacteria", "PoudreParBacteria")] PoudreParBacteria,
            [EnumMember] [EnumValueDescription("PoudreParLevure", "PoudreParLevure")] PoudreParLevure,
            [EnumMember] [EnumValueDescription("Rebeches", "Rebeches")] Rebeches,
            [EnumMember] [EnumValueDescription("RougeDistillation", "RougeDistillation")] RougeDistillation,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("BourbesContinu", "BourbesContinu")] BourbesContinu,
            [EnumValueDescription("BvDetails", "BvDetails")] BvDetails,
            [EnumValueDescription("DraAssemMouv", "DraAssemMouv")] DraAssemMouv,
            [EnumValueDescription("EauDeVie", "EauDeVie")] EauDeVie,
            [EnumValueDescription("LiesDuree", "LiesDuree")] LiesDuree,
            [EnumValueDescription("LiesEnReservoir", "LiesEnReservoir")] LiesEnReservoir,
            [EnumValueDescription("LiesEnTas", "LiesEnTas")] LiesEnTas,
            [EnumValueDescription("Melange", "Melange")] Melange,
            [EnumValueDescription("Souillage", "Souillage")] Souillage,
            [EnumValueDescription("VolumeRebus", "VolumeRebus")] VolumeRebus,
            [EnumValueDescription("VolumeRebusMoitie", "VolumeRebusMoitie")] VolumeRebusMoitie,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("Concentre", "Concentre")] Concentre,
            [EnumMember] [EnumValueDescription("Pie", "Pie")] Pie,
            [EnumMember] [EnumValueDescription("Sirop", "Sirop")] Sirop,
            [EnumMember] [EnumValueDescription("VINIFICATION", "VINIFICATION")] VINIFICATION,
            [EnumMember]
            [EnumValueDescription("MarcDeRaisin", "MarcDeRaisin")]
            MarcDeRaisin,
            [EnumMember]
            [EnumValueDescription("MoutDeRaisin", "MoutDeRaisin")]
            MoutDeRaisin,
            Alcool,
            DrAb,
            DrAr,
            Mcr,
            MoutConce,
            // named by callers; no file shows its code
            [EnumMember]
            [EnumValueDescription("GenerationLiqueurTirageMB", "GenerationLiqueurTirageMB")]
            GenerationLiqueurTirageMB,
            [EnumMember]
            [EnumValueDescription("GenerationProduitAdditionnel", "GenerationProduitAdditionnel")]
            GenerationProduitAdditionnel,
            // named by the sugar melt entry (015: the kinds of liqueur it makes); no file shows their codes: their names stand as their codes,
            // the next free values
            [EnumMember]
            [EnumValueDescription("LiqueurdePresse", "LiqueurdePresse")]
            LiqueurdePresse = 124,
            [EnumMember]
            [EnumValueDescription("MareEgouttage", "MareEgouttage")]
            MareEgouttage = 125,
            [EnumMember]
            [EnumValueDescription("Tirage", "Tirage")]
            Tirage = 126,
        }
        #endregion

        #region RegistreEnum
        /// <summary>
        /// RegistreEnum
        /// </summary>
        public enum Registre
        {
            /// <summary>
            /// Registre des entrées - sorties
            /// </summary>
            [EnumMember]
            [EnumValueDescription("EntreeSortie", "ES")]
            EntreeSortie,

            /// <summary>
            /// EmbouteillageEnum
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Embouteillage", "EMBOU")]
            Embouteillage,

            /// <summary>
            /// ManipulationEnum
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Manipulation", "MANIP")]
            Manipulation,

            /// <summary>
            /// Volume bloqué
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VolumeBloque", "VINBQ")]
            VolumeBloque,

            /// <summary>
            /// VCI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VCI", "VCI")]
            VCI,

            /// <summary>
            /// VSI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("VSI", "VSI")]
            VSI,

            /// <summary>
            /// Détention
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Détention", "DETEN")]
            Detention,

            /// <summary>
            /// SucreLiqueurMCR
            /// </summary>
            [EnumMember]
            [EnumValueDescription("SucreLiqueurMCR", "SUCLI")]
            SucreLiqueurMCR,

            /// <summary>
            /// UtilisationCharbon
            /// </summary>
            [EnumMember]
            [EnumValueDescription("UtilisationCharbon", "CHARB")]
            UtilisationCharbon,

            /// <summary>
            /// Prévisionnel
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Prévisionnel", "ESPRE")]
            EntreeSortiePrevisionnel,
            /// <summary>
            /// ANIVIN
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ANIVIN", "ANIVI")]
            Anivin,
            /// <summary>
            /// MatierePremiere
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MatierePremiere", "CVMP")]
            MatierePremiere,
            /// <summary>
            /// ProcessusElaboration
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ProcessusElaboration", "CVELA")]
            ProcessusElaboration,
            /// <summary>
            /// ProduitFini
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ProduitFini", "CVPF")]
            ProduitFini,
            /// <summary>
            /// ProduitFiniPrevisionnel
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ProduitFiniPrevisionnel", "CVPFP")]
            ProduitFiniPrevisionnel,
            /// <summary>
            /// AgricoleMiseBt
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AgricoleMiseBt", "AGRMB")]
            AgricoleMiseBt,
            /// <summary>
            /// AgricoleMiseBtPrevisionnel
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AgricoleMiseBtPrevisionnel", "AGMBP")]
            AgricoleMiseBtPrevisionnel,
            /// <summary>
            /// AgricoleES
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AgricoleES", "AGRES")]
            AgricoleES,
            /// <summary>
            /// AgricoleESPrevisionnel
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AgricoleESPrevisionnel", "AGESP")]
            AgricoleESPrevisionnel,
            /// <summary>
            /// AgricolePratiqueOeno
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AgricolePratiqueOeno", "AGRPO")]
            AgricolePratiqueOeno,

            /// <summary>
            /// Coupage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("COUPAGE", "COUPA")]
            Coupage,
            /// <summary>
            /// AgricolePratiqueOenoPrevisionnel
            /// </summary>
            [EnumMember]
            [EnumValueDescription("AgricolePratiqueOenoPrevisionnel", "AGPOP")]
            AgricolePratiqueOenoPrevisionnel,
            /// <summary>
            /// ElaborationMistelles
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ELMIV ", "ELMIV ")]
            ElaborationMistelles,
            /// <summary>
            /// Tirage
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Tirage", "TIRA")]
            Tirage,

            /// <summary>
            /// CRD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("CRD", "CRD")]
            CRD,

            /// <summary>
            /// ModificationAcidite
            /// </summary>
            [EnumMember]
            [EnumValueDescription("ModificationAcidite", "MODAC")]
            ModificationAcidite,
            [EnumMember]
            [EnumValueDescription("AutreRegistreEL", "AutreRegistreEL")]
            AutreRegistreEL,
            [EnumMember]
            [EnumValueDescription("EntréeEnComptaMatièreOenologique", "EntréeEnComptaMatièreOenologique")]
            EntréeEnComptaMatièreOenologique,
            [EnumMember]
            [EnumValueDescription("RegistreBouteilles", "RegistreBouteilles")]
            RegistreBouteilles,
            [EnumMember]
            [EnumValueDescription("RegistreBouteillesManuel", "RegistreBouteillesManuel")]
            RegistreBouteillesManuel,
            [EnumMember]
            [EnumValueDescription("RegistreEnLigne", "RegistreEnLigne")]
            RegistreEnLigne,
            [EnumMember]
            [EnumValueDescription("RegistreGénéral", "RegistreGénéral")]
            RegistreGénéral,
            [EnumMember]
            [EnumValueDescription("RegistreManuel", "RegistreManuel")]
            RegistreManuel,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("Embout", "Embout")]
            Embout,
            [EnumMember]
            [EnumValueDescription("CharbonVegetalOenologique", "CharbonVegetalOenologique")]
            CharbonVegetalOenologique,
            [EnumMember]
            [EnumValueDescription("Acidite", "Acidite")]
            Acidite,
            [EnumMember]
            [EnumValueDescription("SucreFerme", "SucreFerme")]
            SucreFerme,
            [EnumMember]
            [EnumValueDescription("Bouillon", "Bouillon")]
            Bouillon,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("RC1", "RC1")]
            RC1,
            [EnumMember]
            [EnumValueDescription("JE", "JE")]
            JE,
            [EnumMember]
            [EnumValueDescription("JA", "JA")]
            JA,
            [EnumMember]
            [EnumValueDescription("EdC", "EdC")]
            EdC,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("GARP", "GARP")]
            GARP,
            [EnumMember]
            [EnumValueDescription("GP", "GP")]
            GP,
            [EnumMember]
            [EnumValueDescription("MoutMutage", "MoutMutage")]
            MoutMutage,
            [EnumMember]
            [EnumValueDescription("MoutMutage_4eme_gamme", "MoutMutage_4eme_gamme")]
            MoutMutage_4eme_gamme,
            [EnumMember]
            [EnumValueDescription("ConformiteDegommageTartrique", "ConformiteDegommageTartrique")]
            ConformiteDegommageTartrique,
            [EnumMember]
            [EnumValueDescription("Acidification_Desacidification", "Acidification_Desacidification")]
            Acidification_Desacidification,
            [EnumMember]
            [EnumValueDescription("ESLitige", "ESLitige")]
            ESLitige,
            [EnumMember]
            [EnumValueDescription("ReintegrationLitige", "ReintegrationLitige")]
            ReintegrationLitige,
            [EnumMember]
            [EnumValueDescription("Reintegration", "Reintegration")]
            Reintegration,
            [EnumMember]
            [EnumValueDescription("E", "E")]
            E,
            [EnumMember]
            [EnumValueDescription("S", "S")]
            S,
            [EnumMember]
            [EnumValueDescription("Produit", "Produit")]
            Produit,
            [EnumMember]
            [EnumValueDescription("ProduitInverse", "ProduitInverse")]
            ProduitInverse,
            [EnumMember]
            [EnumValueDescription("Reg14", "Reg14")]
            Reg14,
            [EnumMember]
            [EnumValueDescription("Reg15", "Reg15")]
            Reg15,
            [EnumMember]
            [EnumValueDescription("Reg16", "Reg16")]
            Reg16,
            [EnumMember]
            [EnumValueDescription("Reg17", "Reg17")]
            Reg17,
            [EnumMember]
            [EnumValueDescription("Reg18", "Reg18")]
            Reg18,
            [EnumMember]
            [EnumValueDescription("Reg23", "Reg23")]
            Reg23,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("AGRI", "AGRI")] AGRI,
            [EnumMember] [EnumValueDescription("Aucun", "Aucun")] Aucun,
            [EnumMember] [EnumValueDescription("Avant", "Avant")] Avant,
            [EnumMember] [EnumValueDescription("Cave", "Cave")] Cave,
            [EnumMember] [EnumValueDescription("CaveBVDFut", "CaveBVDFut")] CaveBVDFut,
            [EnumMember] [EnumValueDescription("CaveMCR", "CaveMCR")] CaveMCR,
            [EnumMember] [EnumValueDescription("CaveTurbineBVDFut", "CaveTurbineBVDFut")] CaveTurbineBVDFut,
            [EnumMember] [EnumValueDescription("Charbon", "Charbon")] Charbon,
            [EnumMember] [EnumValueDescription("ComplementLiqueur", "ComplementLiqueur")] ComplementLiqueur,
            [EnumMember] [EnumValueDescription("ComplementLiqueurStockAtenu", "ComplementLiqueurStockAtenu")] ComplementLiqueurStockAtenu,
            [EnumMember] [EnumValueDescription("Cst00", "Cst00")] Cst00,
            [EnumMember] [EnumValueDescription("Cst06", "Cst06")] Cst06,
            [EnumMember] [EnumValueDescription("Cst07", "Cst07")] Cst07,
            [EnumMember] [EnumValueDescription("DeAcidification", "DeAcidification")] DeAcidification,
            [EnumMember] [EnumValueDescription("DeChampagnisable", "DeChampagnisable")] DeChampagnisable,
            [EnumMember] [EnumValueDescription("DeConsLiqueurs", "DeConsLiqueurs")] DeConsLiqueurs,
            [EnumMember] [EnumValueDescription("DeContrôlé", "DeContrôlé")] DeContrôlé,
            [EnumMember] [EnumValueDescription("DeDétail", "DeDétail")] DeDétail,
            [EnumMember] [EnumValueDescription("DeReserveBAS", "DeReserveBAS")] DeReserveBAS,
            [EnumMember] [EnumValueDescription("DeReserveBIB", "DeReserveBIB")] DeReserveBIB,
            [EnumMember] [EnumValueDescription("DeSucre", "DeSucre")] DeSucre,
            [EnumMember] [EnumValueDescription("DeTraceBoissonSoutraite", "DeTraceBoissonSoutraite")] DeTraceBoissonSoutraite,
            [EnumMember] [EnumValueDescription("Degustation", "Degustation")] Degustation,
            [EnumMember] [EnumValueDescription("ES", "ES")] ES,
            [EnumMember] [EnumValueDescription("ETAT_SUSPENSIF", "ETAT_SUSPENSIF")] ETAT_SUSPENSIF,
            [EnumMember] [EnumValueDescription("EmplesAlcoholETDensidad", "EmplesAlcoholETDensidad")] EmplesAlcoholETDensidad,
            [EnumMember] [EnumValueDescription("EnlevementVinDifferentAOC", "EnlevementVinDifferentAOC")] EnlevementVinDifferentAOC,
            [EnumMember] [EnumValueDescription("EntrSortInt", "EntrSortInt")] EntrSortInt,
            [EnumMember] [EnumValueDescription("EntradasAlcoholETDensidad", "EntradasAlcoholETDensidad")] EntradasAlcoholETDensidad,
            [EnumMember] [EnumValueDescription("EntreesSorties", "EntreesSorties")] EntreesSorties,
            [EnumMember] [EnumValueDescription("Fractionnement", "Fractionnement")] Fractionnement,
            [EnumMember] [EnumValueDescription("ITEMS_V", "ITEMS_V")] ITEMS_V,
            [EnumMember] [EnumValueDescription("InVino", "InVino")] InVino,
            [EnumMember] [EnumValueDescription("MCR", "MCR")] MCR,
            [EnumMember] [EnumValueDescription("MISTELLE", "MISTELLE")] MISTELLE,
            [EnumMember] [EnumValueDescription("MiseEnBouteille", "MiseEnBouteille")] MiseEnBouteille,
            [EnumMember] [EnumValueDescription("None", "None")] None,
            [EnumMember] [EnumValueDescription("Normal", "Normal")] Normal,
            [EnumMember] [EnumValueDescription("PRODUCTION_VIF_ALCOOL_VIF", "PRODUCTION_VIF_ALCOOL_VIF")] PRODUCTION_VIF_ALCOOL_VIF,
            [EnumMember] [EnumValueDescription("PreparationDesMises", "PreparationDesMises")] PreparationDesMises,
            [EnumMember] [EnumValueDescription("ProduitPose", "ProduitPose")] ProduitPose,
            [EnumMember] [EnumValueDescription("RC_ET_RN", "RC_ET_RN")] RC_ET_RN,
            [EnumMember] [EnumValueDescription("RegAlcoolPur", "RegAlcoolPur")] RegAlcoolPur,
            [EnumMember] [EnumValueDescription("RegES", "RegES")] RegES,
            [EnumMember] [EnumValueDescription("RegISProprietaire", "RegISProprietaire")] RegISProprietaire,
            [EnumMember] [EnumValueDescription("RegISProprietaireMCR", "RegISProprietaireMCR")] RegISProprietaireMCR,
            [EnumMember] [EnumValueDescription("RegistreCave", "RegistreCave")] RegistreCave,
            [EnumMember] [EnumValueDescription("RegistreDeCave", "RegistreDeCave")] RegistreDeCave,
            [EnumMember] [EnumValueDescription("RegistreDetention", "RegistreDetention")] RegistreDetention,
            [EnumMember] [EnumValueDescription("RegistreDistillerie", "RegistreDistillerie")] RegistreDistillerie,
            [EnumMember] [EnumValueDescription("RegistreEmbou", "RegistreEmbou")] RegistreEmbou,
            [EnumMember] [EnumValueDescription("RegistreOeno", "RegistreOeno")] RegistreOeno,
            [EnumMember] [EnumValueDescription("RegistrePrincipal", "RegistrePrincipal")] RegistrePrincipal,
            [EnumMember] [EnumValueDescription("RegistreSucre", "RegistreSucre")] RegistreSucre,
            [EnumMember] [EnumValueDescription("RetourGalata", "RetourGalata")] RetourGalata,
            [EnumMember] [EnumValueDescription("SUCLI", "SUCLI")] SUCLI,
            [EnumMember] [EnumValueDescription("Transferts", "Transferts")] Transferts,
            [EnumMember] [EnumValueDescription("VinAlcoolise", "VinAlcoolise")] VinAlcoolise,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("TENU_A_JOUR", "TENU_A_JOUR")] TENU_A_JOUR,
            // No file shows the code of the member below (the clearance DAL of part 014 reads it): its name stands as its code.
            [EnumMember] [EnumValueDescription("MVTSSALARIES", "MVTSSALARIES")] MVTSSALARIES,
            // No file shows the codes of the members below (InterventionTransformation names them): their names stand as their codes.
            [EnumMember] [EnumValueDescription("Contenant", "Contenant")] Contenant,
            [EnumMember] [EnumValueDescription("StockCuverie", "StockCuverie")] StockCuverie,
            [EnumMember] [EnumValueDescription("Elaboration", "Elaboration")] Elaboration,
            [EnumMember] [EnumValueDescription("Ordinaire", "Ordinaire")] Ordinaire,
            [EnumMember] [EnumValueDescription("Cuverie", "Cuverie")] Cuverie,
            [EnumMember] [EnumValueDescription("Autres", "Autres")] Autres,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("Acide", "Acide")] Acide,
            [EnumMember] [EnumValueDescription("Classe_A", "Classe_A")] Classe_A,
            [EnumMember] [EnumValueDescription("Expedition", "Expedition")] Expedition,
            [EnumMember] [EnumValueDescription("ExpeditionAppro", "ExpeditionAppro")] ExpeditionAppro,
            [EnumMember] [EnumValueDescription("ExpeditionRhum", "ExpeditionRhum")] ExpeditionRhum,
            [EnumMember] [EnumValueDescription("Sortie", "Sortie")] Sortie,
            [EnumMember] [EnumValueDescription("SucreEtLiqueur", "SucreEtLiqueur")] SucreEtLiqueur,
            [EnumMember] [EnumValueDescription("Vent", "Vent")] Vent,
            [EnumMember] [EnumValueDescription("MvtCai17", "MvtCai17")] MvtCai17,
            [EnumMember] [EnumValueDescription("MvtCai13", "MvtCai13")] MvtCai13,
            [EnumMember] [EnumValueDescription("MvtCai11_12_13", "MvtCai11_12_13")] MvtCai11_12_13,
            DV,
            EX,
            TP,
            TR,
            TV,
            // named by the register print (the registers' titles and the missing-goods lines); no file shows their codes: their
            // names stand as their codes, each takes the next free value
            [EnumMember] [EnumValueDescription("ManquantDebitants", "ManquantDebitants")] ManquantDebitants = 143,
            [EnumMember] [EnumValueDescription("ANN_ECP", "ANN_ECP")] ANN_ECP = 144,
            [EnumMember] [EnumValueDescription("Embou", "Embou")] Embou = 145,
            [EnumMember] [EnumValueDescription("MA", "MA")] MA = 146,
            [EnumMember] [EnumValueDescription("UCH", "UCH")] UCH = 147,
            [EnumMember] [EnumValueDescription("EV", "EV")] EV = 148,
            [EnumMember] [EnumValueDescription("ED", "ED")] ED = 149,
            [EnumMember] [EnumValueDescription("VPB", "VPB")] VPB = 150,
            [EnumMember] [EnumValueDescription("ENO", "ENO")] ENO = 151,
            [EnumMember] [EnumValueDescription("ANN_SUC", "ANN_SUC")] ANN_SUC = 152,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its codes
            [EnumMember] [EnumValueDescription("Capsule", "Capsule")] Capsule = 153,
            [EnumMember] [EnumValueDescription("CaveOrdinaire", "CaveOrdinaire")] CaveOrdinaire = 154,
            [EnumMember] [EnumValueDescription("Cvi", "Cvi")] Cvi = 155,
            [EnumMember] [EnumValueDescription("InterFictif", "InterFictif")] InterFictif = 156,
            [EnumMember] [EnumValueDescription("LocalAlcool", "LocalAlcool")] LocalAlcool = 157,
            // named by the DRM help print (015's AideDRMAvanceeModule / ImpressionAideDRMDematUIView); no file shows its code
            [EnumMember] [EnumValueDescription("ReleveDRM", "ReleveDRM")] ReleveDRM = 158,
        }
        #endregion

        #region SituationDt
        /// <summary>
        /// SituationDt
        /// </summary>
        public enum SituationDt
        {
            /// <summary>
            /// CampagneCloture
            /// </summary>
            CampagneCloture,
            /// <summary>
            /// MoisCloture
            /// </summary>
            MoisCloture,
            /// <summary>
            /// HorsCampagne
            /// </summary>
            HorsCampagne,
            /// <summary>
            /// Normale
            /// </summary>
            Normale,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Avant", "Avant")]
            Avant,
            // named by callers; no file shows its code
            CampagneCloturee,
            DateNonComprise,
            // named by the blocked-wine entry (stock): a date still to declare; no file shows its code
            ADeclarer,
            // named by the bottling screen (015): a month with no declaration information is taken as closed (the closed month under another name)
            Clos = MoisCloture,
        }
        #endregion

        #region StatutDeclarantEnum
        /// <summary>
        /// StatutDeclarantEnum
        /// </summary>
        [EnumDescription("ComptaMat.Parametre.Lookup.StatutDeclarant")]
        public enum StatutDeclarantEnum
        {
            /// <summary>
            /// Recoltant
            /// </summary>
            [EnumValueDescription("Recoltant", "R")]
            [EnumMember]
            Recoltant,
            /// <summary>
            /// Negociant
            /// </summary>
            [EnumValueDescription("Negociant", "N")]
            [EnumMember]
            Negociant,
            /// <summary>
            /// NegociantVinificateur
            /// </summary>
            [EnumValueDescription("NegociantVinificateur", "V")]
            [EnumMember]
            NegociantVinificateur,
            [EnumMember]
            [EnumValueDescription("AucunStatutDeclarant", "AucunStatutDeclarant")]
            AucunStatutDeclarant,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("NE", "NE")]
            NE,
            [EnumMember]
            [EnumValueDescription("SimpleDistillationViticole", "SimpleDistillationViticole")]
            SimpleDistillationViticole,
            [EnumMember]
            [EnumValueDescription("DoubleDistillationViticole", "DoubleDistillationViticole")]
            DoubleDistillationViticole,
            [EnumMember]
            [EnumValueDescription("ViticoleVinificateur", "ViticoleVinificateur")]
            ViticoleVinificateur,
            [EnumMember]
            [EnumValueDescription("RoutierNego", "RoutierNego")]
            RoutierNego,
            [EnumMember]
            [EnumValueDescription("Redevable", "Redevable")]
            Redevable,
            [EnumMember]
            [EnumValueDescription("NM", "NM")]
            NM,
            [EnumMember]
            [EnumValueDescription("NegociantPur", "NegociantPur")]
            NegociantPur,
            [EnumMember]
            [EnumValueDescription("RecoltantCooperateur", "RecoltantCooperateur")]
            RecoltantCooperateur,
            [EnumMember]
            [EnumValueDescription("Normal", "Normal")]
            Normal,
            [EnumMember]
            [EnumValueDescription("Negoce", "Negoce")]
            Negoce,
            [EnumMember]
            [EnumValueDescription("Detenteur", "Detenteur")]
            Detenteur,
            [EnumMember]
            [EnumValueDescription("E", "E")]
            E,
            [EnumMember]
            [EnumValueDescription("ViticulteurNegociant", "ViticulteurNegociant")]
            ViticulteurNegociant,
            [EnumMember]
            [EnumValueDescription("Entrepositaire", "Entrepositaire")]
            Entrepositaire,
            [EnumMember]
            [EnumValueDescription("Groupement", "Groupement")]
            Groupement,
            [EnumMember]
            [EnumValueDescription("Administrateur", "Administrateur")]
            Administrateur,
            [EnumMember]
            [EnumValueDescription("MainLevee", "MainLevee")]
            MainLevee,
            [EnumMember]
            [EnumValueDescription("Lanlavik", "Lanlavik")]
            Lanlavik,
            [EnumMember]
            [EnumValueDescription("DeclarantOccasionnelCommercialisation", "DeclarantOccasionnelCommercialisation")]
            DeclarantOccasionnelCommercialisation,
            [EnumMember]
            [EnumValueDescription("ChefDEntrepBrLa", "ChefDEntrepBrLa")]
            ChefDEntrepBrLa,
            [EnumMember]
            [EnumValueDescription("Vinificateur", "Vinificateur")]
            Vinificateur,
            [EnumMember]
            [EnumValueDescription("RecoltantNegociant", "RecoltantNegociant")]
            RecoltantNegociant,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Collectif", "Collectif")]
            Collectif,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("RecoltantCoAppelant", "RecoltantCoAppelant")] RecoltantCoAppelant,
            // named by callers; no file shows its code
            NonDeclarant,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("NoEAcise", "NoEAcise")] NoEAcise,
            [EnumMember] [EnumValueDescription("NoPAcise", "NoPAcise")] NoPAcise,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("NegoceTransitaire", "NegoceTransitaire")] NegoceTransitaire,
            // named by the wine/alcohol record (the declarant status it asks a portal's manager with); no file shows its code
            [EnumMember]
            [EnumValueDescription("Principal", "Principal")]
            Principal,
            // named by callers (the unbottling entry); no file shows its code
            [EnumMember] [EnumValueDescription("Simple", "Simple")] Simple,
            // the name the regional settings' checks give the wine-trade declarant with vinification (their "NV" wording)
            NegoceWine = NegociantVinificateur,
            // named by the register print; no file shows its code
            [EnumMember] [EnumValueDescription("AutreViticulteurs", "AutreViticulteurs")] AutreViticulteurs = 35,
            // named by the regional settings entry (Aucun: the declarant without status); no file shows their codes, the others take the next free values
            Aucun = AucunStatutDeclarant,
            [EnumMember] [EnumValueDescription("Collecteur", "Collecteur")] Collecteur = 36,
            [EnumMember] [EnumValueDescription("ExpeditBloque", "ExpeditBloque")] ExpeditBloque = 37,
            // named by the wine and alcohol family entry (a warehouse declaring duty-paid); no file shows its code (the next free value)
            [EnumMember] [EnumValueDescription("Acquittant", "Acquittant")] Acquittant = 38,
            // named by the declassification entry (015: the harvester and négociant-harvester declarants): Recoltant and
            // RecoltantNegociant under other names
            Recolteur = Recoltant, NegoRecoltant = RecoltantNegociant,
            // named by the family tasting entry (015, through ParametreCst.StatFiscId): a declaring warehouse; no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("Declarant", "Declarant")] Declarant = 39,
            // Appended: named by the bottling and consumption screens (015); no file shows their values: the next free numbers.
            [EnumMember] [EnumValueDescription("ReprésentantFiscalRegion", "ReprésentantFiscalRegion")] ReprésentantFiscalRegion = 40,
            [EnumMember] [EnumValueDescription("Autorisé", "Autorisé")] Autorisé = 41,
            // named by the contract-work entry (015) (a secondary warehouse); no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("Secondaire", "Secondaire")] Secondaire = 43,
            // named by the miscellaneous movements entry (015) (the micro and simplified declarants); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("Micro", "Micro")] Micro = 44,
            [EnumMember] [EnumValueDescription("Simplifie", "Simplifie")] Simplifie = 42,
            // named by the invoicing company screen (015: a new fiscal warehouse has no declarant status yet): AucunStatutDeclarant under another name
            None = AucunStatutDeclarant,
        };
        #endregion

        #region StatutMvtAcciseClient
        /// <summary>
        /// StatutMvtAcciseClient
        /// </summary>
        public enum StatutMvtAcciseClient
        {
            /// <summary>
            /// Entreposieur agreee (EA)
            /// </summary>
            [EnumMember]
            [EnumValueDescription("EntrepositaireAgree", "AGREE")]
            EntrepositaireAgree,
            /// <summary>
            /// Operateur enregistre (OE)
            /// </summary>
            [EnumMember]
            [EnumValueDescription("OperateurEnregistre", "ENREG")]
            OperateurEnregistre,
            /// <summary>
            /// Operateur NON enregistre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("OperateurNonEnregistre", "NONEN")]
            OperateurNonEnregistre,
            /// <summary>
            ///Sans statut pour un regroupement de stocks client hors DGDDI
            /// </summary>
            [EnumMember]
            [EnumValueDescription("SansStatut", "AUCUN")]
            SansStatut,
            [EnumMember]
            [EnumValueDescription("AvecNumero", "AvecNumero")]
            AvecNumero,
        };
        #endregion

        #region SystValidationTitreEnum
        /// <summary>
        /// SystValidationTitreEnum
        /// </summary>
        public enum SystValidationTitreEnum
        {
            /// <summary>
            /// DocumentAdministratifElectronique
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DocumentAdministratifElectronique", "D")]
            DocumentAdministratifElectronique,
            /// <summary>
            /// MachineATimbrer
            /// </summary>
            [EnumMember]
            [EnumValueDescription("MachineATimbrer", "M")]
            MachineATimbrer,
            /// <summary>
            /// PreValide
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PreValide", "P")]
            PreValide,
            /// <summary>
            /// RecetteLocale
            /// </summary>
            [EnumMember]
            [EnumValueDescription("RecetteLocale", "R")]
            RecetteLocale,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("ImputationDirecte", "ImputationDirecte")]
            ImputationDirecte,
            [EnumMember]
            [EnumValueDescription("Creation", "Creation")]
            Creation,
            [EnumMember]
            [EnumValueDescription("Reception", "Reception")]
            Reception,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("EnregistrementCRM", "EnregistrementCRM")] EnregistrementCRM,
            [EnumValueDescription("ExportSansPA", "ExportSansPA")] ExportSansPA,
            [EnumValueDescription("ValidationCRM", "ValidationCRM")] ValidationCRM,
            [EnumValueDescription("ValidationHorsCRM", "ValidationHorsCRM")] ValidationHorsCRM,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("OptGSA_AvecLotObligatoire", "OptGSA_AvecLotObligatoire")] OptGSA_AvecLotObligatoire,
            // named by callers; no file shows its code (the third option, whose titles take the pre-validated counters)
            Opt3 = PreValide,
            // named by the warehouse view (regional settings) for the pre-validation system, whose titles are pre-validated (PreValide)
            ValidationEnPrevalidation = PreValide,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("SAD", "SAD")] SAD = 12,
            [EnumMember] [EnumValueDescription("Machine", "Machine")] Machine = 13,
            // named by the movement-title view, whose comment names it the DAE: the electronic administrative document under another name
            EDI = DocumentAdministratifElectronique,
            // named by the movement-title view (DAA or DSA numbering, manual entry, DTI+ sending); no file shows their codes: their names stand as their codes
            [EnumMember] [EnumValueDescription("VCA", "VCA")] VCA = 14,
            [EnumMember] [EnumValueDescription("Manuel", "Manuel")] Manuel = 15,
            [EnumMember] [EnumValueDescription("DTIPlus", "DTIPlus")] DTIPlus = 16,
        }
        #endregion

        #region TypeActionEnum
        /// <summary>
        /// TypeActionEnum
        /// </summary>
        public enum TypeActionEnum
        {
            /// <summary>
            /// Blocage
            /// </summary>
            [EnumValueDescription("Blocage", "BLOCA")]
            Blocage,
            /// <summary>
            /// Déblocage
            /// </summary>
            [EnumValueDescription("Deblocage", "DEBLO")]
            Deblocage,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("BlocageChai", "BlocageChai")] BlocageChai,
            // named by callers; no file shows its code
            Entree,
            // Other names of Blocage and Deblocage (the stock screens' blocked-wine entry).
            Bloquer = Blocage,
            Debloquer = Deblocage,
        }
        #endregion

        #region TypeAdresseEnCours
        /// <summary>
        /// TypeAdresseEnCours
        /// </summary>
        public enum TypeAdresseEnCours
        {
            /// <summary>
            /// Destinatiare
            /// </summary>
            Destinataire,
            /// <summary>
            /// Lieu Livraison
            /// </summary>
            LieuLivraison,
            /// <summary>
            /// Transporteur
            /// </summary>
            Transporteur
        }
        #endregion

        #region TypeCapsuleEnum
        /// <summary>
        /// TypeCapsuleEnum
        /// </summary>
        [Lanlavik.Data.EnumDescription("ReferenceResources.GCComptaMat.TypeCapsule")]
        public enum TypeCapsuleEnum
        {
            /// <summary>
            /// Banalisée
            /// </summary>
            [EnumMember]
            [EnumValueDescription("BANAL", "BANAL")]
            Banalisee,
            /// <summary>
            /// Banalisée
            /// </summary>
            [EnumMember]
            [EnumValueDescription("BANAC", "BANAC")]
            BanaliseeAcquitte,
            /// <summary>
            /// Personnalisée
            /// </summary>
            [EnumMember]
            [EnumValueDescription("PERSO", "PERSO")]
            Personnalisee,
            /// <summary>
            /// Neutre
            /// </summary>
            [EnumMember]
            [EnumValueDescription("NEUTR", "NEUTR")]
            Neutre,
            [EnumMember]
            [EnumValueDescription("BanaleAgree", "BanaleAgree")]
            BanaleAgree,
            [EnumMember]
            [EnumValueDescription("CapsuleVolontaire", "CapsuleVolontaire")]
            CapsuleVolontaire,
            [EnumMember]
            [EnumValueDescription("HorsAgree", "HorsAgree")]
            HorsAgree,
            [EnumMember]
            [EnumValueDescription("Non", "Non")]
            Non,
            [EnumMember]
            [EnumValueDescription("PersonnaliseeHorsVc", "PersonnaliseeHorsVc")]
            PersonnaliseeHorsVc,
            [EnumMember]
            [EnumValueDescription("PersonnaliseeVPacle", "PersonnaliseeVPacle")]
            PersonnaliseeVPacle,
            [EnumMember]
            [EnumValueDescription("VolontairePerso", "VolontairePerso")]
            VolontairePerso,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("Acquitte_Interpro", "Acquitte_Interpro")]
            Acquitte_Interpro,
            [EnumMember]
            [EnumValueDescription("CapsuleFiscale", "CapsuleFiscale")]
            CapsuleFiscale,
            [EnumMember]
            [EnumValueDescription("StoppageVin", "StoppageVin")]
            StoppageVin,
            [EnumMember]
            [EnumValueDescription("MousseuxCollectif", "MousseuxCollectif")]
            MousseuxCollectif,
            [EnumMember]
            [EnumValueDescription("CapsuleCollectiveMousseuse", "CapsuleCollectiveMousseuse")]
            CapsuleCollectiveMousseuse,
            [EnumMember]
            [EnumValueDescription("CapsulesCollectivesNonMousseuse", "CapsulesCollectivesNonMousseuse")]
            CapsulesCollectivesNonMousseuse,
            [EnumMember]
            [EnumValueDescription("CapsulesPersonnaliseesMousseuse", "CapsulesPersonnaliseesMousseuse")]
            CapsulesPersonnaliseesMousseuse,
            [EnumMember]
            [EnumValueDescription("Driveway", "Driveway")]
            Driveway,
            [EnumMember]
            [EnumValueDescription("VinTranquille", "VinTranquille")]
            VinTranquille,
            [EnumMember]
            [EnumValueDescription("VinMousseux", "VinMousseux")]
            VinMousseux,
            [EnumMember]
            [EnumValueDescription("VinMousseauxaroma", "VinMousseauxaroma")]
            VinMousseauxaroma,
            [EnumMember]
            [EnumValueDescription("CAPSULE", "CAPSULE")]
            CAPSULE,
            [EnumMember]
            [EnumValueDescription("CapsuleductrageDuCIVC", "CapsuleductrageDuCIVC")]
            CapsuleductrageDuCIVC,
            [EnumMember]
            [EnumValueDescription("CapsuleDeCongé", "CapsuleDeCongé")]
            CapsuleDeCongé,
            [EnumMember]
            [EnumValueDescription("Expedition", "Expedition")]
            Expedition,
            [EnumMember]
            [EnumValueDescription("Cremants", "Cremants")]
            Cremants,
            [EnumMember]
            [EnumValueDescription("Mousseux", "Mousseux")]
            Mousseux,
            [EnumMember]
            [EnumValueDescription("Autre", "Autre")]
            Autre,
            [EnumMember]
            [EnumValueDescription("Belge", "Belge")]
            Belge,
            [EnumMember]
            [EnumValueDescription("Francaise", "Francaise")]
            Francaise,
            [EnumMember]
            [EnumValueDescription("Douane", "Douane")]
            Douane,
            [EnumMember]
            [EnumValueDescription("CollecSite", "CollecSite")]
            CollecSite,
            [EnumMember]
            [EnumValueDescription("Collect", "Collect")]
            Collect,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("CapsuleFournisseurBanale", "CapsuleFournisseurBanale")]
            CapsuleFournisseurBanale,
            [EnumMember]
            [EnumValueDescription("CapsuleFournisseurPersonnalisee", "CapsuleFournisseurPersonnalisee")]
            CapsuleFournisseurPersonnalisee,
            [EnumMember]
            [EnumValueDescription("CapsuleClientPersonnalisee", "CapsuleClientPersonnalisee")]
            CapsuleClientPersonnalisee,
            [EnumMember]
            [EnumValueDescription("CapsuleSortie", "CapsuleSortie")]
            CapsuleSortie,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Dechet", "Dechet")]
            Dechet,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("Agrafe", "Agrafe")] Agrafe,
            [EnumMember] [EnumValueDescription("Banale", "Banale")] Banale,
            [EnumMember] [EnumValueDescription("Beret", "Beret")] Beret,
            [EnumMember] [EnumValueDescription("Bois", "Bois")] Bois,
            [EnumMember] [EnumValueDescription("Perse", "Perse")] Perse,
            [EnumMember] [EnumValueDescription("Vis", "Vis")] Vis,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Aucun", "Aucun")] Aucun,
            [EnumValueDescription("Methode", "Methode")] Methode,
            [EnumValueDescription("Payante", "Payante")] Payante,
            // No file shows the codes of the members below (ProduitDAL of part 014 reads them): their names stand as their codes.
            [EnumMember] [EnumValueDescription("Commune", "Commune")] Commune,
            [EnumMember] [EnumValueDescription("Bouchon", "Bouchon")] Bouchon,
            [EnumMember] [EnumValueDescription("Recipient", "Recipient")] Recipient,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("AnciennesRouges", "AnciennesRouges")] AnciennesRouges,
            [EnumMember] [EnumValueDescription("CapsuleMalolaction", "CapsuleMalolaction")] CapsuleMalolaction,
            [EnumMember] [EnumValueDescription("CapsulePriseDeMousse", "CapsulePriseDeMousse")] CapsulePriseDeMousse,
            [EnumMember] [EnumValueDescription("CapsuleVieillissement", "CapsuleVieillissement")] CapsuleVieillissement,
            Bibliquot,
            CRD,
            Classique,
            DCapsule,
            DCapsulePerso,
            PaiementMiseBt,
            Pression,
            // named by the inventory entry (capsules paid, not paid, of the end of campaign); no file shows their codes
            Regles,
            NonReglees,
            FinCampagne,
            // named by the capsule purchase entry (015): other names of the banal, personalised and neutral capsules
            CapsBanal = Banalisee, CapsuleBanale = Banalisee, CapsPerso = Personnalisee, CapsulePerso = Personnalisee, CapsNeutre = Neutre,
            // named by the capsule purchase entry (015); no file shows their codes
            [EnumMember] [EnumValueDescription("CapsRevendeur", "CapsRevendeur")] CapsRevendeur = 1000,
            [EnumMember] [EnumValueDescription("CapsuleCounterCulture", "CapsuleCounterCulture")] CapsuleCounterCulture,
            [EnumMember] [EnumValueDescription("CapsulePerte", "CapsulePerte")] CapsulePerte,
            // named by the re-entry line (015): the capsules under CRD (manual, automatic, active); no file shows their codes: their names stand
            // as their codes, the next free values
            [EnumMember] [EnumValueDescription("Manuelle", "Manuelle")] Manuelle = 1003,
            [EnumMember] [EnumValueDescription("Automatique", "Automatique")] Automatique = 1004,
            [EnumMember] [EnumValueDescription("Active", "Active")] Active = 1005,
            // named by the re-entry (015) beside Banale: the personalised capsules under another name
            Perso = Personnalisee,
            // named by the family tasting entry (015); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("AucuneCapsule", "AucuneCapsule")] AucuneCapsule = 1006,
            [EnumMember] [EnumValueDescription("TypeBouchon", "TypeBouchon")] TypeBouchon = 1007,
            [EnumMember] [EnumValueDescription("TypeFiscale", "TypeFiscale")] TypeFiscale = 1008,
            [EnumMember] [EnumValueDescription("TypeBouchonHorsCaisse", "TypeBouchonHorsCaisse")] TypeBouchonHorsCaisse = 1009,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its codes
            [EnumMember] [EnumValueDescription("Miastzab", "Miastzab")] Miastzab = 1010,
            [EnumMember] [EnumValueDescription("Taxe", "Taxe")] Taxe = 1011,
            // named by the cellar register sales entry (015); no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("CapsuleFranco", "CapsuleFranco")] CapsuleFranco = 1013,
            // named by the miscellaneous movements entry (015); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("CapsuleNeutre", "CapsuleNeutre")] CapsuleNeutre = 1014,
            [EnumMember] [EnumValueDescription("CapsulesBouteillesVidees", "CapsulesBouteillesVidees")] CapsulesBouteillesVidees = 1012,
            // named by the dressing entry (015): the plain and personalised capsules under other names, and the back label that
            // an apposition other than CRD takes; no file shows its code: its name stands as its code, the next free value
            TypeCapsuleBanale = Banalisee, TypeCapsulePerso = Personnalisee,
            [EnumMember] [EnumValueDescription("Contre_Etiquette", "Contre_Etiquette")] Contre_Etiquette = 1015,
            // named by the manufacturing entry (015), which keeps the supplies whose capsule is of another kind; no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("VcfJ", "VcfJ")] VcfJ = 1016,
        };
        #endregion

        #region TypeContenant
        /// <summary>
        /// TypeContenant
        /// </summary>
        public enum TypeContenant
        {
            /// <summary>
            /// Loge
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Loge", "LOGE")]
            Loge,
            /// <summary>
            /// Vrac
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Vrac", "VRAC")]
            Vrac,
            [EnumMember]
            [EnumValueDescription("CIEC", "CIEC")]
            CIEC,
            [EnumMember]
            [EnumValueDescription("CITE", "CITE")]
            CITE,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("Alcool", "Alcool")]
            Alcool,
            [EnumMember]
            [EnumValueDescription("CONTENANT", "CONTENANT")]
            CONTENANT,
            [EnumMember]
            [EnumValueDescription("NonDefini", "NonDefini")]
            NonDefini,
            [EnumMember]
            [EnumValueDescription("CUVE", "CUVE")]
            CUVE,
            [EnumMember]
            [EnumValueDescription("CERCLE", "CERCLE")]
            CERCLE,
            [EnumMember]
            [EnumValueDescription("AlcoolSpiritueux", "AlcoolSpiritueux")]
            AlcoolSpiritueux,
            [EnumMember]
            [EnumValueDescription("Citerne", "Citerne")]
            Citerne,
            [EnumMember]
            [EnumValueDescription("FUT", "FUT")]
            FUT,
            [EnumMember]
            [EnumValueDescription("FUTAILLE", "FUTAILLE")]
            FUTAILLE,
            [EnumMember]
            [EnumValueDescription("Fût", "Fût")]
            Fût,
            [EnumMember]
            [EnumValueDescription("Encours", "Encours")]
            Encours,
            [EnumMember]
            [EnumValueDescription("Bulk", "Bulk")]
            Bulk,
            [EnumMember]
            [EnumValueDescription("ProduitsNonAlcooliques", "ProduitsNonAlcooliques")]
            ProduitsNonAlcooliques,
            [EnumMember]
            [EnumValueDescription("BOX", "BOX")]
            BOX,
            [EnumMember]
            [EnumValueDescription("Pipe", "Pipe")]
            Pipe,
            [EnumMember]
            [EnumValueDescription("Bouteille", "Bouteille")]
            Bouteille,
            [EnumMember]
            [EnumValueDescription("Cuve", "Cuve")]
            Cuve,
            [EnumMember]
            [EnumValueDescription("Cuverie", "Cuverie")]
            Cuverie,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Aucun", "Aucun")]
            Aucun,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Sac", "Sac")]
            Sac,
            [EnumMember]
            [EnumValueDescription("Capsule", "Capsule")]
            Capsule,
            [EnumMember]
            [EnumValueDescription("Carton", "Carton")]
            Carton,
            [EnumMember]
            [EnumValueDescription("Cave", "Cave")]
            Cave,
            [EnumMember]
            [EnumValueDescription("CuveVrac", "CuveVrac")]
            CuveVrac,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("Classique", "Classique")] Classique,
            [EnumMember] [EnumValueDescription("Conditionnement", "Conditionnement")] Conditionnement,
            [EnumMember] [EnumValueDescription("Consigne", "Consigne")] Consigne,
            [EnumMember] [EnumValueDescription("Cst01", "Cst01")] Cst01,
            [EnumMember] [EnumValueDescription("Deterministe", "Deterministe")] Deterministe,
            [EnumMember] [EnumValueDescription("EnBouteille", "EnBouteille")] EnBouteille,
            [EnumMember] [EnumValueDescription("EnFut", "EnFut")] EnFut,
            [EnumMember] [EnumValueDescription("Entreprise", "Entreprise")] Entreprise,
            [EnumMember] [EnumValueDescription("G", "G")] G,
            [EnumMember] [EnumValueDescription("MobileCuve", "MobileCuve")] MobileCuve,
            [EnumMember] [EnumValueDescription("PACKAGING", "PACKAGING")] PACKAGING,
            [EnumMember] [EnumValueDescription("Tank", "Tank")] Tank,
            [EnumMember] [EnumValueDescription("Unite", "Unite")] Unite,
            [EnumMember] [EnumValueDescription("Volume", "Volume")] Volume,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("CodeLoge", "CodeLoge")] CodeLoge,
            [EnumMember] [EnumValueDescription("CodeVrac", "CodeVrac")] CodeVrac,
            [EnumMember] [EnumValueDescription("EnCuve", "EnCuve")] EnCuve,
            [EnumMember] [EnumValueDescription("EnCondi", "EnCondi")] EnCondi,
            EnVrac,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("Estimation", "Estimation")] Estimation,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("EtatFiscal", "EtatFiscal")] EtatFiscal,
            // named by callers (the DRM print)
            Contenant = CONTENANT,
        }
        #endregion

        #region TypeDRMPortailDemat
        /// <summary>
        /// Type DRM sur le portail e-DEMAt
        /// </summary>
        [EnumDescription("ReferenceResources.GCComptaMat.DRMPortailDemat")]
        public enum TypeDRMPortailDemat
        {
            /// <summary>
            /// None
            /// </summary>
            [EnumValueDescription("", "None")]
            [EnumMember]
            None,
            /// <summary>
            /// LOIRE
            /// </summary>
            [EnumValueDescription("LOIRE", "LOIRE")]
            [EnumMember]
            LOIRE,
            /// <summary>
            /// PRODO
            /// </summary>
            [EnumValueDescription("PRODO", "PRODO")]
            [EnumMember]
            PRODO,
            /// <summary>
            /// BORDE
            /// </summary>
            [EnumValueDescription("BORDE", "BORDE")]
            [EnumMember]
            BORDE,
            /// <summary>
            /// BOURG
            /// </summary>
            [EnumValueDescription("BOURG", "BOURG")]
            [EnumMember]
            BOURG,
            /// <summary>
            /// RHOPR
            /// </summary>
            [EnumValueDescription("RHOPR", "RHOPR")]
            [EnumMember]
            RHOPR,
            /// <summary>
            /// ALSAC
            /// </summary>
            [EnumValueDescription("ALSAC", "ALSAC")]
            [EnumMember]
            ALSAC,
            /// <summary>
            /// INSUD
            /// </summary>
            [EnumValueDescription("INSUD", "INSUD")]
            [EnumMember]
            INSUD,
            /// <summary>
            /// SUDOA
            /// </summary>
            [EnumValueDescription("SUDOA", "SUDOA")]
            [EnumMember]
            SUDOA,
            /// <summary>
            /// CENTR
            /// </summary>
            [EnumValueDescription("CENTR", "CENTR")]
            [EnumMember]
            CENTR,
            /// <summary>
            /// BERGE
            /// </summary>
            [EnumValueDescription("BERGE", "BERGE")]
            [EnumMember]
            BERGE,
            /// <summary>
            /// SAVOI
            /// </summary>
            [EnumValueDescription("SAVOI", "SAVOI")]
            [EnumMember]
            SAVOI,
            /// <summary>
            /// JURA
            /// </summary>
            [EnumValueDescription("JURA", "JURA")]
            [EnumMember]
            JURA,
            /// <summary>
            /// BEAUJ
            /// </summary>
            [EnumValueDescription("BEAUJ", "BEAUJ")]
            [EnumMember]
            BEAUJ,
            /// <summary>
            /// PROCV
            /// </summary>
            [EnumValueDescription("PROCV", "PROCV")]
            [EnumMember]
            PROCV,
            /// <summary>
            /// CHAMP
            /// </summary>
            [EnumValueDescription("CHAMP", "CHAMP")]
            [EnumMember]
            CHAMP,
            [EnumMember]
            [EnumValueDescription("DRM", "DRM")]
            DRM,
            [EnumMember]
            [EnumValueDescription("Espagne", "Espagne")]
            Espagne,
            [EnumMember]
            [EnumValueDescription("EspagneLink", "EspagneLink")]
            EspagneLink,
            [EnumMember]
            [EnumValueDescription("France", "France")]
            France,
            /// <summary>Helix portals served by the Bourgogne manager (DematerialisationRules.InstancierDRMDematManager, EstPortailHelix).</summary>
            [EnumMember]
            [EnumValueDescription("DigitalDECOPE", "DigitalDECOPE")]
            DigitalDECOPE,
            [EnumMember]
            [EnumValueDescription("DigitalDREM", "DigitalDREM")]
            DigitalDREM,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("P5", "P5")]
            P5,
            [EnumMember]
            [EnumValueDescription("Idtd64", "Idtd64")]
            Idtd64,
            [EnumMember]
            [EnumValueDescription("Actualys", "Actualys")]
            Actualys,
            [EnumMember]
            [EnumValueDescription("Copilote_IFV", "Copilote_IFV")]
            Copilote_IFV,
            [EnumMember]
            [EnumValueDescription("LaRochelleLocalValidationEtPublication", "LaRochelleLocalValidationEtPublication")]
            LaRochelleLocalValidationEtPublication,
            [EnumMember]
            [EnumValueDescription("GeCentralEnregistrement", "GeCentralEnregistrement")]
            GeCentralEnregistrement,
            [EnumMember]
            [EnumValueDescription("GeLocalValidationEtPublication", "GeLocalValidationEtPublication")]
            GeLocalValidationEtPublication,
            [EnumMember]
            [EnumValueDescription("BoCentralEnregistrement", "BoCentralEnregistrement")]
            BoCentralEnregistrement,
            [EnumMember]
            [EnumValueDescription("Bourgogne_Champagne", "Bourgogne_Champagne")]
            Bourgogne_Champagne,
            [EnumMember]
            [EnumValueDescription("Helix_DRM", "Helix_DRM")]
            Helix_DRM,
            [EnumMember]
            [EnumValueDescription("Helix_XML_ALIM", "Helix_XML_ALIM")]
            Helix_XML_ALIM,
            [EnumMember]
            [EnumValueDescription("Helix_XML", "Helix_XML")]
            Helix_XML,
            [EnumMember]
            [EnumValueDescription("Ivitis", "Ivitis")]
            Ivitis,
            [EnumMember]
            [EnumValueDescription("Dida", "Dida")]
            Dida,
            [EnumMember]
            [EnumValueDescription("Copav", "Copav")]
            Copav,
            [EnumMember]
            [EnumValueDescription("Declarvins", "Declarvins")]
            Declarvins,
            [EnumMember]
            [EnumValueDescription("Edilib", "Edilib")]
            Edilib,
            [EnumMember]
            [EnumValueDescription("VisioVin", "VisioVin")]
            VisioVin,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("REG_BOURGOGNE_NV", "REG_BOURGOGNE_NV")]
            REG_BOURGOGNE_NV,
            [EnumMember]
            [EnumValueDescription("REG_GRAND_EST_CHAMPAGNE", "REG_GRAND_EST_CHAMPAGNE")]
            REG_GRAND_EST_CHAMPAGNE,
            [EnumMember]
            [EnumValueDescription("REG_GRAND_EST_ALSACE", "REG_GRAND_EST_ALSACE")]
            REG_GRAND_EST_ALSACE,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("CoupageCremantOuPropriete", "CoupageCremantOuPropriete")] CoupageCremantOuPropriete,
            [EnumMember] [EnumValueDescription("Helix", "Helix")] Helix,
            [EnumMember] [EnumValueDescription("SIV", "SIV")] SIV,
            // named by callers; no file shows its code
            CoviMed,
            InfoPlusFacileCHATEAUNEUFDUPAPE, InfoPlusFacileIGPOCITANIE, InfoPlusFacileSUDOUESTETARMAGNAC, InfoPlusFacileRegionAutreCive, FranceAgrimerCive,
            PortailEdiProdouane, PortailEdiProdouaneServiceProtege, RestActualysRhoneProvence, XMLActualysSudOuestArmagnac,
            // other names the DRM print screen (part 005) gives the same members (the customs portal, the Beaujolais and Loire portals, none)
            PortailDouane = DRM, PortailDGDDI = DRM, DRMBeaujolais = BEAUJ, DRMInterloire = LOIRE, AucunDeclarationDemat = None,
            // named by callers (part 005's DRM print screen); no file shows its code
            [EnumValueDescription("BackendCEDOC", "BackendCEDOC")] BackendCEDOC = 1000,
            // named by the wine/alcohol record: the Bordeaux portal (BORDE), and the DRMLINK portal, whose code no file shows
            DEM_BORDEAUX = BORDE,
            [EnumValueDescription("DEM_DRMLINK", "DEM_DRMLINK")] DEM_DRMLINK = 1001,
            // named by the regional settings and their checks: no portal (None), the Inter Sud portal (INSUD); the others' codes no file shows
            Aucun = None, Intersud = INSUD,
            [EnumValueDescription("MAP", "MAP")] MAP = 1002,
            [EnumValueDescription("CielVigneron", "CielVigneron")] CielVigneron = 1003,
            [EnumValueDescription("Fnca", "Fnca")] Fnca = 1004,
            [EnumValueDescription("AHieronyme", "AHieronyme")] AHieronyme = 1005,
            // named by the loss entry (015); no file shows its code
            [EnumValueDescription("DemaO", "DemaO")] DemaO = 1006,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("Vide", "Vide")] Vide = 1007,
            [EnumMember] [EnumValueDescription("Castillon", "Castillon")] Castillon = 1008,
            [EnumMember] [EnumValueDescription("Pomerol", "Pomerol")] Pomerol = 1009,
            [EnumMember] [EnumValueDescription("SaintEmilion", "SaintEmilion")] SaintEmilion = 1010,
            [EnumMember] [EnumValueDescription("Duras", "Duras")] Duras = 1011,
            [EnumMember] [EnumValueDescription("SaintAstier", "SaintAstier")] SaintAstier = 1012,
            [EnumMember] [EnumValueDescription("Paulliac", "Paulliac")] Paulliac = 1013,
            [EnumMember] [EnumValueDescription("Champagne", "Champagne")] Champagne = 1014,
            [EnumMember] [EnumValueDescription("Bordeaux", "Bordeaux")] Bordeaux = 1015,
            // named by the DRM help print (015's AideDRMAvanceeModule / ImpressionAideDRMDematUIView); no file shows its codes; Prodouane is the customs portal PRODO under its name
            [EnumMember] [EnumValueDescription("AccuseRec", "AccuseRec")] AccuseRec = 1016,
            [EnumValueDescription("PRODO", "PRODO")] Prodouane = PRODO,
            // named by the miscellaneous movements entry (015); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("DEMAT_DRM_EASYDRM_3", "DEMAT_DRM_EASYDRM_3")] DEMAT_DRM_EASYDRM_3 = 1019,
            [EnumMember] [EnumValueDescription("Pivoine", "Pivoine")] Pivoine = 1017,
            [EnumMember] [EnumValueDescription("PortailPlantNet", "PortailPlantNet")] PortailPlantNet = 1018,
        }
        #endregion

        #region TypeDeBlocageEnum
        /// <summary>
        /// TypeDeBlocageEnum
        /// </summary>
        public enum TypeDeBlocageEnum
        {
            /// <summary>
            /// Warrant
            /// </summary>
            [EnumValueDescription("Warrant", "WARRA")]
            Warrant,
            /// <summary>
            /// Réserves
            /// </summary>
            [EnumValueDescription("Reserves", "RESER")]
            Reserves,
            /// <summary>
            /// Revendication
            /// </summary>
            [EnumValueDescription("Revendication", "REVEN")]
            Revendication,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Analyse", "Analyse")] Analyse,
            [EnumValueDescription("Aucun", "Aucun")] Aucun,
            [EnumValueDescription("BlocageCompta", "BlocageCompta")] BlocageCompta,
            [EnumValueDescription("BlocageDRM", "BlocageDRM")] BlocageDRM,
            // named by callers; no file shows its code
            [EnumValueDescription("Reserve", "Reserve")] Reserve,
            [EnumValueDescription("Organisme", "Organisme")] Organisme,
            // named by the blocked-wine entry (stock); no file shows their codes: their names stand as their codes.
            [EnumValueDescription("ParAlcool", "ParAlcool")] ParAlcool,
            [EnumValueDescription("FixeDesLitres", "FixeDesLitres")] FixeDesLitres,
            [EnumValueDescription("ParLitresAlcoolPur", "ParLitresAlcoolPur")] ParLitresAlcoolPur,
        }
        #endregion

        #region TypeInventaire
        /// <summary>
        /// TypeInventaire
        /// </summary>
        public enum TypeInventaire
        {
            /// <summary>
            /// Regulier 
            /// </summary>
            [EnumValueDescription("Régulier", "REG")]
            Regulier,
            /// <summary>
            /// FinCampagne
            /// </summary>
            [EnumValueDescription("Fin de campagne", "FC")]
            FinCampagne,
            /// <summary>
            /// Inventaire de démarrage
            /// </summary>
            [EnumValueDescription("Démarrage", "DEM")]
            Demarrage,
            /// <summary>
            /// FinCampagneCRD
            /// </summary>
            [EnumValueDescription("Fin de campagne CRD", "CRD")]
            FinCampagneCRD,
            /// <summary>
            /// Douane
            /// </summary>
            [EnumValueDescription("Inventaire constaté par les douanes", "DOUAN")]
            Douane,
        }
        #endregion

        #region TypeSaisieJustification
        /// <summary>
        /// Type saisie justification
        /// </summary>
        public enum TypeSaisieJustification
        {
            /// <summary>
            /// registre Cave Vente
            /// </summary>
            RegistreCaveVente,
            // No file shows its code: the entry mode the justification lookup (part 005) tests.
            Justification,
            // named by the cellar register sales entry (015); no file shows its code: the next free value
            Specifique = 2,
        }
        #endregion

        #region TypeSortieCRD
        /// <summary>
        /// Type Sortie CRD
        /// </summary>
        public enum TypeSortieCRD
        {
            /// <summary>
            /// FaitGenerateur
            /// </summary>
            [EnumValueDescription("FaitGenerateur", "FGENE")]
            FaitGenerateur,
            /// <summary>
            /// Apposition
            /// </summary>
            [EnumValueDescription("Apposition", "APPOS")]
            Apposition,
            // named by the cellar register sales entry (015); no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("TypeSortieForceCRD1", "TypeSortieForceCRD1")] TypeSortieForceCRD1 = 2,
        }
        #endregion

        #region TypeSortieParamCRDEnum
        /// <summary>
        /// TypeSortieEnum
        /// </summary>
        public enum TypeSortieParamCRDEnum
        {
            /// <summary>
            /// STD
            /// </summary>
            [EnumMember]
            [EnumValueDescription("STD", "STD")]
            STD,

            /// <summary>
            /// COM
            /// </summary>
            [EnumMember]
            [EnumValueDescription("COM", "COM")]
            COM,

            /// <summary>
            /// APP
            /// </summary>
            [EnumMember]
            [EnumValueDescription("APP", "APP")]
            APP
        }
        #endregion

        #region TypeTitreMvtEnum
        /// <summary>
        /// Type titre de mouvement comptable matière 
        /// </summary>
        [Lanlavik.Data.EnumDescription("ReferenceResources.GCComptaMat.TypeTitreMvt")]
        public enum TypeTitreMvtEnum
        {
            /// <summary>
            /// Aucun
            /// </summary>
            [EnumMember]
            [EnumValueDescription("Aucun", "")]
            Aucun,
            /// <summary>
            /// DAA
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DAA", "DAA")]
            DAA,
            /// <summary>
            /// DSA
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DSA", "DSA")]
            DSA,
            /// <summary>
            /// DSAEX
            /// </summary>
            [EnumMember]
            [EnumValueDescription("DSAEX", "DSAEX")]
            DSAEX,
            [EnumMember]
            [EnumValueDescription("Acquitte", "Acquitte")]
            Acquitte,
            [EnumMember]
            [EnumValueDescription("ESEspagne", "ESEspagne")]
            ESEspagne,
            [EnumMember]
            [EnumValueDescription("ESInterne", "ESInterne")]
            ESInterne,
            [EnumMember]
            [EnumValueDescription("SIN", "SIN")]
            SIN,
            [EnumMember]
            [EnumValueDescription("Sous", "Sous")]
            Sous,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            [EnumValueDescription("DSADSAC", "DSADSAC")]
            DSADSAC,
            [EnumMember]
            [EnumValueDescription("INT", "INT")]
            INT,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("SortieAcquitte", "SortieAcquitte")]
            SortieAcquitte,
            [EnumMember]
            [EnumValueDescription("SortieApposition", "SortieApposition")]
            SortieApposition,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Etablissement", "Etablissement")]
            Etablissement,
            [EnumMember]
            [EnumValueDescription("Sortie", "Sortie")]
            Sortie,
            [EnumMember]
            [EnumValueDescription("Justificatif", "Justificatif")]
            Justificatif,
            [EnumMember]
            [EnumValueDescription("Declaration", "Declaration")]
            Declaration,
            [EnumMember]
            [EnumValueDescription("AcquitSus", "AcquitSus")]
            AcquitSus,
            [EnumMember]
            [EnumValueDescription("ExportCeeAcciseEu", "ExportCeeAcciseEu")]
            ExportCeeAcciseEu,
            [EnumMember]
            [EnumValueDescription("ExportHorsCeeAccise", "ExportHorsCeeAccise")]
            ExportHorsCeeAccise,
            [EnumMember]
            [EnumValueDescription("LivraisonHorsFranceHorsCe", "LivraisonHorsFranceHorsCe")]
            LivraisonHorsFranceHorsCe,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] [EnumValueDescription("BonDeLivraison", "BonDeLivraison")] BonDeLivraison,
            [EnumMember] [EnumValueDescription("FactureOuRepositoireComptable", "FactureOuRepositoireComptable")] FactureOuRepositoireComptable,
            [EnumMember] [EnumValueDescription("Inconnu", "Inconnu")] Inconnu,
            [EnumMember] [EnumValueDescription("EntreeBlocageP058CoupageOuEntreeBlocageTresorerie", "EntreeBlocageP058CoupageOuEntreeBlocageTresorerie")] EntreeBlocageP058CoupageOuEntreeBlocageTresorerie,
            // No file shows the code of the member below (the clearance DAL of part 014 reads it): its name stands as its code.
            [EnumMember] [EnumValueDescription("BON_DE_SORTIE", "BON_DE_SORTIE")] BON_DE_SORTIE,
            // named by callers; no file shows its code
            [EnumMember] [EnumValueDescription("Entrée", "Entrée")] Entrée,
            // named by callers (the register print numbers them as DSA and DSA EXO)
            TitreExoProduction = DSA,
            TitreExoOperation = DSAEX,
            // name the associated-articles print gives no movement document
            AUCUN = Aucun,
            // named by the miscellaneous movements entry (015); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("TypeBanBouche", "TypeBanBouche")] TypeBanBouche = 27,
            [EnumMember] [EnumValueDescription("RetraitDegustation", "RetraitDegustation")] RetraitDegustation = 28,
            // named by the movement-title view: the exempted DSA (DSA EXO) under another name
            DSAExologee = DSAEX,
            // named by the movement-title entry (the title taken from the document interop); no file shows its code: the name stands as the code
            [EnumMember] [EnumValueDescription("FRO", "FRO")] FRO = 29,
        }
        #endregion

        #region TypeTitreMvtSpecifiqueEnum
        /// <summary>
        /// Type titre spécifique
        /// </summary>
        public enum TypeTitreMvtSpecifiqueEnum
        {
            /// <summary>
            /// DAASEXO
            /// </summary>
            [EnumValueDescription("DSAEXO", "DSAEXO")]
            DSAExonere,
            /// <summary>
            /// DAADIST
            /// </summary>
            [EnumValueDescription("DAADIST", "DAADIST")]
            DAADistillerie,
            /// <summary>
            /// DAARELOG
            /// </summary>
            [EnumValueDescription("DAARELOG", "DAARELOG")]
            DAARelogement,
            /// <summary>
            /// AUTRE
            /// </summary>
            [EnumValueDescription("AUTRE", "AUTRE")]
            Autre,
            // No file shows these members' codes: their names stand as their codes.
            [EnumValueDescription("TitreFabricationAlcool", "TitreFabricationAlcool")]
            TitreFabricationAlcool,
            [EnumValueDescription("Relogement", "Relogement")]
            Relogement,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("GestionCommerciale", "GestionCommerciale")]
            GestionCommerciale,
            // No file shows the code of the member below (the movement-title service of part 014 compares it): its name stands as its code.
            [EnumValueDescription("RetourRelogement", "RetourRelogement")]
            RetourRelogement,
            // named by the movement-title entry (no specific title); no file shows its code: the name stands as the code
            [EnumValueDescription("Aucun", "Aucun")] Aucun = 8,
            // named by the movement-title entry and view: the distillery and rehousing DAA under other names
            Disti = DAADistillerie,
            DISTILLATION = DAADistillerie,
            Relog = DAARelogement,
            RELOGEMENT = DAARelogement,
        }
        #endregion

        #region UnitesVolumes
        /// <summary>
        /// Unité de volume
        /// </summary>
        public enum UnitesVolumes
        {
            /// <summary>
            ///En litre
            /// </summary>
            EnL,
            /// <summary>
            ///En hecto-litre
            /// </summary>
            EnHl,
            /// <summary>
            ///Equivalent 75cl
            /// </summary>
            Equivalent75,
            // No file shows these members' codes: their names stand as their codes.
            EnLitre,
            EnEq75,
            EnHlitre,
            // named by callers (the register print converts litres, hectolitres and 75 cl bottles)
            Litre = EnL,
            Hectolitre = EnHl,
            Hl = EnHl,
            Bouteille = Equivalent75,
        }

        #endregion

        #endregion
    }
}
