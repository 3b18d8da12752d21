using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Gestion;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    #region enums
        /// <summary>
        /// Flags enum: each value must stay a distinct power of two so several file declaration
        /// types can be combined in one value and tested bit by bit.
        /// </summary>
        [Flags]
    [EnumDescription("ReferenceResources.GCComptaMat.TypeDeclarationFichier")]
    public enum TypeDeclarationFichierEnum
    {
        /// <summary>
        /// The code stored and shown for this value is DRMDE; new members must take the next free
        /// bit, 1 &lt;&lt; 1 = 2.
        /// </summary>
        [EnumValueDescription("DRMDE", "DRMDE")]
        DRMDemat = 1 << 0, // 1
    }

    /// <summary>
    /// Type de capsule
    /// </summary>
    [Serializable]
    public enum TypeCapsuleEnum
    {
        /// <summary>
        /// Capsules personnalisées
        /// </summary>
        [EnumMember]
        PERSONNALISEES,

        /// <summary>
        /// Capsules collectives en droits suspendus
        /// </summary>
        [EnumMember]
        COLLECTIVES_DROITS_SUSPENDUS,

        /// <summary>
        /// Capsules collectives en droits acquittés
        /// </summary>
        [EnumMember]
        COLLECTIVES_DROITS_ACQUITTES,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        BanaliseesAchat,
        [EnumMember]
        Plastique,
        [EnumMember]
        Metal,
        [EnumMember]
        Bouchon,
        [EnumMember]
        CapsuleductrageDuCIVC,
        [EnumMember]
        CapsuleDeCongé,
        [EnumMember]
        CapsuleFiscale,
    }
    #endregion
}
