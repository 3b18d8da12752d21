/*
 * Enumerates capsule kinds for the Bourgogne XML exchange in the HELIX namespace. XmlSerializer
 * writes and reads each member by its exact name, and the members take the values 0 to 8 in
 * declaration order.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    #region enums

    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeCapsuleCrd
    {
        [EnumMember]
        COLLECTIVES_DROITS_ACQUITTES,
        [EnumMember]
        COLLECTIVES_DROITS_SUSPENDUS,
        [EnumMember]
        PERSONNALISEES,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Belge,
        /// <summary>
        /// Value 4, written with its ç exactly as spelled.
        /// </summary>
        [EnumMember]
        Française,
        [EnumMember]
        MousseuxCollectif,
        [EnumMember]
        MousseuxIndividuel,
        [EnumMember]
        Douane,
        [EnumMember]
        StoppageVin,
    }
    #endregion
}
