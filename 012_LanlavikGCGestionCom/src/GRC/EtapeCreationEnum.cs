using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des états de création d'une action.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.EtapeCreation")]
    public enum EtapeCreationEnum
    {
        /// <summary>
        /// Création de l'action.
        /// </summary>
        [EnumValueDescription("CRCAM", "CRCAM")]
        CreationCampagne,

        /// <summary>
        /// Sélection des tiers ciblés par l'action.
        /// </summary>
        [EnumValueDescription("SELEC", "SELEC")]
        SelectionListeTiers,

        /// <summary>
        /// Création du mail associé à l'envoi.
        /// </summary>
        [EnumValueDescription("CMAIL", "CMAIL")]
        CreationMail,

        /// <summary>
        /// Mail effectivement envoyé.
        /// </summary>
        [EnumValueDescription("ENV", "ENV")]
        Envoyee,
        // Named by CampagneCommunicationRules (part 013): the choice of the recipients, the selection step under another name
        [EnumValueDescription("SELEC", "SELEC")]
        ChoixDestinataires = SelectionListeTiers,
        // named by callers (CampagneCommunicationRules); no file shows its code: the name stands as the code
        [EnumValueDescription("ExecutionEnvoi", "ExecutionEnvoi")]
        ExecutionEnvoi = 4,
        // named by callers (CampagneCommunicationService, part 014); no file shows its code: the name stands as the code
        [EnumValueDescription("Creation", "Creation")]
        Creation = 5,
        [EnumValueDescription("Validation", "Validation")]
        Validation = 6,
        // named by callers (the campaign view's step buttons: recipients, message, statistics): the steps under the screen's names
        Destinataire = SelectionListeTiers,
        Message = CreationMail,
        Stats = Envoyee,
        // named by the campaigns list (015): a campaign stopped at the choice of its mail, at its commercial recipients, at
        // its summary before sending, and one finished; no file shows their codes: the names stand as the codes, the next free values
        [EnumValueDescription("SelectionMail", "SelectionMail")]
        SelectionMail = 7,
        [EnumValueDescription("DestinatairesCommerciaux", "DestinatairesCommerciaux")]
        DestinatairesCommerciaux = 8,
        [EnumValueDescription("Resume", "Resume")]
        Resume = 9,
        [EnumValueDescription("Termine", "Termine")]
        Termine = 10,
        // named by the campaign entry (015: its model, recipients and generated list steps): the steps above under the
        // screen's names
        GestionModele = CreationCampagne,
        SelectionDestinataire = SelectionListeTiers,
        ListeGeneree = ExecutionEnvoi
    }
}
