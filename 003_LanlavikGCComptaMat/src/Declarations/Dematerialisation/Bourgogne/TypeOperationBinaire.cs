/*
 * Enumerates the binary operation kinds of the Bourgogne XML exchange in the HELIX namespace,
 * carried by member name, with values 0 to 8 in declaration order.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    #region Binaire

    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeOperationBinaire
    {
        [EnumMember]
        REPLI,
        [EnumMember]
        DECLASSEMENT,
        [EnumMember]
        LIES,
        [EnumMember]
        TRANSFERT,
        [EnumMember]
        RENONCEMENT,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        autodeclassement,
        /// <summary>
        /// XmlSerializer matches enum text case-sensitively, so these lower-case names must keep
        /// their exact spelling.
        /// </summary>
        [EnumMember]
        autorepli_retrait,
        [EnumMember]
        autorepli_vinif,
        [EnumMember]
        perte_liee,
    }

    #endregion
}
