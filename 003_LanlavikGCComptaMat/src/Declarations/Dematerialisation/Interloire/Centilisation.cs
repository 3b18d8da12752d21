/*
 * Lists the container sizes exchanged in the echange-interloire/1.0 XML, each written by member
 * name. The CL_ members take the values 0 to 22 and the BIB_ members 23 to 41, in declaration
 * order.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire
{
    #region enums
    /// <summary>
    /// A separate Centilisation enum with other members lives in the Beaujolais namespace, so code
    /// that imports both namespaces has to qualify the name.
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "echange-interloire/1.0")]
    public enum Centilisation
    {
        [EnumMember]
        CL_10,
        [EnumMember]
        CL_12_5,
        [EnumMember]
        CL_18_7,
		[EnumMember]
		CL_20,
        [EnumMember]
        CL_25,
        [EnumMember]
        CL_35,
        [EnumMember]
        CL_37_5,
        [EnumMember]
        CL_50,
        [EnumMember]
        CL_62,
        [EnumMember]
        CL_70,
        [EnumMember]
        CL_75,
        [EnumMember]
        CL_99,
        [EnumMember]
        CL_100,
        [EnumMember]
        CL_150,
        [EnumMember]
        CL_175,
        [EnumMember]
        CL_200,
        [EnumMember]
        CL_225,
        [EnumMember]
        CL_300,
        [EnumMember]
        CL_500,
        [EnumMember]
        CL_550,
		[EnumMember]
		CL_600,
        [EnumMember]
		CL_800,
        [EnumMember]
        CL_1000,
        /// <summary>
        /// Value 23, right after CL_1000. Both families share one numbering, so a CL_ size inserted
        /// above shifts every BIB_ value.
        /// </summary>
        [EnumMember]
        BIB_150,
        [EnumMember]
        BIB_200,
        [EnumMember]
        BIB_225,
        [EnumMember]
        BIB_250,
        [EnumMember]
        BIB_300,
        [EnumMember]
        BIB_400,
        [EnumMember]
        BIB_500,
        [EnumMember]
        BIB_550,
        [EnumMember]
        BIB_600,
        [EnumMember]
        BIB_800,
        [EnumMember]
        BIB_1000,
        [EnumMember]
        BIB_1500,
        [EnumMember]
        BIB_2000,
        [EnumMember]
        BIB_2100,
        [EnumMember]
        BIB_2200,
        [EnumMember]
        BIB_2500,
        [EnumMember]
        BIB_3000,
        [EnumMember]
        BIB_3200,
        /// <summary>
        /// Last member, value 41; sizes appended after it keep all earlier values.
        /// </summary>
        [EnumMember]
        BIB_3300,
    }
    #endregion
}
