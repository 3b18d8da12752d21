using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom
{
    public partial class BusinessErrorKindsGestionCom : BusinessErrorKinds
    {
        #region GestionRelationClient

        /// <summary>
        /// The nested classes below group error identifiers by functional area, and each class
        /// draws from its own base constant. GRCBase and the other base names are used unqualified,
        /// so C# requires them to be declared in this class (possibly in another part of this
        /// partial class) or inherited from BusinessErrorKinds. Each value comes from
        /// GetNewId(base, offset) and is computed at run time during type initialization, not at
        /// compile time. Because the fields are static readonly and not const, callers cannot use
        /// them as switch case labels or attribute arguments; they must compare with if/else or key
        /// a dictionary on them. Here the offsets run from 1 to 12 with no gaps, so a new entry
        /// takes GetNewId(GRCBase, 13). Reusing an offset would make two names share the same
        /// GetNewId arguments.
        /// </summary>
        public static class GestionRelationClient
        {
            /// <summary>Societe Obligatoire</summary>
            public static readonly int SocieteObligatoire = GetNewId(GRCBase, 1);

            /// <summary>Tiers Obligatoire</summary>
            public static readonly int TiersObligatoire = GetNewId(GRCBase, 2);

            /// <summary>Objet Obligatoire</summary>
            public static readonly int ObjetObligatoire = GetNewId(GRCBase, 3);

            /// <summary>Objet trop long</summary>
            public static readonly int ObjetTropLong = GetNewId(GRCBase, 4);

            /// <summary>Collaborateur Obligatoire</summary>
            public static readonly int CollaborateurObligatoire = GetNewId(GRCBase, 5);

            /// <summary>Date début incorrectes</summary>
            public static readonly int DateDebutIncorrect = GetNewId(GRCBase, 6);

            /// <summary>Date fin incorrectes</summary>
            public static readonly int DateFinIncorrect = GetNewId(GRCBase, 7);

            /// <summary>Date incorrectes</summary>
            public static readonly int DateIncorrect = GetNewId(GRCBase, 8);

            /// <summary>Liste de documents vide</summary>
            public static readonly int ListeDocumentsVide = GetNewId(GRCBase, 9);

            /// <summary>Conflit Agenda et RDV</summary>
            public static readonly int ConflitRDV = GetNewId(GRCBase, 10);

            /// <summary>Suppression échouée - Erreur Interop</summary>
            public static readonly int SuppressionEchoueInterop = GetNewId(GRCBase, 11);

            /// <summary>Heure incorrectes</summary>
            public static readonly int HeureIncorrecte = GetNewId(GRCBase, 12);
        }
        #endregion

        #region Vendeur

        /// <summary>
        /// Three identifiers on VendeurBase, offsets 1 to 3. Paradox is also declared in
        /// SaisieClientFournisseur and Representant. Each of those uses its own base, so always
        /// refer to this one as Vendeur.Paradox. A using static directive that imports more than
        /// one of these classes would make the bare name Paradox ambiguous.
        /// </summary>
        public static class Vendeur
        {
            /// <summary>Vendeur ne peut pas être inutilisable lorsqu'il est sur un ticket en attente</summary>
            public static readonly int VendeurSurTicketEnAttenteNonInutilisable = GetNewId(VendeurBase, 1);

            /// <summary>Vendeur ne peut pas être non visible lorsqu'il est sur un ticket en attente</summary>
            public static readonly int VendeurSurTicketEnAttenteNonVisible = GetNewId(VendeurBase, 2);

            /// <summary>Code vendeur déjà utilisé en ParaDox</summary>
            public static readonly int Paradox = GetNewId(VendeurBase, 3);

        }
        #endregion

        #region SaisieClientFournisseur

        /// <summary>
        /// This is the largest group. Offsets 1 to 47 on ClientFournisseurBase are contiguous, so
        /// the next entry is GetNewId(ClientFournisseurBase, 48). Several field names here also
        /// appear in other nested classes: SocieteObligatoire in GestionRelationClient, Paradox in
        /// Vendeur and Representant, and ChangementIncompatibleAvecRoles in Representant. Those
        /// pairs use different base constants, so their GetNewId arguments differ even though the
        /// names match. Code that receives one of these ids must therefore qualify it with the
        /// nested class name, for example SaisieClientFournisseur.Paradox rather than
        /// Vendeur.Paradox. The two names are not interchangeable. Removing or renumbering an
        /// existing field moves no other value, because each offset is written literally, but it
        /// changes the arguments that field passes to GetNewId.
        /// </summary>
        public static class SaisieClientFournisseur
        {
            /// <summary>Code Obligatoire</summary>
            public static readonly int CodeObligatoire = GetNewId(ClientFournisseurBase, 1);

            /// <summary>Famille Tiers Obligatoire</summary>
            public static readonly int FamilleObligatoire = GetNewId(ClientFournisseurBase, 2);

            /// <summary>Nom Obligatoire</summary>
            public static readonly int NomObligatoire = GetNewId(ClientFournisseurBase, 3);

            /// <summary>Dénomination Sociale Obligatoire</summary>
            public static readonly int DenominationeObligatoire = GetNewId(ClientFournisseurBase, 4);

            /// <summary>Pays Obligatoire</summary>
            public static readonly int PaysObligatoire = GetNewId(ClientFournisseurBase, 5);

            /// <summary>Nature fonction Obligatoire</summary>
            public static readonly int FacturationObligatoire = GetNewId(ClientFournisseurBase, 6);

            /// <summary>Pays Taxation Obligatoire si SituationTva = 2</summary>
            public static readonly int PaysTaxationObligatoire = GetNewId(ClientFournisseurBase, 7);

            /// <summary>Situation TVA Obligatoire</summary>
            public static readonly int SituationTvaObligatoire = GetNewId(ClientFournisseurBase, 8);

            /// <summary>Compte Centralisateur Obligatoire</summary>
            public static readonly int CompteCentralisateurObligatoire = GetNewId(ClientFournisseurBase, 9);

            /// <summary>Compte Comptable Obligatoire</summary>
            public static readonly int CompteComptableObligatoire = GetNewId(ClientFournisseurBase, 10);

            /// <summary>Le compte comptable doit être différent du compte centralisateur</summary>
            public static readonly int CompteComptableDifferentCompteCentralisateur = GetNewId(ClientFournisseurBase, 11);

            /// <summary>Le compte centralisateur ne doit pas avoir de lettre</summary>
            public static readonly int CompteCentralisateurAvecLettre = GetNewId(ClientFournisseurBase, 12);

            /// <summary>Le pays de reference doit correspondre aux 3 premieres lettres du radical compte comptable</summary>
            public static readonly int RadicauxComptes = GetNewId(ClientFournisseurBase, 13);

            /// <summary>Siret doit faire 14 caratères</summary>
            public static readonly int SiretA14Caracteres = GetNewId(ClientFournisseurBase, 14);

            /// <summary>Siret non valide</summary>
            public static readonly int SiretNonValide = GetNewId(ClientFournisseurBase, 15);

            /// <summary>Compte Compable doit être compris dans l'interval des tiers</summary>
            public static readonly int CompteComptableIntervalleTiers = GetNewId(ClientFournisseurBase, 16);

            /// <summary>Le code existe déjà en ParaDox</summary>
            public static readonly int Paradox = GetNewId(ClientFournisseurBase, 17);

            /// <summary>Le compte est déjà utilisé par un autre tiers</summary>
            public static readonly int CompteDejaUtilise = GetNewId(ClientFournisseurBase, 18);

            /// <summary>Modification du compte centralisateur interdite</summary>
            public static readonly int CompteCentralisateurInterdit = GetNewId(ClientFournisseurBase, 19);

            /// <summary>Le compte comptable doit être différent du compte centralisateur primeur</summary>
            public static readonly int CompteComptableDifferentCompteCentralisateurPrimeur = GetNewId(ClientFournisseurBase, 20);

            /// <summary>Numéro GLN Livraison est obligatoire</summary>
            public static readonly int GLNLivraisonObligatoire = GetNewId(ClientFournisseurBase, 21);

            /// <summary>Numéro GLN Commande est obligatoire</summary>
            public static readonly int GLNCommandeObligatoire = GetNewId(ClientFournisseurBase, 22);

            /// <summary>Numéro GLN Facture est obligatoire</summary>
            public static readonly int GLNFactureObligatoire = GetNewId(ClientFournisseurBase, 23);

            /// <summary>Numéro GLN utilisé par un autre client</summary>
            public static readonly int GLNUtilise = GetNewId(ClientFournisseurBase, 24);

            /// <summary>Un tiers doit être associé à une société</summary>
            public static readonly int SocieteObligatoire = GetNewId(ClientFournisseurBase, 25);

            /// <summary>Le tiers doit avoir au moins un mandat ou RUM</summary>
            public static readonly int MandatObligatoire = GetNewId(ClientFournisseurBase, 26);

            /// <summary>Mandat de prélèvement utilisé dans un ou plusieurs règlements</summary>
            public static readonly int SuppressionMandatImpossible = GetNewId(ClientFournisseurBase, 27);

            /// <summary>Les critères suivants doivent être identique: Coordonnées bancaires, mode de prélèvement, type de paiement, date signature</summary>
            public static readonly int ModificationMandatImpossible = GetNewId(ClientFournisseurBase, 28);

            /// <summary>Le changement de situation TVA est incompatible avec le ou les rôles du Tiers</summary>
            public static readonly int ChangementIncompatibleAvecRoles = GetNewId(ClientFournisseurBase, 29);

            /// <summary>RUM avec reglements formattés : Impossible de modifier le code du tiers, le mode de prélélevement, le type de paiement, la date de signature ni le numero PEDIDEMO</summary>
            public static readonly int ModificationRUMImpossible = GetNewId(ClientFournisseurBase, 30);

            /// <summary>Suppression Impossible !\nCe compte comprend des mouvements comptables  ou est utilisé par une Banque</summary>
            public static readonly int SuppressionCompteImpossible = GetNewId(ClientFournisseurBase, 31);

            /// <summary>Modification du compte impossible !\nCe compte comprend des mouvements comptables ou est utilisé par une Banque</summary>
            public static readonly int ModificationCompteUtilise = GetNewId(ClientFournisseurBase, 32);

            /// <summary>Compte par defaut obligatoire</summary>
            public static readonly int CompteParDefautObligatoire = GetNewId(ClientFournisseurBase, 33);

            /// <summary>Changement de pays interdit car ParaDox est actif</summary>
            public static readonly int ChangementDenominationInterdit = GetNewId(ClientFournisseurBase, 34);

            /// <summary>Le Compte comptable du triplet fournisseur glissant est mouvementé</summary>
            public static readonly int CompteMouvemente = GetNewId(ClientFournisseurBase, 35);

            /// <summary>Le compte est déjà mouvementé et ne peut-être modifié</summary>
            public static readonly int CompteDejaMouvemente = GetNewId(ClientFournisseurBase, 36);

            /// <summary> La fiche tiers ne peut pas être supprimée car il y a des travaux ouverts</summary>
            public static readonly int EstTravauxClientFournisseurOuvert = GetNewId(ClientFournisseurBase, 37);

            /// <summary>Veuillez ajouter le taux TVA concernant les autoliquidations au niveau du code comptable du tiers avant la sauvegarde</summary>
            public static readonly int AutoLiquidationImpossible = GetNewId(ClientFournisseurBase, 38);

            /// <summary>Date signature RUM obligatoire</summary>
            public static readonly int DateSignatureObligatoire = GetNewId(ClientFournisseurBase, 39);

            /// <summary>Numéro RUM obligatoire</summary>
            public static readonly int NumeroRumObligatoire = GetNewId(ClientFournisseurBase, 40);

            /// <summary>Le code modifié existe déjà en comptabilité</summary>
            public static readonly int CodeExistantEnCompta = GetNewId(ClientFournisseurBase, 41);

            /// <summary>Délais de réglement incorrect</summary>
            public static readonly int DelaiReglementNonValide = GetNewId(ClientFournisseurBase, 42);

            /// <summary>Pays inexistant</summary>
            public static readonly int PaysInexistant = GetNewId(ClientFournisseurBase, 43);

            /// <summary>La fiche Tiers ne peut pas être supprimée car il est utilisé dans des travaux ouverts dans relations (Courriers, appels, visites, emails, messages,...)</summary>
            public static readonly int EstTravauxRelationsClientFournisseurOuvert = GetNewId(ClientFournisseurBase, 44);

            /// <summary>La fiche Tiers ne peut pas être supprimée car il est utilisé dans un courrier mailing</summary>
            public static readonly int EstCourrierMailingOuvert = GetNewId(ClientFournisseurBase, 45);

            /// <summary>La forme juridique du Tiers n'est pas autorisée avec le type choisi</summary>
            public static readonly int FormeNonAutorise = GetNewId(ClientFournisseurBase, 46);
            
            /// <summary>Famille Tiers inexistante pour la création d'un compte comptable</summary>
            public static readonly int FamilleInexistantePourCreationCompte = GetNewId(ClientFournisseurBase, 47);
        }
        #endregion

        #region ParamGenCompta
        /// <summary>
        /// Offsets 1 to 5 on ParamGenComptaBase, so the next entry is 6.
        /// CompteHorsTiersCentralisateur shares its name and summary with
        /// ListeParamComptable.CompteHorsTiersCentralisateur but uses this group's base, so the two
        /// are passed to GetNewId with different arguments.
        /// </summary>
        public static class ParamGenCompta
        {
            /// <summary>Radical compte comptable doit être compris dans l'interval des tiers!</summary>
            public static readonly int RadicalHorsIntervalle = GetNewId(ParamGenComptaBase, 1);

            /// <summary>Compte Compable doit être compris dans l'interval des tiers!</summary>
            public static readonly int CompteHorsIntervalle = GetNewId(ParamGenComptaBase, 2);

            /// <summary>Le radical doit faire 8 caractères!</summary>
            public static readonly int RadicalLongueur = GetNewId(ParamGenComptaBase, 3);

            /// <summary>Le compte doit faire comme le compte centralisateur!</summary>
            public static readonly int CompteHorsTiersCentralisateur = GetNewId(ParamGenComptaBase, 4);

            /// <summary>L'autoliquidation de TVA n'est pas valide du fait du blocage du paramètre dans la comptabilité.</summary>
            public static readonly int AutoliquidationTVABloque = GetNewId(ParamGenComptaBase, 5);
        }

        #endregion

        #region ListeParamComptable

        /// <summary>
        /// Offsets 1 to 11 on ListeParamComptableBase. CompteHorsTiersCentralisateur carries the
        /// same summary text as the field of the same name in ParamGenCompta, but it is built on a
        /// different base constant. A handler written for one of them does not also catch the
        /// other. Both must be tested if the same reaction is wanted for each.
        /// </summary>
        public static class ListeParamComptable
        {
            /// <summary>Le code journal doit exister en compta!</summary>
            public static readonly int JournalInexistant = GetNewId(ListeParamComptableBase, 1);

            /// <summary>Le code exercice doit exister en compta!</summary>
            public static readonly int ExerciceInexistant = GetNewId(ListeParamComptableBase, 2);

            /// <summary>Le code compte doit exister en compta!</summary>
            public static readonly int CompteInexistant = GetNewId(ListeParamComptableBase, 3);

            /// <summary>Le code TVA doit exister en compta!</summary>
            public static readonly int TvaInexistant = GetNewId(ListeParamComptableBase, 4);

            /// <summary>Le code activité doit exister en compta!</summary>
            public static readonly int ActiviteInexistant = GetNewId(ListeParamComptableBase, 5);

            /// <summary>Licence Isa Compta non activée</summary>
            public static readonly int LicenceIsaComptaNonActivee = GetNewId(ListeParamComptableBase, 6);

            /// <summary>Le radical de Tiers auxilaire doit être compris dans l'interval des tiers en compta!</summary>
            public static readonly int RadicalIntervalleTiers = GetNewId(ListeParamComptableBase, 7);

            /// <summary>Journal ODs doit être de type OD en compta!</summary>
            public static readonly int JournalNonTypeOD = GetNewId(ListeParamComptableBase, 8);

            /// <summary>Journal Achats doit être de type Achat en compta!</summary>
            public static readonly int JournalNonTypeAchat = GetNewId(ListeParamComptableBase, 9);

            /// <summary>Journal Ventes doit être de type Ventes en compta!</summary>
            public static readonly int JournalNonTypeVente = GetNewId(ListeParamComptableBase, 10);

            /// <summary>Le compte doit faire comme le compte centralisateur!</summary>
            public static readonly int CompteHorsTiersCentralisateur = GetNewId(ListeParamComptableBase, 11);

        }

        #endregion

        #region RepresentantFiscal
        /// <summary>
        /// There is a single identifier on RepresentantFiscalBase at offset 1. Further entries for
        /// this group continue at offset 2 on the same base.
        /// </summary>
        public static class RepresentantFiscal
        {
            /// <summary>Le représentant fiscal possède des documents.</summary>
            public static readonly int PossedeDocument = GetNewId(RepresentantFiscalBase, 1);

        }
        #endregion

        #region EntrepriseFacturante

        /// <summary>
        /// Seven identifiers on EntrepriseFacturanteBase, offsets 1 to 7. A new rule for billing
        /// companies takes offset 8. Keeping the offsets unique within this class keeps each name's
        /// GetNewId arguments distinct.
        /// </summary>
        public static class EntrepriseFacturante
        {
            /// <summary>Référence entreprise obligatoire</summary>
            public static readonly int EntrepriseReferenceObligatoire = GetNewId(EntrepriseFacturanteBase, 1);

            /// <summary>Date début du 1er exercice doit être inférieure à la date de fin</summary>
            public static readonly int Exercice1OrdreDatesIncorrect = GetNewId(EntrepriseFacturanteBase, 2);

            /// <summary>Date début du 2ème exercice doit être inférieure à la date de fin</summary>
            public static readonly int Exercice2OrdreDatesIncorrect = GetNewId(EntrepriseFacturanteBase, 3);

            /// <summary>Les exercices doivent être contigus</summary>
            public static readonly int ExercicesNonContigus = GetNewId(EntrepriseFacturanteBase, 4);

            /// <summary>Longueur ICS pour la France doit être de 9 caractères</summary>
            public static readonly int LongueurIcsFranceNonValide = GetNewId(EntrepriseFacturanteBase, 5);

            /// <summary>Le code pays de l'ICS n'existe pas</summary>
            public static readonly int PaysIcsNonValide = GetNewId(EntrepriseFacturanteBase, 6);

            /// <summary>Compte comptable doit être unique !</summary>
            public static readonly int CompteComptableUnique = GetNewId(EntrepriseFacturanteBase, 7);

        }
        #endregion

        #region Banques
        /// <summary>
        /// Eight identifiers on BanquesBase, offsets 1 to 8, each covering a bank-detail check. A
        /// new check takes offset 9. The region is titled Banques, and so is the class.
        /// </summary>
        public static class Banques
        {
            /// <summary>Le code guichet est obligatoire</summary>
            public static readonly int GuichetObligatoire = GetNewId(BanquesBase, 1);

            /// <summary>Le code établissement est obligatoire</summary>
            public static readonly int EtablissementObligatoire = GetNewId(BanquesBase, 2);

            /// <summary>Le code numéro compte est obligatoire</summary>
            public static readonly int NumCompteObligatoire = GetNewId(BanquesBase, 3);

            /// <summary>Le code clé RIB est obligatoire</summary>
            public static readonly int CleRibObligatoire = GetNewId(BanquesBase, 4);

            /// <summary>Le code BIC est obligatoire</summary>
            public static readonly int CodeBicObligatoire = GetNewId(BanquesBase, 5);

            /// <summary>Le code IBAN est obligatoire</summary>
            public static readonly int IbanObligatoire = GetNewId(BanquesBase, 6);

            /// <summary>Le code Pays IBAN incorrect</summary>
            public static readonly int PaysIbanIncorrect = GetNewId(BanquesBase, 7);

            /// <summary>Iban non valide</summary>
            public static readonly int IbanNonValide = GetNewId(BanquesBase, 8);
        }
        #endregion

        #region Representants
        /// <summary>
        /// The class is named Representant while its region reads Representants and its base
        /// constant is RepresentantsBase. References to the identifiers go through the class name
        /// Representant. Offsets 1 to 7 are contiguous, so the next entry takes 8.
        /// ChangementIncompatibleAvecRoles and Paradox also exist in SaisieClientFournisseur, on a
        /// different base.
        /// </summary>
        public static class Representant
        {
            /// <summary>Le représentant est utilisé dans au moins une famille de tiers</summary>
            public static readonly int RepresentantUtiliseParFamilleTiers = GetNewId(RepresentantsBase, 1);

            /// <summary>Représentant affecté à au moins un client</summary>
            public static readonly int RepresentantAffecteAClient = GetNewId(RepresentantsBase, 2);

            /// <summary>Pourcentage de commission par quantité incompatible avec toutes les déductions</summary>
            public static readonly int BaseCommiSurQuantiteIncompatibleToutesDeductions = GetNewId(RepresentantsBase, 3);

            /// <summary>Pourcentage de commission par quantité incompatible avec les ristournes et frais de port</summary>
            public static readonly int BaseCommiSurQuantiteIncompatibleDeductionsRistourneEtPort = GetNewId(RepresentantsBase, 4);

            /// <summary>Base calcul obligatoire</summary>
            public static readonly int BaseCalculObligatoire = GetNewId(RepresentantsBase, 5);

            /// <summary>Code représentant déjà utilisé en ParaDox</summary>
            public static readonly int Paradox = GetNewId(RepresentantsBase, 6);

            /// <summary>Le changement de situation TVA du représentant est incompatible avec le ou les rôles du Représentant</summary>
            public static readonly int ChangementIncompatibleAvecRoles = GetNewId(RepresentantsBase, 7);
        }
        #endregion

        #region GestionRolesTiers

        /// <summary>
        /// Four identifiers on GestionRolesTiersBase, offsets 1 to 4. A new entry continues at 5
        /// rather than filling a lower offset, which would give it the same GetNewId arguments as
        /// an existing field.
        /// </summary>
        public static class GestionRolesTiers
        {
            /// <summary>Avant toute transformation, il faut fermer la/les fenêtre(s) des tiers affichés !</summary>
            public static readonly int FermerFenetreTiers = GetNewId(GestionRolesTiersBase, 1);

            /// <summary>Un client ne peut pas devenir un fournisseur.</summary>
            public static readonly int UnTiersClientNePeutPasEtreFournisseur = GetNewId(GestionRolesTiersBase, 2);

            /// <summary>Un fournisseur ne peut pas devenir un client.</summary>
            public static readonly int UnTiersFournisseurNePeutPasEtreClient = GetNewId(GestionRolesTiersBase, 3);

            /// <summary>Des modifications de lot en cours de saisie dépasseraient le nombre maximum autorisé pour un opérateur.</summary>
            public static readonly int TransformationDepotIncompatible = GetNewId(GestionRolesTiersBase, 4);
        }
        #endregion

        #region Coupage
        /// <summary>
        /// Two identifiers on CoupageBase, offsets 1 and 2. The next entry in this group takes
        /// offset 3.
        /// </summary>
        public static class Coupage
        {
            /// <summary>Les entreprises fiscales sur le ticket sont différentes.</summary>
            public static readonly int EntrFiscDifferent = GetNewId(CoupageBase, 1);

            /// <summary>Le montage de conditionnement doit être défini</summary>
            public static readonly int ConditionnementNonLogeObligatoire = GetNewId(CoupageBase, 2);
        }
        #endregion

        #region CampagneCommunication
        /// <summary>
        /// The base constant is spelled CampgneCommunicationBase, and references must use that
        /// exact spelling. The offsets run from 1 to 7, so a new entry takes 8. ErreurWebService
        /// exists here and also in Connecteur. Each is built on its own base, so a check against
        /// CampagneCommunication.ErreurWebService does not match the Connecteur one with the same
        /// name.
        /// </summary>
        public static class CampagneCommunication
        {
            /// <summary>Nombre de Mails Restants inssuffisant</summary>
            public static readonly int NbreMailsRestantsInsuffisant = GetNewId(CampgneCommunicationBase, 1);

            /// <summary>Vous avez bientôt épuisé votre forfait de mail ! </summary>
            public static readonly int LimiteNbreMailProche = GetNewId(CampgneCommunicationBase, 2);

            /// <summary>Aucun tiers internet n'a été sélectionné</summary>
            public static readonly int AucunTiersSelectionne = GetNewId(CampgneCommunicationBase, 3);

            /// <summary>Suppression impossible ! Cette campagne de communication a déjà été envoyée.</summary>
            public static readonly int SuppressionImpossible = GetNewId(CampgneCommunicationBase, 4);

            /// <summary>Envoi déjà effectué pour cette campagne de communication.</summary>
            public static readonly int EnvoiDejaEffectue = GetNewId(CampgneCommunicationBase, 5);

            /// <summary>Erreur de traitement des données du Webservice</summary>
            public static readonly int ErreurWebService = GetNewId(CampgneCommunicationBase, 6);

            /// <summary>Existe des travaux ouverts sur cette campagne de communication</summary>
            public static readonly int EstCampagneCommunicationOuvert = GetNewId(CampgneCommunicationBase, 7);
        }
        #endregion

        #region Duplication Paramétrage

        /// <summary>
        /// Offsets 1 to 14 on DuplicationParametrageBase, each with a multi-line summary. A new
        /// entry takes offset 15. The values are assigned in textual order during type
        /// initialization of this nested class, but none of these initializers reads another field,
        /// so the order of declaration does not affect any value.
        /// </summary>
        public static class DuplicationParametrage
        {
            /// <summary>
            /// Aucun dossier cible n'a été sélectionné.
            /// </summary>
            public static readonly int DossierCibleNonSelectionne = GetNewId(DuplicationParametrageBase, 1);

            /// <summary>
            /// Le dossier cible n'est pas un dossier monosociété.
            /// </summary>
            public static readonly int DossierCibleMultiSociete = GetNewId(DuplicationParametrageBase, 2);

            /// <summary>
            /// La version du dossier source n'est pas identique au dossier cible.
            /// </summary>
            public static readonly int VersionDossierCibleDifferentDossierCible = GetNewId(DuplicationParametrageBase, 3);

            /// <summary>
            /// L'activité du dossier cible n'est pas une activité de gestion commerciale.
            /// </summary>
            public static readonly int ActiviteDossierCibleIncorrecte = GetNewId(DuplicationParametrageBase, 4);

            /// <summary>
            /// Le dossier cible n'a pas de Licence récupérée.
            /// </summary>
            public static readonly int LicenceNonRecuperee = GetNewId(DuplicationParametrageBase, 5);

            /// <summary>
            /// Le dossier cible ne peut pas être identique au dossier source.
            /// </summary>
            public static readonly int DossierCibleIdentiqueDossierSource = GetNewId(DuplicationParametrageBase, 6);

            /// <summary>
            /// La description du tiers n'a pas été dupliquée.
            /// </summary>
            public static readonly int TiersNonReplique = GetNewId(DuplicationParametrageBase, 7);

            /// <summary>
            /// Erreur lors de la sauvegarde du tiers.
            /// </summary>
            public static readonly int TiersErreurSauvegarde = GetNewId(DuplicationParametrageBase, 8);

            /// <summary>
            /// Erreur lors de la sauvegarde de la famille tiers.
            /// </summary>
            public static readonly int FamilleErreurSauvegarde = GetNewId(DuplicationParametrageBase, 9);

            /// <summary>
            /// Aucune case n'a été cochée.
            /// </summary>
            public static readonly int AucuneCaseCochee = GetNewId(DuplicationParametrageBase, 10);

            /// <summary>
            /// Il y a trop de duplication de la description du tiers.
            /// </summary>
            public static readonly int DuplicationZoneLibreMax = GetNewId(DuplicationParametrageBase, 11);

            /// <summary>
            /// Il y a eu une duplication d'un tiers dont le code est déjà utilisé dans la famille tiers spécifié.
            /// </summary>
            public static readonly int CodeTierDejaUtiliseDansFamilleTiers = GetNewId(DuplicationParametrageBase, 12);

            /// <summary>
            /// L'article n'est pas vide.
            /// </summary>
            public static readonly int ArticleDossierCibleNonVide = GetNewId(DuplicationParametrageBase, 13);

            /// <summary>
            /// Le client n'est pas vide.
            /// </summary>
            public static readonly int ClientDossierCibleNonVide = GetNewId(DuplicationParametrageBase, 14);
        }

        #endregion

        #region Parametrage Article

        /// <summary>
        /// Classe regroupant les messages d'erreurs relatifs au paramétrage de l'article
        /// </summary>
        public static class ParametrageArticle
        {
            /// <summary>
            /// Un article sélectionné dans la grille des articles a disparu lors du passage à l'article des travaux.
            /// </summary>
            public static readonly int FiltreTravauxArticleInexistant = GetNewId(ParametrageArticleBase, 1);
        }
        #endregion

        #region Connecteur
        /// <summary>
        /// Classe regroupant les messages d'erreurs relatifs au connecteur.
        /// </summary>
        public static class Connecteur
        {
            /// <summary>
            /// Le nombre de documents à intégrer est supérieur au nombre de documents restants autorisé.
            /// </summary>
            public static readonly int DocumentsRestantsInsuffisant = GetNewId(ConnecteurBase, 1);

            /// <summary>
            /// Erreur lors de la communication avec le WebService.
            /// </summary>
            public static readonly int ErreurWebService = GetNewId(ConnecteurBase, 2);

            /// <summary>
            /// Montant total du document différent de la somme des montants des lignes.
            /// </summary>
            public static readonly int MontantDocumentIncoherent = GetNewId(ConnecteurBase, 3);

            /// <summary>
            /// Frais de port manquant.
            /// </summary>
            public static readonly int ModeFraisPortManquant = GetNewId(ConnecteurBase, 4);

            /// <summary>
            /// Aucun compte client n'est associé au code fourni.
            /// </summary>
            public static readonly int ClientInexistant = GetNewId(ConnecteurBase, 5);

            /// <summary>
            /// Aucune unité n'est associée au code fourni.
            /// </summary>
            public static readonly int CodeUniteInexistant = GetNewId(ConnecteurBase, 6);

            /// <summary>
            /// Aucun code TVA n'est associé au code fourni ou le code comptable associé au compte  ne possède pas de code TVA
            /// </summary>
            public static readonly int CorrespondanceTVAManquante = GetNewId(ConnecteurBase, 7);

            /// <summary>
            /// Aucun conditionnement n'est associé au code fourni ou aucun conditionnement par défaut n'existe en l'absence de code.
            /// </summary>
            public static readonly int ConditionnementInexistant = GetNewId(ConnecteurBase, 8);

            /// <summary>
            /// Aucun emballage n'est associé au code fourni ou aucun emballage par défaut n'existe en l'absence de code.
            /// </summary>
            public static readonly int EmballageInexistant = GetNewId(ConnecteurBase, 9);

            /// <summary>
            /// Le fichier n'est pas importable.
            /// </summary>
            public static readonly int FichierNonImportable = GetNewId(ConnecteurBase, 10);

            /// <summary>
            /// Les articles ne peuvent être créés.
            /// </summary>
            public static readonly int ArticleSansCorrespondance = GetNewId(ConnecteurBase, 11);

            /// <summary>
            /// Le document est déjà intégré.
            /// </summary>
            public static readonly int DocumentDejaIntegre = GetNewId(ConnecteurBase, 12);

            /// <summary>
            /// Document doublon de status devis.
            /// </summary>
            public static readonly int DocumentDoublon = GetNewId(ConnecteurBase, 13);

            /// <summary>
            /// Code du Mode de Règlement Absent du Fichier
            /// </summary>
            public static readonly int ModeReglementAbsent = GetNewId(ConnecteurBase, 14);

            /// <summary>
            /// Le client saisi dans le fichier existe dans le dossier cible mais le code a été modifé pour garantir son unicité
            /// </summary>
            public static readonly int ClientRecodifie = GetNewId(ConnecteurBase, 15);

            /// <summary>
            /// Le montant TTC du document est different de celui calculé PHT, TVA et Frais de port
            /// </summary>
            public static readonly int MontantTTCDifferent = GetNewId(ConnecteurBase, 16);

            /// <summary>
            /// Aucun transporteur n'est associé au code fourni.
            /// </summary>
            public static readonly int TransporteurAbsentOuInvalide = GetNewId(ConnecteurBase, 17);

            /// <summary>
            /// Avertissement lors de l'envoi de propriété (article, quantité).
            /// </summary>
            public static readonly int AvertissementEnvoiPropriete = GetNewId(ConnecteurBase, 18);

            /// <summary>
            /// Numéro SIRET invalide.
            /// </summary>
            public static readonly int NumeroSiretInvalide = GetNewId(ConnecteurBase, 19);

            /// <summary>
            /// Aucun profil commercial n'est associé au code fourni
            /// </summary>
            public static readonly int ProfilCommercialInexistant = GetNewId(ConnecteurBase, 20);

            /// <summary>
            /// Aucun dépot n'est associé au code fourni
            /// </summary>
            public static readonly int DepotInexistant = GetNewId(ConnecteurBase, 21);

            /// <summary>
            /// Aucun transporteur n'est associé au code fourni
            /// </summary>
            public static readonly int TransporteurInexistant = GetNewId(ConnecteurBase, 22);

            /// <summary>
            /// Une valeur obligatoire lors de la création d'opération de stock mono ou multi articles est absente ou erronée
            /// </summary>
            public static readonly int DepotAbsentOuInvalide = GetNewId(ConnecteurBase, 23);

            /// <summary>
            /// Numero de lot non existant.
            /// </summary>
            public static readonly int LotInexistant = GetNewId(ConnecteurBase, 24);

            /// <summary>
            /// Lot obligatoire car modification de quantité non autorisée.
            /// </summary>
            public static readonly int LotObligatoire = GetNewId(ConnecteurBase, 25);

            /// <summary>
            /// L'article présent est en double dans le fichier d'import
            /// </summary>
            public static readonly int ArticleEnDouble = GetNewId(ConnecteurBase, 26);

            /// <summary>
            /// Le client présent est en double dans le fichier d'import
            /// </summary>
            public static readonly int ClientEnDouble = GetNewId(ConnecteurBase, 27);

            /// <summary>
            /// Le tiers présent en double existe déja dans le dossier cible
            /// </summary>
            public static readonly int TiersGCEnDouble = GetNewId(ConnecteurBase, 28);
        }
        #endregion

        #region LienBalance

        /// <summary>
        /// Three identifiers on LienBalanceBase, offsets 1 to 3. AlerteProvenanceBalance has a long
        /// multi-line summary, but its value, like the others', depends only on the base constant
        /// and its literal offset.
        /// </summary>
        public static class LienBalance
        {
            /// <summary>Impossible de se connecter à la base Noair Provenance</summary>
            public static readonly int ErreurProvenanceDLL = GetNewId(LienBalanceBase, 1);

            /// <summary>Impossible de récuperer les valeurs de la base Noair Provenance</summary>
            public static readonly int ErreurProvenanceBalance = GetNewId(LienBalanceBase, 2);

            /// <summary>
            /// Message d'alerte : il y a un échec d'intégration dans la balance des ventes(GA) 
            /// car le code établissement NOAIR n'existe pas dans le champ "code externe" de 
            /// l'établissement dans le paramétrage des établissements de companion.
            /// Veuillez vous enquérir de ce problème auprès de votre agence en joignant la copie d'écran jointe.
            /// </summary>
            public static readonly int AlerteProvenanceBalance = GetNewId(LienBalanceBase, 3);
        }

        #endregion

        #region MajCommunesAdressesTiers

        /// <summary>
        /// There is a single identifier on MajCommunesAdressesTiersBase at offset 1. A new entry
        /// for this group takes offset 2.
        /// </summary>
        public static class MajCommunesAdressesTiers
        {
            /// <summary>
            /// Le fichier csv est déjà ouvert.
            /// </summary>
            public static readonly int FichierCSVDejaOuvert = GetNewId(MajCommunesAdressesTiersBase, 1);
        }

        #endregion
    }
}
