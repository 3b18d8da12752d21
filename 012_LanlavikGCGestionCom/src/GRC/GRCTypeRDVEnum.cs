using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des types de Rendez-Vous possibles.
    /// </summary>
    public enum GRCTypeRDVEnum
    {
        /// <summary>
        /// A l'extérieur.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ReferenceResources.GCGestCom.GRCTypeRdv.AEXTE", "AEXTE")]
        AExterieur,

        /// <summary>
        /// A domicile.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ReferenceResources.GCGestCom.GRCTypeRdv.ADOMI", "ADOMI")]
        ADomicile,

        /// <summary>
        /// Par téléphone Entrant.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ReferenceResources.GCGestCom.GRCTypeRdv.TENTR", "TENTR")]
        TelEntrant,

        /// <summary>
        /// Par téléphone Sortant.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ReferenceResources.GCGestCom.GRCTypeRdv.TSORT", "TSORT")]
        TelSortant,

        // named by callers; no file shows their codes: the names stand as the codes
        [EnumMember]
        [EnumValueDescription("Physique", "Physique")]
        Physique,

        [EnumMember]
        [EnumValueDescription("RDV_AvecClientExistant", "RDV_AvecClientExistant")]
        RDV_AvecClientExistant
    }
}
