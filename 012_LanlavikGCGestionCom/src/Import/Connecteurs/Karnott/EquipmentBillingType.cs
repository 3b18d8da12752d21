using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Unknown is value 0 and has no EnumMember; only members with an EnumMember value are in the
    /// contract.
    /// </summary>
    [DataContract]
    public enum EquipmentBillingType
    {
        Unknown,
        [EnumMember(Value = "AREA")]
        Area,
        [EnumMember(Value = "DISTANCE")]
        Distance,
        [EnumMember(Value = "TIME")]
        Time,
        [EnumMember(Value = "UNIT")]
        Unit,
        NotKnown,
        // Named by the connector rules (part 013); no file shows their codes.
        [EnumMember(Value = "Automatic")] Automatic,
        [EnumMember(Value = "Service")] Service
    }
}
