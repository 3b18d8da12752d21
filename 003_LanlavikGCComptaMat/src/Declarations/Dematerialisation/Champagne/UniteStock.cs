using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne
{
    /// <summary>
    /// Stock units: HL, a count of units, or a count converted to 75 cl equivalents.
    /// </summary>
    public enum UniteStock
    {
        [EnumMember]
        HL,
        [EnumMember]
        Quantite,
        /// <summary>
        /// Equivalent75 counts volume as 75 cl bottles, so 150 cl counts as 2.
        /// </summary>
        [EnumMember]
        Equivalent75,
        // No file shows these members' codes: their names stand as their codes.
        [EnumMember]
        Litre,
        [EnumMember]
        Bouteille,
        [EnumMember]
        BouteilleEquivalente75,
        [EnumMember]
        Caisse,
    }
}
