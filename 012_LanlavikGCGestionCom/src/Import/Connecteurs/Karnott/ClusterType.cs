using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Unknown is value 0 and has no EnumMember, so it is the default and is not part of the data
    /// contract.
    /// </summary>
    [DataContract]
    public enum ClusterType
    {
        Unknown,
        [EnumMember(Value = "FARM")]
        Farm,
        [EnumMember(Value = "ETA")]
        Eta,
        [EnumMember(Value = "CUMA")]
        Cuma,
        /// <summary>
        /// NotKnown also has no EnumMember, so it is not part of the data contract either.
        /// </summary>
        NotKnown,
        // Named by the connector rules (part 013); no file shows its code.
        [EnumMember(Value = "Customer")] Customer
    }
}
