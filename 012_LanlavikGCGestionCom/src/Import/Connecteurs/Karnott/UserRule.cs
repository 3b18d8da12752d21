/*
 * Karnott user roles, read from the strings DEFAULT and ADMIN.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    [DataContract]
    public enum UserRule
    {
        /// <summary>
        /// Zero, so an unset role reads as Default.
        /// </summary>
        [EnumMember(Value = "DEFAULT")]
        Default,
        [EnumMember(Value = "ADMIN")]
        Admin,
        NotKnown
    }
}
