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
        FACTURE_HORS_CRD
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
        DAE_DAA_DAC
    }
}
