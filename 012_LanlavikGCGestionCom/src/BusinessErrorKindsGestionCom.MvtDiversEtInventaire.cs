using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Classe regroupant les identifiants des messages d' erreurs metiers en provenance de l'applications gestion commerciale
    /// </summary>
    public partial class BusinessErrorKindsGestionCom : BusinessErrorKinds
    {
        /// <summary>
        /// Erreurs liées au travail à façon
        /// </summary>
        public static class TravailAFacon
        {
            /// <summary>
            /// Article obligatoire
            /// </summary>
            public static readonly int ProduitObligatoire = GetNewId(TravailAFaconBase, 1);
            /// <summary>
            /// Volume supérieur au volume disponible
            /// </summary>
            public static readonly int VolSupVolDispo = GetNewId(TravailAFaconBase, 2);
            /// <summary>
            /// Seuil d'alerte atteint
            /// </summary>
            public static readonly int SeuilAlerteAtteint = GetNewId(TravailAFaconBase, 3);
            /// <summary>
            /// Volume obligatoire
            /// </summary>
            public static readonly int VolumeObligatoire = GetNewId(TravailAFaconBase, 4);
            /// <summary>
            /// Offsets in this group run from 1 to 24 without gaps. Add a new entry at 25 rather
            /// than reusing or shifting a number, because changing an offset changes the id value
            /// that GetNewId returns for that entry.
            /// </summary>
            public static readonly int VolumePositif = GetNewId(TravailAFaconBase, 5);
            public static readonly int ArticleNonVinAlc = GetNewId(TravailAFaconBase, 6);
            public static readonly int ArticleNonVrac = GetNewId(TravailAFaconBase, 7);
            public static readonly int ArticleNonCondi = GetNewId(TravailAFaconBase, 8);
            public static readonly int ArticleRetourDoitEtreAlcool = GetNewId(TravailAFaconBase, 9);
            public static readonly int CapsuleQuantiteObligatoire = GetNewId(TravailAFaconBase, 10);
            public static readonly int CapsuleQuantitePositive = GetNewId(TravailAFaconBase, 11);
            /// <summary>
            /// Raised when the item falls outside all the allowed kinds for this operation: wine or
            /// alcohol, capsule, or derived product. This is wider than the checks at offsets 6 to
            /// 9, which each test a single kind.
            /// </summary>
            public static readonly int ArticleDoitEtreVinAlcoolOuCapsuleOuProduitDerive = GetNewId(TravailAFaconBase, 12);
            public static readonly int CapsuleInterditeDroitAcquitte = GetNewId(TravailAFaconBase, 13);
            public static readonly int PrestationPourUnTiersInterdite = GetNewId(TravailAFaconBase, 14);
            public static readonly int PrestationPourUnTiersEnvoiCRDInterdite = GetNewId(TravailAFaconBase, 15);
            public static readonly int PrestationTiersAvecCRDEtTitreMvtInterdite = GetNewId(TravailAFaconBase, 16);
            public static readonly int CRDTiersNonVinificateurInterdite = GetNewId(TravailAFaconBase, 17);
            public static readonly int CRDTiersSansPrestationTiers = GetNewId(TravailAFaconBase, 18);
            public static readonly int CRDTiersEtCapsule = GetNewId(TravailAFaconBase, 19);
            public static readonly int EnSuspensionSousCRDSansCapsule = GetNewId(TravailAFaconBase, 20);
            public static readonly int EnSuspensionNonCRDAvecCapsule = GetNewId(TravailAFaconBase, 21);
            /// <summary>
            /// Offsets 19 to 22 cover combinations of capsule and third-party CRD settings that
            /// cannot be used together, as opposed to one setting missing on its own.
            /// </summary>
            public static readonly int ProduitCapsuleEtCRDTiers = GetNewId(TravailAFaconBase, 22);
            /// <summary>
            /// Prestation tiers retour de CRD interdite en expé et document sans CRD utilisables
            /// </summary>
            public static readonly int PrestationTiersRetourCRDInterdite = GetNewId(TravailAFaconBase, 23);
            /// <summary>
            /// Prestation tiers retour de CRD interdit si pas de client sur le document
            /// </summary>
            public static readonly int PrestationTiersRetourSansClient = GetNewId(TravailAFaconBase, 24);
        }
        /// <summary>
        /// Erreurs liées au paramétrage des codes millésimes et caractéristiques
        /// </summary>
        public static class MillesimeCarac
        {
            /// <summary>
            /// Offsets in this group run from 1 to 4. The identifiers are static readonly fields,
            /// so each value is set once when the class is initialised and cannot be reassigned
            /// later.
            /// </summary>
            public static readonly int CodeCaracteristiqueObligatoire = GetNewId(MillesimeCaracBase, 1);
            public static readonly int CodeMillesimeExistant = GetNewId(MillesimeCaracBase, 2);
            public static readonly int CodeCaracteristiqueExistant = GetNewId(MillesimeCaracBase, 3);
            /// <summary>
            /// Raised when the length of a vintage code does not match the code composition it
            /// belongs to.
            /// </summary>
            public static readonly int LongueurCodeMillesimeDifferenteCompoCode = GetNewId(MillesimeCaracBase, 4);
        }
        /// <summary>
        /// Erreurs liées aux déclassements/repli entrepôts et au passages d'affectation
        /// </summary>
        public static class DeclassementRepli
        {
            /// <summary>
            /// Offsets in this group run from 1 to 15. Offsets 3 to 8 and 10 to 11 each name one
            /// attribute that must stay the same between the source item and the target item.
            /// </summary>
            public static readonly int NbrBouteillesSupZero = GetNewId(DeclassementRepliBase, 1);
            public static readonly int ArticleSousCRD = GetNewId(DeclassementRepliBase, 2);
            public static readonly int ConditionnementDifferent = GetNewId(DeclassementRepliBase, 3);
            public static readonly int ArticleSansIG = GetNewId(DeclassementRepliBase, 4);
            public static readonly int CouleurDifferente = GetNewId(DeclassementRepliBase, 5);
            public static readonly int CategorieDifferente = GetNewId(DeclassementRepliBase, 6);
            public static readonly int MillesimeDifferent = GetNewId(DeclassementRepliBase, 7);
            public static readonly int NonVinAlc = GetNewId(DeclassementRepliBase, 8);
            /// <summary>
            /// Le repli entrepôt n'est pas possible entre les 2 entrepôts du registre
            /// </summary>
            public static readonly int RepliImpossible = GetNewId(DeclassementRepliBase, 9);
            /// <summary>
            /// Qualite Vin Alcool Différente
            /// </summary>
            public static readonly int QualiteVinAlcDifferente = GetNewId(DeclassementRepliBase, 10);
            /// <summary>
            /// Catégorie Produit Importation Différente
            /// </summary>
            public static readonly int CategoriePdtImpDifferente = GetNewId(DeclassementRepliBase, 11);
            /// <summary>
            /// Que ce soit en département ou action ça doit être les deux en GEE unique ou plusieurs ou aucun
            /// </summary>
            public static readonly int GestionEmpImpossible = GetNewId(DeclassementRepliBase, 12);
            /// <summary>
            /// Message : Le vin et l'alcool pour la rectification de détention ne doivent pas être acquittés
            /// </summary>
            public static readonly int DetentionNeDoitPasEtreAcquitte = GetNewId(DeclassementRepliBase, 13);
            /// <summary>
            /// Non millésimé vers millésimé impossible
            /// </summary>
            public static readonly int NonMillesimeVersMillesimeImp = GetNewId(DeclassementRepliBase, 14);
            /// <summary>
            /// Alcool interdit dans le repli entrepôt
            /// </summary>
            public static readonly int AlcoolInterdit = GetNewId(DeclassementRepliBase, 15);
        }
        /// <summary>
        /// Erreurs liées au mouvements divers
        /// </summary>
        public static class MvtDivers
        {
            /// <summary>
            /// This group has the most entries, with offsets 1 to 37. Any new entry must take
            /// offset 38 so that it does not collide with an existing one.
            /// </summary>
            public static readonly int JustificationObligatoire = GetNewId(MvtDiversBase, 1);
            /// <summary>
            /// Offsets 2 and 3, and 8 and 9 further down, come in pairs: the same warning is kept
            /// once for quantity and once for volume, so each check needs both identifiers.
            /// </summary>
            public static readonly int AvertissementQteSupStock = GetNewId(MvtDiversBase, 2);
            public static readonly int AvertissementVolSupStock = GetNewId(MvtDiversBase, 3);
            public static readonly int MvtDiversDetailRequis = GetNewId(MvtDiversBase, 4);
            public static readonly int QteSortieObligatoireSuiteJustification = GetNewId(MvtDiversBase, 5);
            /// <summary>
            /// Saisie de la quantité d'entrée ou de sortie obligatoire
            /// </summary>
            public static readonly int QteEntreeOuSortieObligatoire = GetNewId(MvtDiversBase, 6);
            /// <summary>
            /// The names beginning with Avertissement are warnings, not blocking errors, even
            /// though they share the same numbering base as the errors.
            /// </summary>
            public static readonly int AvertissementArtAss = GetNewId(MvtDiversBase, 7);
            public static readonly int AvertissementVolSupSeuilAlerte = GetNewId(MvtDiversBase, 8);
            public static readonly int AvertissementQteSupSeuilAlerte = GetNewId(MvtDiversBase, 9);
            /// <summary>
            /// Impossible de mouvementer un produit en stock
            /// </summary>
            public static readonly int ProduitImpossibleAMvterEnStock = GetNewId(MvtDiversBase, 10);
            /// <summary>
            /// Offsets 11 and 12 form a pair for the same cause, one for editing and one for
            /// deleting. Offsets 20 and 19, and 21 and 37, follow the same pattern.
            /// </summary>
            public static readonly int NonModifiableCarConversion = GetNewId(MvtDiversBase, 11);
            public static readonly int NonSupprimableCarConversion = GetNewId(MvtDiversBase, 12);
            public static readonly int EmplacementObligatoire = GetNewId(MvtDiversBase, 13);
            public static readonly int JustificationAchatImpossibleEnRecoltant = GetNewId(MvtDiversBase, 14);
            public static readonly int FiscalisationIncompatible = GetNewId(MvtDiversBase, 15);
            public static readonly int MultiEntrepotFiscauxIncompatibles = GetNewId(MvtDiversBase, 16);
            public static readonly int AssociationDepotSocieteIncompatible = GetNewId(MvtDiversBase, 17);
            public static readonly int AssociationProduitDeriveDistillation = GetNewId(MvtDiversBase, 18);
            // Rappel, dans le stock toutes les cuves sont matérialisées mais une seule est prese en compte dans le stock DAA. 
            // La cuve courte - QUA et RCL - (à la connaissance de la version 11, quand il y a plus d'un mouvement affecté et centralisé sur les cuves courtes, 
            // la prise en compte d'un ou plusieurs mouvement est alors impossible, pas gérable. Tant que la cuve est courte elle ne peut pas devenir longue. 
            // En conséquence le libellé est soit sur la version longue de la cuve soit sur le parent. 
            public static readonly int NonSupprimableEnCuve = GetNewId(MvtDiversBase, 19);
            /// <summary>
            /// The comment above offset 19 about short and long tanks also explains this entry: a
            /// movement on a short tank cannot be changed, only a long tank or the parent can be.
            /// </summary>
            public static readonly int NonModifiableEnCuve = GetNewId(MvtDiversBase, 20);
            public static readonly int NonModifiableCarOperationCuve = GetNewId(MvtDiversBase, 21);
            public static readonly int PdtAdditionnelEtComptaMatiereInterdit = GetNewId(MvtDiversBase, 22);
            public static readonly int JustificationInterdite = GetNewId(MvtDiversBase, 23);
            public static readonly int SortieLiesInterdite = GetNewId(MvtDiversBase, 24);
            public static readonly int JustificationBailleurImpossible = GetNewId(MvtDiversBase, 25);
            public static readonly int TypeTraitementPdtOenoNeMouvementePasComptaMat = GetNewId(MvtDiversBase, 26);
            public static readonly int JustificationAutreEtCRDInterdite = GetNewId(MvtDiversBase, 27);
            public static readonly int QteCapsuleDecimale = GetNewId(MvtDiversBase, 28);
            public static readonly int CapsuleEtEtatFiscalIncoherent = GetNewId(MvtDiversBase, 29);
            public static readonly int LigneCRDCapsuleObligatoire = GetNewId(MvtDiversBase, 30);
            public static readonly int CapsuleRenseigneeNonPrevue = GetNewId(MvtDiversBase, 31);
            public static readonly int CapsuleSansPaiementDroit = GetNewId(MvtDiversBase, 32);
            public static readonly int ProduitCommercialisableComptaMatObligatoire = GetNewId(MvtDiversBase, 33);
            /// <summary>
            /// Avertissement lié à e saisie de la justification qui a un VSI différent de celui de la ligne mouvement en cours
            /// </summary>
            public static readonly int AvertissementJustificationVSI = GetNewId(MvtDiversBase, 34);
            /// <summary>
            /// Message : Lien possible que avec une justification de type changement de compte et qui a une détention différente
            /// </summary>
            public static readonly int DetentionDifferenteEtChangementCompte = GetNewId(MvtDiversBase, 35);
            /// <summary>
            /// Offset 36 is numbered after the two entries documented above it, so the order of
            /// declaration follows the offsets and not the subject.
            /// </summary>
            public static readonly int DAAObligatoireNatureRelogement = GetNewId(MvtDiversBase, 36);
            /// <summary>
            /// This is the deletion counterpart of offset 21. It was given the next free offset
            /// instead of being placed next to 21, because offsets already used must stay as they
            /// are.
            /// </summary>
            public static readonly int NonSupprimableCarOperationCuve = GetNewId(MvtDiversBase, 37);
        }
        /// <summary>
        /// Erreurs liées aux consultations globales de stocks
        /// </summary>
        public static class ConsultStockParam
        {
            /// <summary>
            /// The two fields in this group are the required parameters of a global stock query:
            /// the stock unit and the sort criterion.
            /// </summary>
            public static readonly int UniteStockObligatoire = GetNewId(ConsultStockParamBase, 1);
            public static readonly int CritereTriObligatoire = GetNewId(ConsultStockParamBase, 2);
        }
        /// <summary>
        /// Erreurs liées aux enregistrement des titres de mouvements
        /// </summary>
        public static class TitreMouvement
        {
            /// <summary>
            /// Offsets in this group run from 1 to 28. Offsets 9, 16, 17 and 18 each combine an
            /// action (edit or delete) with a document state, so a new state needs a separate entry
            /// for each action.
            /// </summary>
            public static readonly int AutoriteCompOblig = GetNewId(TitreMouvementBase, 1);
            public static readonly int CirculationUnique = GetNewId(TitreMouvementBase, 2);
            public static readonly int HeureIncorrecte = GetNewId(TitreMouvementBase, 3);
            /// <summary>
            /// Offsets 3 and 4 separate a time that is badly formed from a time that is valid but
            /// later than allowed.
            /// </summary>
            public static readonly int HeureSuperieure = GetNewId(TitreMouvementBase, 4);
            public static readonly int DateSuperieure = GetNewId(TitreMouvementBase, 5);
            public static readonly int DocumentManquant = GetNewId(TitreMouvementBase, 6);
            public static readonly int BureauDouaneOblig = GetNewId(TitreMouvementBase, 7);
            public static readonly int DateApInfDateEnlev = GetNewId(TitreMouvementBase, 8);
            public static readonly int SuppNonAutoriseTitreMvtGamma = GetNewId(TitreMouvementBase, 9);
            public static readonly int ChangeDestNrAcciseNonModifie = GetNewId(TitreMouvementBase, 10);
            public static readonly int NumImmatObligatoire = GetNewId(TitreMouvementBase, 11);
            public static readonly int TypeDestObligatoire = GetNewId(TitreMouvementBase, 12);
            public static readonly int OrganTransportObligatoire = GetNewId(TitreMouvementBase, 13);
            public static readonly int ModeTransportObligatoire = GetNewId(TitreMouvementBase, 14);
            public static readonly int FormatNrCRAInvalide = GetNewId(TitreMouvementBase, 15);
            public static readonly int ModificationNonAutoriseTitreMvtCloture = GetNewId(TitreMouvementBase, 16);
            public static readonly int SuppressionNonAutoriseTitreMvtCloture = GetNewId(TitreMouvementBase, 17);
            public static readonly int ModificationNonAutoriseTitreMvtGamma = GetNewId(TitreMouvementBase, 18);
            public static readonly int ExpediteurNrAcciseOblig = GetNewId(TitreMouvementBase, 19);
            public static readonly int LieuExpeNrAcciseOblig = GetNewId(TitreMouvementBase, 20);
            public static readonly int ModeTransportInfosComplObligatoire = GetNewId(TitreMouvementBase, 21);
            public static readonly int UniteTransportObligatoire = GetNewId(TitreMouvementBase, 22);
            public static readonly int ImmatriculationObligatoire = GetNewId(TitreMouvementBase, 23);
            public static readonly int DestAdressePaysObligatoire = GetNewId(TitreMouvementBase, 24);
            public static readonly int LieuLivrAdressePaysObligatoire = GetNewId(TitreMouvementBase, 25);
            public static readonly int CodeIIEEManquant = GetNewId(TitreMouvementBase, 26);
            /// <summary>
            /// Impossible de supprimer le fichier Gamma ou DTI
            /// </summary>
            public static readonly int SuppressionFichierGammaDTIImpossible = GetNewId(TitreMouvementBase, 27);
            /// <summary>
            /// Impossible de générer Gamma ou DTI
            /// </summary>
            public static readonly int GenerationFichierGammaDTIImpossible = GetNewId(TitreMouvementBase, 28);
        }
        /// <summary>
        /// Erreurs et avertissements concernant l'assistant de création d'un inventaire de démarrage
        /// </summary>
        public static class AssistantInventaireDemarrage
        {
            /// <summary>
            /// Vous devez saisir une date de tirage supérieure ou égale à la date de création de l'inventaire
            /// </summary>
            public static readonly int DateTirageIncorrecte = GetNewId(AssistantInventaireDemarrageBase, 1);
            /// <summary>
            /// Offsets in this group run from 1 to 3. Offset 1 requires a drawing date on or after
            /// the date the inventory was created.
            /// </summary>
            public static readonly int AccesImpossibleEtapeSaisieNonCommercialisable = GetNewId(AssistantInventaireDemarrageBase, 2);
            public static readonly int LotTirageIncorrect = GetNewId(AssistantInventaireDemarrageBase, 3);
        }
        /// <summary>
        /// Erreurs et avertissements concernant les inventaires
        /// </summary>
        public static class Inventaire
        {
            /// <summary>
            /// Impossible de supprimer cet inventaire
            /// </summary>
            public static readonly int SuppressionImpossible = GetNewId(InventaireBase, 1);
            /// <summary>
            /// Impossible de supprimer cette ligne
            /// </summary>
            public static readonly int SuppressionLigneImpossible = GetNewId(InventaireBase, 2);
            /// <summary>
            /// Aucun article n'a étéinventorié dans la période demandée
            /// </summary>
            public static readonly int AucuneLigneInventaire = GetNewId(InventaireBase, 3);
            /// <summary>
            /// La ligne n'a pu être enregistrée car des zones obligatoires ne sont pas renseignées
            /// </summary>
            public static readonly int LigneIncomplete = GetNewId(InventaireBase, 4);
            /// <summary>
            /// Le numéro de cuvée est obligatoire
            /// </summary>
            public static readonly int CuveeObligatoire = GetNewId(InventaireBase, 5);
            /// <summary>
            /// Aucun depot fiscal valide pour cette session
            /// </summary>
            public static readonly int AucunDepotFiscal = GetNewId(InventaireBase, 6);
            /// <summary>
            /// Impossible pour un dépot non fiscal
            /// </summary>
            public static readonly int DepotNonFiscal = GetNewId(InventaireBase, 7);
            /// <summary>
            /// Impossible : le mois EGEE n'est pas cloturé
            /// </summary>
            public static readonly int DernierMoisNonCloture = GetNewId(InventaireBase, 8);
            /// <summary>
            /// Le passage entre la campagne fixée dans le paramétrage EGEE et celle qui remonte automatiquement dans l'inventaire calcule est impossible
            /// </summary>
            public static readonly int CampagnesIncompatibles = GetNewId(InventaireBase, 9);
            /// <summary>
            /// Offsets 8, 10 and 14 all concern the closing month. Each one covers a different
            /// failure, so a check should pick the one that fits its case instead of reusing
            /// another.
            /// </summary>
            public static readonly int MoisClotureIncompatible = GetNewId(InventaireBase, 10);
            public static readonly int EntrepotsFiscauxIncompatibles = GetNewId(InventaireBase, 11);
            public static readonly int DAIEnregistrementInventaireObligatoire = GetNewId(InventaireBase, 12);
            public static readonly int DAISelectionnerEntrFisc = GetNewId(InventaireBase, 13);
            /// <summary>
            /// Impossible : mois postérieur du mois de cloture
            /// </summary>
            public static readonly int MoisSuivantCloture = GetNewId(InventaireBase, 14);
            /// <summary>
            /// Offsets 15, 16 and 17 report an inventory that already exists, at three levels: end
            /// of campaign for one depot, end of campaign overall, and any inventory.
            /// </summary>
            public static readonly int InventaireFinCpgDepotExistant = GetNewId(InventaireBase, 15);
            public static readonly int InventaireFinCpgExistant = GetNewId(InventaireBase, 16);
            public static readonly int InventaireExistant = GetNewId(InventaireBase, 17);
            /// <summary>
            /// Quantité et volume doivent être cohérents
            /// </summary>
            public static readonly int VolumeCalculeIncorrect = GetNewId(InventaireBase, 18);
            /// <summary>
            /// Impossible, existence d'inventaires plus récents pour un ou des produits de la session
            /// </summary>
            public static readonly int DateInventairePosterieure = GetNewId(InventaireBase, 19);
            /// <summary>
            /// The name marks offset 20 as a warning that rows already present are left out. Offset
            /// 21 is the blocking error for a single row that already exists.
            /// </summary>
            public static readonly int AvertExclusionLignesDejaExistantes = GetNewId(InventaireBase, 20);
            public static readonly int LigneDejaExistante = GetNewId(InventaireBase, 21);
            public static readonly int InventaireRegulierEntrFiscPerteMensuelles = GetNewId(InventaireBase, 22);
            public static readonly int ArticlesInutilisables = GetNewId(InventaireBase, 23);
            public static readonly int DernierJourCampagneInventaireRegulier = GetNewId(InventaireBase, 24);
            /// <summary>
            /// Raised when the quantity entered on an inventory row is below zero.
            /// </summary>
            public static readonly int QuantiteNegative = GetNewId(InventaireBase, 25);
            public static readonly int DepotsEntrepotFiscal = GetNewId(InventaireBase, 26);
            public static readonly int StockParEtatFiscalDifferent = GetNewId(InventaireBase, 27);
            public static readonly int InventairePosterieurAutreEtatFiscal = GetNewId(InventaireBase, 28);
            public static readonly int InventairePreconise = GetNewId(InventaireBase, 29);
            public static readonly int InventaireFinCpgDRMNonCloture = GetNewId(InventaireBase, 30);
            public static readonly int IncoherenceParametrageCapsule = GetNewId(InventaireBase, 31);
            public static readonly int IncoherenceParametrageCapsuleCRD = GetNewId(InventaireBase, 32);
            public static readonly int CorrespondanceDateInventaireCRD = GetNewId(InventaireBase, 33);
            public static readonly int ExistanceDateInventaireCRD = GetNewId(InventaireBase, 34);
            public static readonly int ErreurCorrespondanceDateInventaireCRD = GetNewId(InventaireBase, 35);
            public static readonly int LotObligatoireLieACuverie = GetNewId(InventaireBase, 36);
            public static readonly int EditionDefinitive = GetNewId(InventaireBase, 37);
            public static readonly int ObservationObligatoire = GetNewId(InventaireBase, 38);
            public static readonly int DematDRMDemarre = GetNewId(InventaireBase, 39);
            public static readonly int DetentionIncoherente = GetNewId(InventaireBase, 40);
            /// <summary>
            /// Offsets 41 and 42 concern a value that has been set to zero, for holding and for
            /// stopping sales respectively.
            /// </summary>
            public static readonly int DetentionAZero = GetNewId(InventaireBase, 41);
            public static readonly int ArretCommercialisationAZero = GetNewId(InventaireBase, 42);
            public static readonly int DateInventaireCRDIncoherente = GetNewId(InventaireBase, 43);
            public static readonly int QteNonNullePourTypeCommercialisationInterdit = GetNewId(InventaireBase, 44);
            public static readonly int TransfertStockNonCommercialisableObligatoire = GetNewId(InventaireBase, 45);
            public static readonly int InscriptionPertesIncompatiblesRCA = GetNewId(InventaireBase, 46);
             /// <summary>
             /// Données non commercialisables - Mouvementation impossible des articles non commercialisables
            /// </summary>
            public static readonly int StockImpossibleSurLotNonCommercialisable = GetNewId(InventaireBase, 47);
            

        }
        /// <summary>
        /// Error identifiers for initialisation. The two identifiers here take offsets 1 and 2 from
        /// InitialisationBase, so the next one added should take offset 3.
        /// </summary>
        public static class Initialisation
        {
            /// <summary>
            /// Each identifier is built by GetNewId from its group's base and a small offset. The
            /// offset alone tells entries apart within a group, so two entries must never share an
            /// offset under the same base, or two different messages would get the same id.
            /// </summary>
            public static readonly int FileDataManagerErrors = GetNewId(InitialisationBase, 1);
            public static readonly int DossierXMLNonTrouvee = GetNewId(InitialisationBase, 2);

        }

        /// <summary>
        /// Erreurs liées au registre cave
        /// </summary>
        public static class RegistreCave
        {
            /// <summary>
            /// Offsets in this group run from 1 to 10. Offsets 1 and 2 separate a duplicate code
            /// from a missing code, so that each case gets its own message.
            /// </summary>
            public static readonly int CodeGCExisteDeja = GetNewId(RegistreCaveBase, 1);
            public static readonly int CodeGCObligatoire = GetNewId(RegistreCaveBase, 2);
            //menage message modification d'un ecriture export active
            public static readonly int EcritureExportModifiee = GetNewId(RegistreCaveBase, 3);
            /// <summary>
            /// Offsets 4 and 5 report that an export or a print was abandoned. Offset 6 reports
            /// that the PDF does not exist.
            /// </summary>
            public static readonly int ExportAbandon = GetNewId(RegistreCaveBase, 4);
            public static readonly int ImpressionAbandon = GetNewId(RegistreCaveBase, 5);
            public static readonly int PDFInexistant = GetNewId(RegistreCaveBase, 6);
            //Alimentation des mouvements RC / DAA volumique lignes commercialisation
            public static readonly int DtLiaisonIncorrecte = GetNewId(RegistreCaveBase, 7);
            /// <summary>
            /// Raised when the conversion is incomplete.
            /// </summary>
            public static readonly int ConvV11Incomplete = GetNewId(RegistreCaveBase, 8);
            public static readonly int StockTireBouche = GetNewId(RegistreCaveBase, 9);
            public static readonly int CompoCodeContientFamille = GetNewId(RegistreCaveBase, 10);

        }
    }
}
