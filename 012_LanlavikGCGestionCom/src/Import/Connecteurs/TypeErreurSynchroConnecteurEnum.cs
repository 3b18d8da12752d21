using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les traitements possibles des erreurs de synchronisation d'un connecteur.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeErreurSynchroConnecteur")]
    public enum TypeErreurSynchroConnecteurEnum
    {
        /// <summary>
        /// Non traittée.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("NTRAI", "NTRAI")]
        NonTraitee,
        /// <summary>
        /// Traitée.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("TRAIT", "TRAIT")]
        Traitee,

        // No file shows this member's code: its name stands for it.
        [EnumMember]
        [EnumValueDescription("File", "File")]
        File,

        // Named by the connectors' data access (part 014); no file shows its code.
        [EnumMember]
        [EnumValueDescription("Aucune", "Aucune")]
        Aucune,

        // Named by the connector history screen: an error still to be handled.
        [EnumMember]
        [EnumValueDescription("NTRAI", "NTRAI")]
        Active = NonTraitee,

        // Named by the connector's reception summary (an error of a document received again); no file shows its code: its
        // name stands for it.
        [EnumMember]
        [EnumValueDescription("DateSynchroConnecteur", "DateSynchroConnecteur")]
        DateSynchroConnecteur = 4
    }
}
