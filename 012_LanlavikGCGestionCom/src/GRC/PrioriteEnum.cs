using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des priorités possibles.
    /// </summary>
    [EnumDescription("GestionCom.GRC.LookupGRC")]
    public enum PrioriteEnum
    {
        /// <summary>
        /// Normale.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Normale", "NORMA")]
        Normal,

        /// <summary>
        /// Faible.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Faible", "FAIBL")]
        Faible,

        /// <summary>
        /// Haute.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Haute", "HAUTE")]
        Haute
    }
}
