using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Resources;
using Lanlavik.GC.Common.Utils;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Groups the shipping enumerations and helper types, so callers reach them through
    /// ExpeditionCst, for example ExpeditionCst.TypePortEnum.
    /// </summary>
    public static partial class ExpeditionCst
    {
        /// <summary>
        /// La source d'appel me permet de savoir quand j'ai besoin de charger le document principale
        /// </summary>
        public enum ChargementDocumentAppelantEnum
        {
            /// <summary>
            /// L'appel de la fenêtre se fait par le grille de sélection des documents expédiables
            /// Il faut donc obligatoirement charger le document principal
            /// </summary>
            EXPSelectionDocument,

            /// <summary>
            /// L'appel de la fenêtre se fait par l'onglet document
            /// On sait alors que le document principale est chargée
            /// </summary>
            EXPOngletDocument,

            /// <summary>
            /// L'appel de la fenêtre se fait par l'onglet bon de transport
            /// On sait alors que le document principale est chargée
            /// </summary>			            
            EXPOngletBonTransport,
            // named by callers; no file shows its code
            ONGLET_EXPEDITION,
            // named by the shipment entry (its documents, its transport note's lines, a loaded shipment's documents): the callers above under other names
            DocumentExpedition = EXPOngletDocument,
            BonTransport = EXPOngletBonTransport,
            TransporteurFraisTransport = EXPOngletBonTransport,
            Expedition = ONGLET_EXPEDITION,
        }

        /// <summary>
        /// The values are implicit (Selection is 0, Recherche is 1), so inserting a member ahead of
        /// another renumbers every member after it.
        /// </summary>
        public enum ModeExpeditionEnum
        {
            /// <summary>
            /// This is the default value, so a field that was never assigned reads as Selection.
            /// </summary>
            Selection,
            Recherche,
            // named by callers; no file shows its code
            ToutesTypesExpeditions,
            // named by the shipment entry's document lookup (documents that are in no shipment); no file shows its code: the next free one
            SansExpedition = 3,
        }

        /// <summary>
        /// Enumérateur indiquant le mode d'ouverture de la fenêtre de saisie des expéditions
        /// </summary>
        public enum ModeOuvertureFenetreExpeditionEnum
        {
            /// <summary>
            /// OngletDocument is 0 and is the default. An ArgumentsOuvertureFenetreExpedition that
            /// is never assigned opens on the document tab.
            /// </summary>
            OngletDocument,
            OngletColisage,
            OngletPalettisation,
            // named by the document interop manager (a document's shipment, packing and palletisation): the tabs above under other names
            ExpeditionDocument = OngletDocument,
            SaisieColisageDocument = OngletColisage,
            PalettisationDocument = OngletPalettisation,
            // named by the shipment entry (opened from the SSCC traceability on a shipment or on a pallet); no file shows their codes: the next free ones
            SaisieDepuisTraceExpedition = 3,
            SaisieDepuisTracePalette = 4,
        }

        /// <summary>
        /// Arguments passed when the shipping entry window opens. DocumentId is a non-nullable
        /// Guid, so "no document" shows up as Guid.Empty, not null.
        /// </summary>
        public class ArgumentsOuvertureFenetreExpedition
        {
            /// <summary>
            /// Défini la façon dont doit se faire l'ouverture de la fenêtre d'expéditions
            /// </summary>
            public ModeOuvertureFenetreExpeditionEnum ModeOuvertureExpedition { get; set; }

            /// <summary>
            /// Défini l'identifiant du document courant (si besoin)
            /// </summary>
            public Guid DocumentId { get; set; }
        }

        /// <summary>
        /// Enumérateur indiquant le niveau d'édition d'un document expédié
        /// </summary>
        [DataContract(Namespace = "")]
        [EnumDescription("GestionCom.Expeditions.SaisieExpeditionForm")]
        public enum NiveauEditionExpedition
        {
            /// <summary>
            /// Aucune impression de BE ou BL
            /// Seul les documents sont édités
            /// </summary>
            [EnumValueDescription("FiltreEditionTous", ResourcesSource.GestionCom), EnumMember]
            Tous = 0,

            /// <summary>
            /// Impression des documents uniquement 
            /// Aucune impression de BE ou BL
            /// </summary>
            [EnumValueDescription("FiltreEditionAucun", ResourcesSource.GestionCom), EnumMember]
            Aucun = 1,

            /// <summary>
            /// Impression de tous les docuemnts
            /// Impression d'un BE ou BL pour les tiers dont il est cocher
            /// </summary>
            [EnumValueDescription("FiltreEditionPartiel", ResourcesSource.GestionCom), EnumMember]
            Partiel = 2,

            /// <summary>
            /// The numeric values are explicit and the enum is a DataContract, so these numbers
            /// cross the service boundary. Keep them stable when editing.
            /// </summary>
            [EnumValueDescription("FiltreEditionComplet", ResourcesSource.GestionCom), EnumMember]
            Complet = 3,
        }

        /// <summary>
        /// Aucun is 0, so palletisation is off unless a mode is set on purpose.
        /// </summary>
        public enum ModePalettisationEnum
        {
            Aucun,
            Automatique,
            Manuelle,
            // named by callers (the automatic palletisation screen's buttons): other names of the modes above
            Aucune = Aucun,
            Auto = Automatique,
            ManuelleEditionComplete = Manuelle,
        }

        /// <summary>
        /// The values are implicit, 0 to 2, and Creation is the default.
        /// </summary>
        public enum ModeSaisiePaletEnum
        {
            Creation,
            Modification,
            Visualisation,
            // named by callers (the palletisation entry: read-only, navigating over the pallets); no file shows its code
            ModeUltra,
            // named by the shipment entry's palletisation: the modes above under other names (creating, changing, looking through the pallets;
            // after the automatic palletisation, creating)
            manuelCreationPalettisation = Creation,
            manuelModificationPalettisation = Modification,
            manuelNavigation = Visualisation,
            Avec = Creation,
        }

        /// <summary>
        /// Enumeration des differents onglets de l'interface de saisie des expéditions
        /// </summary>
        public enum OngletExpeditionSelectionne
        {
            /// <summary>
            /// Each tab pairs an explicit number with a five-letter code that serves as both key
            /// and label. Keep numbers and codes unique, because either one may be used to find the
            /// tab.
            /// </summary>
            [EnumValueDescription("AUCUN", "AUCUN")]
            Aucun = 0,

            /// <summary>
            /// Aucun is 0 and the real tabs follow from 1. A zero value therefore means no tab is
            /// selected.
            /// </summary>
            [EnumValueDescription("DOCUM", "DOCUM")]
            Documents = 1,

            [EnumValueDescription("COLIS", "COLIS")]
            Colisage = 2,

            [EnumValueDescription("PALET", "PALET")]
            Palettisation = 3,

            [EnumValueDescription("BONTR", "BONTR")]
            BonTransport = 4,

            [EnumValueDescription("ARTIC", "ARTIC")]
            Articles = 5,
            // named by the shipment entry (its tabs and their lists); no file shows their codes: the tabs above under other names
            DocumentSelectionne = Documents,
            DocumentAlloti = Documents,
            DocumentsPasTraites = Documents,
            DocumentsEnCoursTraitement = Documents,
            DocumentsTraites = Documents,
            ColisageANumeroter = Colisage,
            PaletteCol = Colisage,
            Palletisation = Palettisation,
            PalettesNonChargees = Palettisation,
            BonsTransport = BonTransport,
            Expeditions = BonTransport,
            RecapitulatifArticle = Articles,
        }

        /// <summary>
        /// The colours are ARGB hex strings with the alpha first (FF, fully opaque). The two
        /// colours are alternated between successive packages in the grid.
        /// </summary>
        public static class CouleurLigneDataGrid
        {
            /// <summary>
            /// These are static readonly fields, not const. Changing them needs no rebuild of
            /// callers, but they cannot be used as attribute arguments.
            /// </summary>
            public static readonly String CouleurAlternanceColis1 = "#FFBFDBAE";

            public static readonly String CouleurAlternanceColis2 = "#FFF0F0F0";
        }

        /// <summary>
        /// Chooses how a global discount is spread: all of it on the delivered customer's invoices,
        /// or pro rata over the discountable items of every billed document.
        /// </summary>
        public enum TypeChoixAffectationRemiseEnum
        {
            /// <summary>
            /// La remise est intégralement affectée sur les factures du client destinataire
            /// </summary>
            RemiseIntegralementSurClientLivre,

            /// <summary>
            /// La remise est proratisée sur les articles remisables de tous les documents facturés
            /// </summary>
            RemiseProratiseeSurDocuments,
            // named by the quantity-discount spreading: the same choices under other names (the capped spreading and the
            // delivered customer's documents are the spreading wholly on the delivered customer's invoices, all documents the pro rata)
            AffectationTousDocumentsClients = RemiseIntegralementSurClientLivre,
            Plafonne = RemiseIntegralementSurClientLivre,
            AffectationTousDocumentsBrouillon = RemiseProratiseeSurDocuments,
        }

        /// <summary>
        /// Enumérateur indiquant l'unité de transport
        /// </summary>
        [EnumDescription("GestionCom.Expeditions.SaisieOptimisationFraisPortForm")]
        public enum UniteTransportEnum
        {
            /// <summary>
            /// The third argument gives each unit a two-letter code. Keep the codes unique across
            /// members, because the code is the only short form that tells the units apart.
            /// </summary>
            [EnumValueDescription("Colis", ResourcesSource.GestionCom, "CO")]
            Colis,

            [EnumValueDescription("Equivalent75", ResourcesSource.GestionCom, "EQ")]
            Equivalent75,

            [EnumValueDescription("Kilogramme", ResourcesSource.GestionCom, "KG")]
            Kilogramme,

            /// <summary>
            /// Quantite and Quantite2 use the codes Q1 and Q2. The code suffix does not match the
            /// member name suffix.
            /// </summary>
            [EnumValueDescription("Quantite", ResourcesSource.GestionCom, "Q1")]
            Quantite,

            [EnumValueDescription("Quantite2", ResourcesSource.GestionCom, "Q2")]
            Quantite2,

            [EnumValueDescription("Volume", ResourcesSource.GestionCom, "VO")]
            Volume,

            /// <summary>
            /// Conteneur réutilisable sur lequel les opérateurs empilent ou rangent
            /// plusieurs unités de vente pour les manutentioner et les transporter commodément.
            /// </summary>
            [EnumValueDescription("UniteTransporteur", ResourcesSource.GestionCom, "UT")]
            UniteTransporteur,
            // No file shows its code.
            [EnumValueDescription("nonRenseigne", ResourcesSource.GestionCom, "nonRenseigne")]
            nonRenseigne,
            // named by callers; no file shows its code
            Escompte,
            UT_SUIVANTE_REF,
            // named by the carriage-cost rules: the same units under other names (kilograms, first and second quantity,
            // cubic metres, the carrier's unit read through its own packing scale)
            Kg = Kilogramme,
            Pcb = Quantite,
            PcbInterne = Quantite2,
            M3 = Volume,
            CartonSuivantBareme = UniteTransporteur,
            // named by the carriage-cost rules (a count read from the volume); no file shows its code
            Ispm = UT_SUIVANTE_REF + 1,
            // named by the carriage-cost optimisation (a document's first unit, its unit in 75 cl equivalents): the units above under other names
            Unite1 = Quantite,
            UniteVN = Equivalent75,
        }

        /// <summary>
        /// Enumérateur indiquant les types de ports
        /// </summary>
        [EnumDescription("GestionCom.Expeditions.SaisieOptimisationFraisPortForm")]
        public enum TypePortEnum
        {
            /// <summary>
            /// Each port type carries a one-letter code. The codes must stay distinct so that a
            /// stored letter maps back to a single member.
            /// </summary>
            [EnumValueDescription("PortAvance", ResourcesSource.GestionCom, "A")]
            PortAvance,

            [EnumValueDescription("PortDu", ResourcesSource.GestionCom, "D")]
            PortDu,

            [EnumValueDescription("FrancoPort", ResourcesSource.GestionCom, "F")]
            FrancoPort,

            [EnumValueDescription("ContreRemboursement", ResourcesSource.GestionCom, "R")]
            ContreRemboursement,

            [EnumValueDescription("EnService", ResourcesSource.GestionCom, "S")]
            EnService,
            // named by callers; no file shows its code
            PortDû,
            PortPlein,
            TransportRC,
            // named by the carriage-cost rules: the same terms under other names
            Avance = PortAvance,
            Du = PortDu,
        }

        /// <summary>
        /// Enumérateur indiquant les choix possibles pour une optimisation des frais de port
        /// Choix direct : Le transporteur choisi est celui selectionné dans la fenêtre
        /// Choix optimum : Le transporteur choisi est le moins cher (pour un tarif donné),
        /// c'est-à-dire celui dont le port est le moins cher pour le tarif et la date donnés.
        /// </summary>
        public enum TypeChoixTransporteur
        {
            /// <summary>
            /// ChoixOptimum compares the carriers' port for one given tariff and date. ChoixDirect
            /// keeps the carrier picked in the window.
            /// </summary>
            ChoixDirect,
            ChoixOptimum,
            // named by callers; no file shows its code
            Aucun,
            // named by the carriage-cost wizard (the carrier chosen in its range, or by optimisation): the choices above under other names
            GammeTransporteur = ChoixDirect,
            Optimisation = ChoixOptimum,
        }
    }
}
