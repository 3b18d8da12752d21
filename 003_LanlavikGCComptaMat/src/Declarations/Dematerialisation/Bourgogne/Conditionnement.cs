using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    /// <summary>
    /// This enum and Conditionnement below have the same members, VRAC, BOUTEILLE and BIB; any
    /// change made to one has to be made to the other.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeConditionnement
    {
        [EnumMember]
        VRAC,
        [EnumMember]
        BOUTEILLE,
        [EnumMember]
        BIB,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        AvecMarchandise,
        [EnumMember]
        SansMarchandise,
    }

    /// <summary>
    /// Same members as TypeConditionnement, serialised under the HELIX XML namespace.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum Conditionnement
    {
        [EnumMember]
        VRAC,
        [EnumMember]
        BOUTEILLE,
        [EnumMember]
        BIB,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Bag_in_box,
        [EnumMember]
        AvecMarchandise,
        [EnumMember]
        SansMarchandise,
    }
}
