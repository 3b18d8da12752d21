using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    /// <summary>
    /// Account type, suspended or paid duties, serialised by name under HELIX.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeCompteType
    {
        [EnumMember]
        DROITS_SUSPENDUS,
        [EnumMember]
        DROITS_ACQUITTES,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Suspendu,
        [EnumMember]
        DetentionSuspension,
        [EnumMember]
        DetentionAcquitte,
    }

    /// <summary>
    /// Guarantee type; only these two values can be expressed in this exchange.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeCautionType
    {
        [EnumMember]
        DISPENSE,
        [EnumMember]
        CREDIT_DE_LIQUIDATION,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Non_dispense,
    }
}
