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
        Envoyee
    }
}
