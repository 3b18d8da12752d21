using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des sens de communication possibles.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.GRCSens")]
    public enum GRCSensEnum
    {
        /// <summary>
        /// Entrant.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ENTRANT", "ENTRA")]
        Entrant,

        /// <summary>
        /// Sortant.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("SORTANT", "SORTA")]
        Sortant
    }
}
