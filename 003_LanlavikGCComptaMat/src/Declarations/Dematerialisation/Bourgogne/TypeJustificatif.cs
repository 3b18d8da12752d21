using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeJustificatif
    {
        /// <summary>
        /// Compound names group several document kinds under one code, DAE, DAA and DAC here.
        /// </summary>
        [EnumMember]
        DAE_DAA_DAC,
        [EnumMember]
        DSA_DSAC,
        [EnumMember]
        CRD,
        [EnumMember]
        FACTURE_HORS_CRD,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Ricard,
        [EnumMember]
        DSA,
        [EnumMember]
        None,
        [EnumMember]
        CC,
        [EnumMember]
        DCSD,
        [EnumMember]
        EAD,
        [EnumMember]
        Autre,
    }

    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum TypeJustificatifNonApurement
    {
        /// <summary>
        /// Holds only the one member shared with TypeJustificatif, so it limits the choices for
        /// documents not yet discharged.
        /// </summary>
        [EnumMember]
        DAE_DAA_DAC,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        DAA,
    }
}
