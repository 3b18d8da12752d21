/*
 * Defines the capsule kind and the capsule fiscal status carried by name in the
 * echange-interloire/1.0 XML. They share their names with the Beaujolais enums but are separate
 * types with other members.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire
{
    #region enums
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "echange-interloire/1.0")]
    public enum TypeCapsule
    {
        [EnumMember]
        M, //Capsules métalliques
        [EnumMember]
        T //Capsules Plastiques
    }

    [DataContract]
    [Serializable]
    [XmlType(Namespace = "echange-interloire/1.0")]
    public enum FiscaliteCapsule
    {
        [EnumMember]
        COLLECTIVES_DROITS_SUSPENDUS,
        [EnumMember]
        COLLECTIVES_DROITS_ACQUITTES,
        /// <summary>
        /// Value 2; the Item members after it take the values 3 to 5.
        /// </summary>
        [EnumMember]
        COLLECTIVES_DROITS_PERSONNALISES,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Item065,
        [EnumMember]
        Item150,
        [EnumMember]
        Item330,
    }
    #endregion
}
