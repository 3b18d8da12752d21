using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    /// <summary>
    /// Circulation rule of a movement; the member names are the values exchanged.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "HELIX")]
    public enum ReglesCirculation
    {
        DROITS_A_ACQUITTER,
        EXONERATION_DE_DROITS,
        // No file shows these members' codes: their names stand as their codes.
        A,
        B,
    }
}
