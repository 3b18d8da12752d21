/*
 * Capsule tax categories with their XML names. Because the type is Flags, with PI = 3 (M | T) and
 * Alcools = 5 (CognacArmagnac | M), HasFlag(M) is true for both.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    [Serializable]
    [Flags]
    public enum CategorieFiscaleCapsuleEnum
    {
        None = 0,
        [XmlEnum("M")]
        M = 1,                                      //CFM -> M (Mousseux)
        [XmlEnum("T")]
        T = 2,                                      //CFT -> T (Tranquille)
        [XmlEnum("PI")]
        PI = 3,                                     //CPI -> PI (Pétillants)
        [XmlEnum("COGNAC-ARMAGNAC")]
        CognacArmagnac = 4,
        [XmlEnum("ALCOOLS")]
        Alcools = 5
    }
}
