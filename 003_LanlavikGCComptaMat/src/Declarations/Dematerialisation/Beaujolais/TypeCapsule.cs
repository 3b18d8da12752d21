using System.Runtime.Serialization;
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    #region enums
    /// <summary>
    /// Serialised as plain member names in the exchange namespace, so renaming a member changes the
    /// text written to the file.
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public enum Centilisation
    {
        /// <summary>
        /// Member names cannot contain a dot, so an underscore stands for the decimal point:
        /// CL_18_7 is 18.7 cl.
        /// </summary>
        [EnumMember] CL_18_7,
        [EnumMember] CL_25,
        [EnumMember] CL_33,
        [EnumMember] CL_37_5,
        [EnumMember] CL_50,
        [EnumMember] CL_70,
        [EnumMember] CL_75,
        [EnumMember] CL_100,
        [EnumMember] CL_150,
        /// <summary>
        /// BIB and VRAC members follow the same naming as the CL sizes; their names are the values
        /// written out.
        /// </summary>
        [EnumMember] BIB_300,
        [EnumMember] BIB_500,
        [EnumMember] BIB_600,
        [EnumMember] BIB_900,
        [EnumMember] BIB_1000,
        [EnumMember] BIB_1500,
        [EnumMember] BIB_2000,
        [EnumMember] BIB_3000,
        [EnumMember] VRAC_1,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember] VRAC,
        [EnumMember] Vrac,
        [EnumMember] C20,
        [EnumMember] C25,
        [EnumMember] C33,
        [EnumMember] C37_5,
        [EnumMember] C50,
        [EnumMember] C70,
        [EnumMember] C75,
        [EnumMember] L,
        [EnumMember] C150,
        [EnumMember] C300,
        [EnumMember] C500,
        [EnumMember] C600,
        [EnumMember] C900,
        [EnumMember] C1000,
        [EnumMember] C1500,
        [EnumMember] C2000,
        [EnumMember] C3000,
        [EnumMember] ALCOOL_PUR,
    }

    /// <summary>
    /// Justification document types for this exchange; the names FAC, DSA and DAA are what gets
    /// serialised.
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public enum TypeJustificatif
    {
        [EnumMember]
        FAC,    //facture
        [EnumMember]
        DSA,    //Document simplifié accompagnateur
        [EnumMember]
        DAA,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        LIEE,
        [EnumMember]
        DAS,
        [EnumMember]
        AUTRE,     //document administratif accompagnateur
    }

    /// <summary>
    /// Single-letter names are written as they stand into the exchange file, so they cannot be
    /// renamed for readability.
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public enum TypeCapsule
    {
        [EnumMember]
        M, //Capsules métalliques

        [EnumMember]
        T,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Mousseux,
        [EnumMember]
        Tranquille, //Capsules Plastiques
    }

    /// <summary>
    /// Only the two collective duty statuses are listed here; TypeCapsuleEnum also has a
    /// personalised kind.
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public enum FiscaliteCapsule
    {
        [EnumMember]
        COLLECTIVES_DROITS_SUSPENDUS,
        [EnumMember]
        COLLECTIVES_DROITS_ACQUITTES,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        CategorieA,
        [EnumMember]
        CategorieB,
    }
    #endregion
}
