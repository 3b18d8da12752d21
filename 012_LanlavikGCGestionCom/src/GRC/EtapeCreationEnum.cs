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
        Stats = Envoyee
    }
}
