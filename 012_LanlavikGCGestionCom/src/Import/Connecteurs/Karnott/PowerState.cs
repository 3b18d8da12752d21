/*
 * Karnott power states, read from the strings AVAILABLE and MAINTENANCE.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    [DataContract]
    public enum PowerState
    {
        /// <summary>
        /// Zero, so an unset state reads as Unknown.
        /// </summary>
        Unknown,
        [EnumMember(Value = "AVAILABLE")]
        Available,
        [EnumMember(Value = "MAINTENANCE")]
        Maintenance,
        NotKnown
    }
}
