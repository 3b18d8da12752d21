using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Tools.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Constantes du domaine Tiers
    /// </summary>
    public class TiersCst
    {
        /// <summary>
        /// Nombre maximum d'enregistrements pour les recherches TPV
        /// </summary>
        public static readonly int NombreMaxRechercheTPV = 6000;

        /// <summary>
        /// Types de remise au quantitatif
        /// </summary>
        public class TypeRemiseQuantitative {
            /// <summary>
            /// Codes compared as strings: "M" for a discount given as an amount, "P" for one given
            /// as a percentage.
            /// </summary>
            public static readonly string TYPE_REMISE_QUANTITATIVE_MONTANT = "M";
            public static readonly string TYPE_REMISE_QUANTITATIVE_POURCENTAGE = "P";
        }
        /// <summary>
        /// Statut des mouvements de produits soumis aux accises
        /// </summary>
        public class StatutMvtAccise {
            /// <summary>
            /// Five-letter status codes, compared as strings.
            /// </summary>
            public static readonly string STATUT_AUCUN = "AUCUN";
            public static readonly string STATUT_OPERATEUR_ENREGISTRE = "ENREG";
            public static readonly string STATUT_OPERATEUR_NON_ENREGISTRE = "NONEN";
            public static readonly string STATUT_ENTREPOSITAIRE_AGREE = "AGREE";
            

        };

        /// <summary>
        /// Éléments à charger pour un transporteur
        /// </summary>
        [Flags]
        public enum TransporteurChargementEnum
        {
            /// <summary>
            /// Flags enumeration, so values can be combined; for example Adresse | FraisPort gives
            /// 5. None (0) loads nothing extra. New values must be unused powers of two.
            /// </summary>
            [EnumMember]
            None = 0,
            [EnumMember]
            Adresse = 1,
            [EnumMember]
            ReferencesAdmin = 2,
            [EnumMember]
            FraisPort = 4,
            // named by callers; no file shows its code
            AvecCiviliteFox = 8,
            AvecEntiteTiersAdresse = 16,
            Codes = 32,
            TransporteurGeneral = 64,
            // named by callers: other names of the members above (same value)
            Aucun = None,
            Basique = None,
            AdresseNomTransporteur = Adresse,
            RefAdmin = ReferencesAdmin,
            RefAdminTransporteur = ReferencesAdmin,
            GrilleTarifFrais = FraisPort,
            Infos = None,
            // named by the shipment note (the carrier's company); no file shows its value: the next free bit
            Entreprise = 128,
            // named by the shipment's carriage-cost screens (all a carrier's data; its address with its carriage-cost scale, for
            // loading and for the shipment): the blocks above under other names
            All = Adresse | ReferencesAdmin | FraisPort | Codes | Entreprise,
            Chargement = Adresse | FraisPort,
            Expedition = Adresse | ReferencesAdmin | FraisPort,
        };

        /// <summary>
        /// Identification par défaut
        /// </summary>
        [EnumDescription("GestionCom.Tiers.SaisieFamilleTiersForm"), DataContract]
        public enum IdentificationParDefautEnum
        {
            /// <summary>
            /// Particulier
            /// </summary>
            [EnumValueDescription("Particulier", "PART"), EnumMember]
            Particulier = 0,
            /// <summary>
            /// Entreprise individuelle
            /// </summary>
            [EnumValueDescription("Entreprise", "ENTR"), EnumMember]
            EntrepriseIndividuelle = 1,
            /// <summary>
            /// Société commerciale
            /// </summary>
            [EnumValueDescription("Societe", "SOCI"), EnumMember]
            Société = 2,
            // no file shows its code
            [EnumValueDescription("Aucun", "Aucun"), EnumMember]
            Aucun = 3,
            // no file shows its code
            [EnumValueDescription("Entreprise", "Entreprise"), EnumMember]
            Entreprise = 4,
            // no file shows its code
            [EnumValueDescription("Association", "Association"), EnumMember]
            Association = 5,
            // Named by PrestashopRules (part 013), whose switch maps them as ClientFournisseurRules maps Entreprise and Association.
            [EnumValueDescription("Entreprise", "Entreprise")]
            PME = Entreprise,
            [EnumValueDescription("Association", "Association")]
            PMI = Association,
            // named by ClientFournisseurUIRules (the company type a family's identification gives); no file shows their codes:
            // a private person (Particulier) and a company (Entreprise), under other names
            [EnumValueDescription("Particulier", "PART")]
            PersonnePhysique = Particulier,
            [EnumValueDescription("Entreprise", "Entreprise")]
            PersonneMorale = Entreprise,
            // named by the customer/supplier record (015): a private person, under another name
            [EnumValueDescription("Particulier", "PART")]
            Personne = Particulier
        }
        /// <summary>
        /// Type de facturation
        /// </summary>
        [EnumDescription("GestionCom.Tiers.SaisieFamilleTiersForm")]
        public enum TypeFacturationEnum
        {
            /// <summary>
            /// HT
            /// </summary>
            [EnumValueDescription("HT", "H"), EnumMember]
            HT = 0,
            /// <summary>
            /// TTC
            /// </summary>
            [EnumValueDescription("TTC", "T"), EnumMember]
            TTC = 1,
            // Named by ReceptionDonneesDocumentConnecteurRules (part 013): HT under another name.
            [EnumValueDescription("HT", "H")]
            Ht = HT,
            // Named by KarnottUIRules (part 009): HT under its full name.
            [EnumValueDescription("HT", "H")]
            HorsTaxe = HT,
            // Named by the customer/supplier record (015): TTC under another spelling.
            [EnumValueDescription("TTC", "T")]
            Ttc = TTC,
            // Named by the third-party families (015): a new family's billing type; no file shows it; chosen as HT, the first value.
            [EnumValueDescription("HT", "H")]
            ParDefaut = HT,
            // The three below: named by the import of third parties (part 013); no file shows their codes.
            [EnumValueDescription("DetailFamille", "DetailFamille"), EnumMember]
            DetailFamille = 2,
            [EnumValueDescription("TotalClient", "TotalClient"), EnumMember]
            TotalClient,
            [EnumValueDescription("Annuel", "Annuel"), EnumMember]
            Annuel,
            // Named by the contributors' import (a supplier's default billing type): TTC under another name.
            [EnumValueDescription("TTC", "T")]
            TVATTC = TTC,
            // Named by the grouped update of customers/suppliers (015), the billing a family passes on to its third parties:
            // by lines or by documents; no file shows their codes.
            [EnumValueDescription("Lignes", "Lignes"), EnumMember]
            Lignes = 5,
            [EnumValueDescription("Documents", "Documents"), EnumMember]
            Documents = 6
        }

        /// <summary>
        /// Type de forme de document
        /// </summary>
        [EnumDescription("GestionCom.Tiers.SaisieFamilleTiersForm")]
        public enum TypeFormeDocumentEnum
        {
            /// <summary>
            /// Facture
            /// </summary>
            [EnumValueDescription("Facture", "FA"), EnumMember]
            Facture = 0,
            /// <summary>
            /// Bon de livraison
            /// </summary>
            [EnumValueDescription("BonLivraison", "BL"), EnumMember]
            BonLivraison = 1,
            /// <summary>
            /// Bon de commande
            /// </summary>
            [EnumValueDescription("BonCommande", "CM"), EnumMember]
            BonCommande = 2,
            /// <summary>
            /// Bon de réservation
            /// </summary>
            [EnumValueDescription("BonReservation", "RS"), EnumMember]
            BonReservation = 3,
            /// <summary>
            /// Devis
            /// </summary>
            [EnumValueDescription("Devis", "DV"), EnumMember]
            Devis = 4,
            // named by callers; no file shows its code
            [EnumMember]
            DemandeAchat = 5,
            [EnumMember]
            Commande = 6,
            [EnumMember]
            DonneurOrdre = 7,
            [EnumMember]
            FactureClient = 8,
            [EnumMember]
            EtLigneCreation = 9,
            // named by callers (the record's document forms); no file shows their codes
            [EnumValueDescription("BCReserPrimeur", "BCReserPrimeur"), EnumMember]
            BCReserPrimeur = 10,
            [EnumValueDescription("BCSaisonMarche", "BCSaisonMarche"), EnumMember]
            BCSaisonMarche = 11,
            // named by the third-party families' entry (015), which shows or hides each form by them; no file shows their
            // codes. Not aliases of Devis, BCReserPrimeur, BCSaisonMarche or Facture, which they resemble: the loops that make
            // one form per member (Enum.GetValues lists aliases too) would then make two forms of one type.
            [EnumValueDescription("PrimeurBC", "PrimeurBC"), EnumMember]
            PrimeurBC = 12,
            [EnumValueDescription("DEVIS", "DEVIS"), EnumMember]
            DEVIS = 13,
            [EnumValueDescription("Confirmation", "Confirmation"), EnumMember]
            Confirmation = 14,
            [EnumValueDescription("PrimeurFA", "PrimeurFA"), EnumMember]
            PrimeurFA = 15
        }



        /// <summary>
        /// Type de regroupement
        /// </summary>
        [EnumDescription("GestionCom.Tiers.SaisieFamilleTiersForm")]
        public enum TypeRegroupementEnum
        {
            /// <summary>
            /// Aucun
            /// </summary>
            [EnumValueDescription("Aucun", "N"), EnumMember]
            Aucun = 0,
            /// <summary>
            /// Cumul par article
            /// </summary>
            [EnumValueDescription("CumulParArticle", "A"), EnumMember]
            CumulParArticle = 1,
            /// <summary>
            /// Cumul par document
            /// </summary>
            [EnumValueDescription("CumulParDocument", "D"), EnumMember]
            CumulParDocument = 2,
            /// <summary>
            /// Détails des lignes
            /// </summary>
            [EnumValueDescription("DetailDesLignes", "L"), EnumMember]
            DetailDesLignes = 3
        }

        /// <summary>
        /// TYPE facturation du port
        /// </summary>
        [EnumDescription("GestionCom.Tiers.SaisieFamilleTiersForm")]
        public enum TypeFacturationPortEnum
        {
            /// <summary>
            /// Port Avancé
            /// </summary>
            [EnumValueDescription("PortAvance", "A"), EnumMember]
            PortAvance = 0,
            /// <summary>
            /// Port dû
            /// </summary>
            [EnumValueDescription("PortDu", "D"), EnumMember]
            PortDu = 1,
            /// <summary>
            /// Franco de port
            /// </summary>
            [EnumValueDescription("FrancoDePort", "F"), EnumMember]
            FrancoDePort = 2,
            /// <summary>
            /// ContreRemboursement
            /// </summary>
            [EnumValueDescription("ContreRemboursement", "R"), EnumMember]
            ContreRemboursement = 3,
            /// <summary>
            /// EnService
            /// </summary>
            [EnumValueDescription("EnService", "S"), EnumMember]
            EnService = 4
        }

        /// <summary>
        /// Types de tiers
        /// </summary>
        public static class TypeTiers
        {
            /// <summary>
            /// Tiers client
            /// </summary>
            public static readonly string TypeTiersClient = "C";

            /// <summary>
            /// Tiers fournisseur
            /// </summary>
            public static readonly string TypeTiersFournisseur = "F";
        }

        /// <summary>
        /// Codes balises potentielle des mails GRC
        /// </summary>
        public static class CodesBalisesMailsGRC
        {
            /// <summary>
            /// Titre du Client
            /// </summary>
            public static readonly string TitreClient = "TitreClient";

            /// <summary>
            /// Prénom du Client
            /// </summary>
            public static readonly string PrenomClient = "PrenomClient";

            /// <summary>
            /// Nom du Client
            /// </summary>
            public static readonly string NomClient = "NomClient";

            /// <summary>
            /// Type du Document
            /// </summary>
            public static readonly string TypeDoc = "TypeDocument";

            /// <summary>
            /// Date du Document
            /// </summary>
            public static readonly string DateDoc = "DateDocument";
        }

        /// <summary>
        /// Base de calcul de commission du représentant
        /// </summary>
        public static class BaseCalculCommission
        {
            /// <summary>
            /// Pourcentage sur marge
            /// </summary>
            public static readonly string IdPourcentageSurMarge = "MG";

            /// <summary>
            /// Pourcentage sur montant HT
            /// </summary>
            public static readonly string IdPourcentageSurMontantHT = "HT";

            /// <summary>
            /// Pourcentage sur montant TTC
            /// </summary>
            public static readonly string IdPourcentageSurMontantTTC = "TTC";

            /// <summary>
            /// Montant par quantité
            /// </summary>
            public static readonly string IdMontantParQuantite = "QTE";
        }

        /// <summary>
        /// Versement de la commission du représentant
        /// </summary>
        public static class VersementCommission
        {
            /// <summary>
            /// Sur les ventes
            /// </summary>
            public static readonly string IdSurLesVentes = "VENTE";

            /// <summary>
            /// Sur les encaissements
            /// </summary>
            public static readonly string IdSurLesEncaissements = "REGLT";
        }

        /// <summary>
        /// Nom des colonnes disponibles pour les fenêtre de loookup du module des tiers.
        /// </summary>
        public static class NomColonnesLookupTiers
        {
            /// <summary>
            /// Nom de la colonne Code
            /// </summary>
            public static readonly string NomColonneCode = "xColonneCode";

            /// <summary>
            /// Nom de la colonne Nom
            /// </summary>
            public static readonly string NomColonneNom = "xColonneNom";

            /// <summary>
            /// Nom de la colonne Prenom
            /// </summary>
            public static readonly string NomColonnePrenom = "xColonnePrenom";

            /// <summary>
            /// Nom de la colonne Famille
            /// </summary>
            public static readonly string NomColonneFamille = "xColonneFamille";

            /// <summary>
            /// Nom de la colonne Titre
            /// </summary>
            public static readonly string NomColonneTitre = "xColonneTitre";

            /// <summary>
            /// Nom de la colonne Code postal
            /// </summary>
            public static readonly string NomColonneCodePostal = "xColonneCodePostal";

            /// <summary>
            /// Nom de la colonne Téléphone fixe
            /// </summary>
            public static readonly string NomColonneTelephoneFixe = "xColonneTelephoneFixe";

            /// <summary>
            /// Nom de la colonne Commune
            /// </summary>
            public static readonly string NomColonneCommune = "xColonneCommune";

            /// <summary>
            /// Nom de la colonne Type
            /// </summary>
            public static readonly string NomColonneType = "xColonneType";

            /// <summary>
            /// Nom de la colonne Adresse
            /// </summary>
            public static readonly string NomColonneAdresse = "xColonneAdresse";

            /// <summary>
            /// Nom de la colonne Pays
            /// </summary>
            public static readonly string NomColonnePays = "xColonnePays";

            /// <summary>
            /// Nom de la colonne Forme juridique
            /// </summary>
            public static readonly string NomColonneFormeJuridique = "xColonneFormeJuridique";

            /// <summary>
            /// Nom de la colonne Nom commercial
            /// </summary>
            public static readonly string NomColonneNomCommercial = "xColonneNomCommercial";

            /// <summary>
            /// Nom de la colonne Complément
            /// </summary>
            public static readonly string NomColonneComplement = "xColonneComplement";

            /// <summary>
            /// Nom de la colonne Département
            /// </summary>
            public static readonly string NomColonneDepartement = "xColonneDepartement";

            /// <summary>
            /// Nom de la colonne Fax
            /// </summary>
            public static readonly string NomColonneFax = "xColonneFax";

            /// <summary>
            /// Nom de la colonne Email
            /// </summary>
            public static readonly string NomColonneEmail = "xColonneEmail";

            /// <summary>
            /// Nom de la colonne Entreprise
            /// </summary>
            public static readonly string NomColonneEntreprise = "xColonneEntreprise";

            /// <summary>
            /// Nom de la colonne Facturation
            /// </summary>
            public static readonly string NomColonneFacturation = "xColonneFacturation";

            /// <summary>
            /// Nom de la colonne Pays de taxe
            /// </summary>
            public static readonly string NomColonnePaysTaxe = "xColonnePaysTaxe";

            /// <summary>
            /// Nom de la colonne Situation TVA
            /// </summary>
            public static readonly string NomColonneSituationTVA = "xColonneSituationTVA";

            /// <summary>
            /// Nom de la colonne Téléphone Mobile
            /// </summary>
            public static readonly string NomColonneTelephoneMobile = "xColonneTelephoneMobile";

            /// <summary>
            /// Nom de la colonne Pays de taxation
            /// </summary>
            public static readonly string NomColonnePaysTaxation = "xColonnePaysTaxation";

            /// <summary>
            /// Nom de la colonne Remise pied
            /// </summary>
            public static readonly string NomColonneRemisePied = "xColonneRemisePied";

            /// <summary>
            /// Nom de la colonne Remise ligne
            /// </summary>
            public static readonly string NomColonneRemiseLigne = "xColonneRemiseLigne";

            /// <summary>
            /// Nom de la colonne Délai règlement
            /// </summary>
            public static readonly string NomColonneDelaiReglement = "xColonneDelaiReglement";

            /// <summary>
            /// Nom de la colonne Mode de règlement
            /// </summary>
            public static readonly string NomColonneModeReglement = "xColonneModeReglement";

            /// <summary>
            /// Nom de la colonne Dépot
            /// </summary>
            public static readonly string NomColonneDepot = "xColonneColonneDepot";

            /// <summary>
            /// Nom de la colonne Facturé à
            /// </summary>
            public static readonly string NomColonneFacturerA = "xColonneFacturerA";

            /// <summary>
            /// Nom de la colonne Numéro Siret
            /// </summary>
            public static readonly string NomColonneNumeroSiret = "xColonneNumeroSiret";

            /// <summary>
            /// Nom de la colonne Numéro Siren
            /// </summary>
            public static readonly string NomColonneNumeroSiren = "xColonneNumeroSiren";

            /// <summary>
            /// Nom de la colonne Numéro TVA
            /// </summary>
            public static readonly string NomColonneNumeroTVA = "xColonneNumeroTVA";

            /// <summary>
            /// Nom de la colonne Nom livraison
            /// </summary>
            public static readonly string NomColonneNomLivraisonDefaut = "xColonneNomLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Prenom livraison
            /// </summary>
            public static readonly string NomColonnePrenomLivraisonDefaut = "xColonnePrenomLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Titre livraison
            /// </summary>
            public static readonly string NomColonneTitreLivraisonDefaut = "xColonneTitreLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Pays de liraison
            /// </summary>
            public static readonly string NomColonnePaysLivraisonDefaut = "xColonnePaysLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Adresse livraison
            /// </summary>
            public static readonly string NomColonneAdresseLivraisonDefaut = "xColonneAdresseLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Code postal livraison
            /// </summary>
            public static readonly string NomColonneCodePostalLivraisonDefaut = "xColonneCodePostalLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Commune livraison
            /// </summary>
            public static readonly string NomColonneCommuneLivraisonDefaut = "xColonneCommuneLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Téléphone fixe livraison
            /// </summary>
            public static readonly string NomColonneTelephoneFixeLivraisonDefaut = "xColonneTelephoneFixeLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Téléphone mobile livraison
            /// </summary>
            public static readonly string NomColonneTelephoneMobileLivraisonDefaut = "xColonneTelephoneMobileLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne fax livraison
            /// </summary>
            public static readonly string NomColonneFaxLivraisonDefaut = "xColonneFaxLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Email livraison
            /// </summary>
            public static readonly string NomColonneEmailLivraisonDefaut = "xColonneEmailLivraisonDefaut";

            /// <summary>
            /// Nom de la colonne Transporteur par defaut
            /// </summary>
            public static readonly string NomColonneTransporteurDefaut = "xColonneTransporteurDefaut";

            /// <summary>
            /// Nom de la colonne port facturé, par defaut
            /// </summary>
            public static readonly string NomColonneModeFacturationPortDefaut = "xColonneModeFacturationPortDefaut";

            /// <summary>
            /// Nom de la colonne Date de creation 
            /// </summary>
            public static readonly string NomColonneDateCreation = "xColonneDateCreation";

            /// <summary>
            /// Nom de la colonne Date du dernier document
            /// </summary>
            public static readonly string NomColonneDateDernierDocument = "xColonneDateDernierDocument";

            /// <summary>
            /// Nom de la colonne Numéro de dernière facture
            /// </summary>
            public static readonly string NomColonneNumeroDerniereFacture = "xColonneNumeroDerniereFacture";

            /// <summary>
            /// Nom de la colonne Envoyer mail document TPV
            /// </summary>
            public static readonly string NomColonneEnvoyerMailDocTPV = "xColonneEnvoyerMailDocTPV";

            /// <summary>
            /// Nom de la colonne Zl listes 1
            /// </summary>
            public static readonly string NomColonneZlListe1 = "xColonneZlListe1";

            /// <summary>
            /// Nom de la colonne Zl listes 2
            /// </summary>
            public static readonly string NomColonneZlListe2 = "xColonneZlListe2";

            /// <summary>
            /// Nom de la colonne Zl listes 3
            /// </summary>
            public static readonly string NomColonneZlListe3 = "xColonneZlListe3";

            /// <summary>
            /// Nom de la colonne Zl listes 4
            /// </summary>
            public static readonly string NomColonneZlListe4 = "xColonneZlListe4";

            /// <summary>
            /// Nom de la colonne Zl listes 5
            /// </summary>
            public static readonly string NomColonneZlListe5 = "xColonneZlListe5";

            /// <summary>
            /// Nom de la colonne Zl listes 6
            /// </summary>
            public static readonly string NomColonneZlListe6 = "xColonneZlListe6";

            /// <summary>
            /// Nom de la colonne Zl Alpha 1
            /// </summary>
            public static readonly string NomColonneZlAlpha1 = "xColonneZlAlpha1";

            /// <summary>
            /// Nom de la colonne Zl Alpha 2
            /// </summary>
            public static readonly string NomColonneZlAlpha2 = "xColonneZlAlpha2";

            /// <summary>
            /// Nom de la colonne Zl Alpha 3
            /// </summary>
            public static readonly string NomColonneZlAlpha3 = "xColonneZlAlpha3";

            /// <summary>
            /// Nom de la colonne Zl Alpha 4
            /// </summary>
            public static readonly string NomColonneZlAlpha4 = "xColonneZlAlpha4";

            /// <summary>
            /// Nom de la colonne Zl Alpha 5
            /// </summary>
            public static readonly string NomColonneZlAlpha5 = "xColonneZlAlpha5";

            /// <summary>
            /// Nom de la colonne Zl Alpha 6
            /// </summary>
            public static readonly string NomColonneZlAlpha6 = "xColonneZlAlpha6";

            /// <summary>
            /// Nom de la colonne Zl Numérique 1
            /// </summary>
            public static readonly string NomColonneZlNum1 = "xColonneZlNum1";

            /// <summary>
            /// Nom de la colonne Zl Numérique 2
            /// </summary>
            public static readonly string NomColonneZlNum2 = "xColonneZlNum2";

            /// <summary>
            /// Nom de la colonne Zl Numérique 3
            /// </summary>
            public static readonly string NomColonneZlNum3 = "xColonneZlNum3";

            /// <summary>
            /// Nom de la colonne Zl Numérique 4
            /// </summary>
            public static readonly string NomColonneZlNum4 = "xColonneZlNum4";

            /// <summary>
            /// Nom de la colonne Zl Date 1
            /// </summary>
            public static readonly string NomColonneZlDate1 = "xColonneZlDate1";

            /// <summary>
            /// Nom de la colonne Zl Date 2
            /// </summary>
            public static readonly string NomColonneZlDate2 = "xColonneZlDate2";

            /// <summary>
            /// Nom de la colonne Categorie tarifaire
            /// </summary>
            public static readonly string NomColonneCategorieTarifaire = "xColonneCategorieTarifaire";

            /// <summary>
            /// Nom de la colonne En-cours maximum autorisé
            /// </summary>
            public static readonly string NomColonneEncoursAutorise = "xColonneEncoursAutorise";

            /// <summary>
            /// Nom de la colonne représentant
            /// </summary>
            public static readonly string NomColonneRepresentant = "xColonneRepresentant";

            /// <summary>
            /// Nom de la colonne Taux de commission
            /// </summary>
            public static readonly string NomColonneTaux = "xColonneTaux";

            /// <summary>
            /// Nom de la colonne Parrain
            /// </summary>
            public static readonly string NomColonneParrain = "xColonneParrain";

            /// <summary>
            /// Nom de la colonne Comité d'entreprise
            /// </summary>
            public static readonly string NomColonneComiteEntreprise = "xColonneComiteEntreprise";

            /// <summary>
            /// Nom de la colonne Capital social            
            /// </summary>
            public static readonly string NomColonneCapitalSocial = "xColonneCapitalSocial";

            /// <summary>
            /// Nom de la colonne Ville RCS            
            /// </summary>
            public static readonly string NomColonneVilleRCS = "xColonneVilleRCS";

            /// <summary>
            /// Nom de la colonne Profil commercial            
            /// </summary>
            public static readonly string NomColonneProfilCommercial = "xColonneProfilCommercial";

            /// <summary>
            /// Nom de la colonne GLN Facturation            
            /// </summary>
            public static readonly string NomColonneGLNFacturation = "xColonneGLNFacturation";

            /// <summary>
            /// Nom de la colonne GLN Livraison           
            /// </summary>
            public static readonly string NomColonneGLNLivraison = "xColonneGLNLivraison";

            /// <summary>
            /// Nom de la colonne GLN Commande           
            /// </summary>
            public static readonly string NomColonneGLNCommande = "xColonneGLNCommande";

            /// <summary>
            /// Nom de la colonne dématérialisation factures           
            /// </summary>
            public static readonly string NomColonneDematFactures = "xColonneDematFactures";

            /// <summary>
            /// Nom de la colonne Site Web          
            /// </summary>
            public static readonly string NomColonneSiteWeb = "xColonneSiteWeb";

            /// <summary>
            /// Nom de la colonne Compte comptable          
            /// </summary>
            public static readonly string NomColonneCompteComptable = "xColonneCompteComptable";

            /// <summary>
            /// Nom de la colonne Compte centraliseur          
            /// </summary>
            public static readonly string NomColonneCompteCentraliseur = "xColonneCompteCentraliseur";

            /// <summary>
            /// Nom de la colonne Regroupement BL            
            /// </summary>
            public static readonly string NomColonneRegroupementBL = "xColonneRegroupementBL";

            /// <summary>
            /// Nom de la colonne Regroupement BM          
            /// </summary>
            public static readonly string NomColonneRegroupementCM = "xColonneRegroupementBM";

            /// <summary>
            /// Nom de la colonne Jours de livraison          
            /// </summary>
            public static readonly string NomColonneJoursLivraison = "xColonneJoursLivraison";

            /// <summary>
            /// Nom de la colonne Emballage par défaut          
            /// </summary>
            public static readonly string NomColonneEmballageDefaut = "xColonneEmballageDefaut";

            /// <summary>
            /// Nom de la colonne Consignes de préparation          
            /// </summary>
            public static readonly string NomColonneConsignesPreparation = "xColonneConsignesPreparation";

            /// <summary>
            /// Nom de la colonne Remarques livraison          
            /// </summary>
            public static readonly string NomColonneRemarquesLivraison = "xColonneRemarquesLivraison";

            /// <summary>
            /// Nom de la colonne Accepte contacts commerciaux          
            /// </summary>
            public static readonly string NomColonneAccepteContactsCommerciaux = "xColonneAccepteContactsCommerciaux";

            /// <summary>
            /// Nom de la colonne Moyen de contact préférentiel          
            /// </summary>
            public static readonly string NomColonneMoyenContactPreferentiel = "xColonneMoyenContactPreferentiel";

            /// <summary>
            /// Nom de la colonne Bloc-note          
            /// </summary>
            public static readonly string NomColonneBlocNotes = "xColonneBlocNotes";

            /// <summary>
            /// Nom de la colonne Forme facture, support papier          
            /// </summary>
            public static readonly string NomColonneFormeFacturePapier = "xColonneFormeFacturePapier";

            /// <summary>
            /// Nom de la colonne Forme facture, support Email          
            /// </summary>
            public static readonly string NomColonneFormeFactureEmail = "xColonneFormeFactureEmail";

            /// <summary>
            /// Nom de la colonne Forme Bon de commande, support papier          
            /// </summary>
            public static readonly string NomColonneFormeBcPapier = "xColonneFormeBcPapier";

            /// <summary>
            /// Nom de la colonne Forme Bon de commande, support Email          
            /// </summary>
            public static readonly string NomColonneFormeBcEmail = "xColonneFormeBcEmail";

            /// <summary>
            /// Nom de la colonne Forme Bon de livraison, support papier          
            /// </summary>
            public static readonly string NomColonneFormeBlPapier = "xColonneFormeBlPapier";

            /// <summary>
            /// Nom de la colonne Forme Bon de livraison, support Email          
            /// </summary>
            public static readonly string NomColonneFormeBlEmail = "xColonneFormeBlEmail";

            /// <summary>
            /// Nom de la colonne Nombre d'exemplaires Bon de commande         
            /// </summary>
            public static readonly string NomColonneNbExemplaireBc = "xColonneNbExemplaireBc";

            /// <summary>
            /// Nom de la colonne Nombre d'exemplaires Bon de livraison        
            /// </summary>
            public static readonly string NomColonneNbExemplaireBl = "xColonneNbExemplaireBl";

            /// <summary>
            /// Nom de la colonne Nombre d'exemplaires Facture        
            /// </summary>
            public static readonly string NomColonneNbExemplaireFacture = "xColonneNbExemplaireFacture";
            /// <summary>
            /// Nom de la colonne Langue d'edition       
            /// </summary>
            public static readonly string NomColonneLangueEdition = "xColonneLangueEdition";

            /// <summary>
            /// Nom de la colonne Numéro accise du client
            /// </summary>
            public static readonly string NomColonneNrAcciseDeclarant = "xColonneNrAcciseDeclarant";

            /// <summary>
            /// Nom de la colonne Numéro d'accise du dépôt du client
            /// </summary>
            public static readonly string NomColonneNrAcciseEntrepot = "xColonneNrAcciseEntrepot";

            /// <summary>
            /// Nom de la colonne Numéro CVI/EVV du client
            /// </summary>
            public static readonly string NomColonneNrCVIEVV = "xColonneNrCVIEVV";

            /// <summary>
            /// Nom de la colonne Soumis aux accises ?       
            /// </summary>
            public static readonly string NomColonneStatutMvtProduitSoumisAccises = "xColonneStatutMvtProduitSoumisAccises";

            /// <summary>
            /// Nom de la colonne Est débitant de boissons ?
            /// </summary>
            public static readonly string NomColonneEstDebitantBoissons = "xColonneEstDebitantBoissons";

            /// <summary>
            /// Nom de la colonne BIC par défaut
            /// </summary>
            public static readonly string NomColonneBicDefaut = "xColonneBicDefaut";

            /// <summary>
            /// Nom de la colonne IBAN par défaut
            /// </summary>
            public static readonly string NomColonneIbanDefaut = "xColonneIbanDefaut";

            /// <summary>
            /// Nom de la colonne Compte centraliseur primeur   
            /// </summary>
            public static readonly string NomColonneCompteCentraliseurPrimeur = "xColonneCompteCentraliseurPrimeur";

            /// <summary>
            /// Nom de la colonne Regroupement BR
            /// </summary>
            public static readonly string NomColonneRegroupementBR = "xColonneRegroupementBR";

            /// <summary>
            /// Nom de la colonne Forme bon de retour, support papier      
            /// </summary>
            public static readonly string NomColonneFormeBrPapier = "xColonneFormeBrPapier";

            /// <summary>
            /// Nom de la colonne Forme bon de retour, support email            
            /// </summary>
            public static readonly string NomColonneFormeBrEmail = "xColonneFormeBrEmail";

            /// <summary>
            /// Nom de la colonne Forme devis, support papier            
            /// </summary>
            public static readonly string NomColonneFormeDevisPapier = "xColonneFormeDevisPapier";

            /// <summary>
            /// Nom de la colonne Forme devis, support email            
            /// </summary>
            public static readonly string NomColonneFormeDevisEmail = "xColonneFormeDevisEmail";

            /// <summary>
            /// Nom de la colonne Nombre d'exemplaires Bon de retour            
            /// </summary>
            public static readonly string NomColonneNbExemplaireBr = "xColonneNbExemplaireBr";

            /// <summary>
            /// Nom de la colonne Nombre d'exemplaires du devis         
            /// </summary>
            public static readonly string NomColonneNbExemplaireDevis = "xColonneNbExemplaireDevis";

            /// <summary>
            /// Nom de la colonne Soumis en DSA       
            /// </summary>
            public static readonly string NomColonneEstSoumisDSAExo = "xColonneEstSoumisDSAExo";

            /// <summary>
            /// Nom de la colonne Numéro d'entrepreneur de transport
            /// </summary>
            public static readonly string NomColonneNrUT = "xColonneNrUT";

            /// <summary>
            /// Nom de la colonne Forme d'etiquette codes-barres, support colis
            /// </summary>
            public static readonly string NomColonneFormeEtiquetteColis = "xColonneFormeEtiquetteColis";

            /// <summary>
            /// Nom de la colonne Forme d'etiquette codes-barres, support palette
            /// </summary>
            public static readonly string NomColonneFormeEtiquettePalette = "xColonneFormeEtiquettePalette";

            /// <summary>
            /// Nom de la colonne Nombre d'exemplaire d'etiquette codes-barres, support colis
            /// </summary>
            public static readonly string NomColonneNbExemplairesEtiquetteColis = "xColonneNbExemplairesEtiquetteColis";

            /// <summary>
            /// Nom de la colonne Nombre d'exemplaire d'etiquette codes-barres, support palette
            /// </summary>
            public static readonly string NomColonneNbExemplairesEtiquettePalette = "xColonneNbExemplairesEtiquettePalette";

            /// <summary>
            /// Nom de la colonne Visible          
            /// </summary>
            public static readonly string NomColonneVisible = "xColonneVisible";

            /// <summary>
            /// Nom de la colonne Inutilisable        
            /// </summary>
            public static readonly string NomColonneInutilisable = "xColonneInutilisable";

            /// <summary>
            /// Nom de la colonne Identification
            /// </summary>
            public static readonly string NomColonneIdentification = "xColonneIdentification";

            /// <summary>
            /// Nom de la colonne Document compatible EDI
            /// </summary>
            public static readonly string NomColonneDocumentCompatibleEDI = "xColonneDocumentCompatibleEDI";
        }
    }
}
