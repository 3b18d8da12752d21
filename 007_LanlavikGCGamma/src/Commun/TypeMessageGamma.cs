using System;
using Lanlavik.Data;
using Lanlavik.Data.DAO;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma.Commun
{
    /// <summary>
    /// Representation des differentes valeurs utilisables dans la ligne d'evenement
    /// </summary>
    [Flags]
    public enum TypeMessageGamma : long
    {
        /// <summary>
        /// Each value is a distinct power of two so several message types can be combined in one
        /// flag set; the next value would be 0x10.
        /// </summary>
        [EnumValueDescription("MFR815", "815")]
        MFR815 = 0x01,

        [EnumValueDescription("MFR1004", "1004")]
        MFR1004 = 0x02,

        [EnumValueDescription("MFR815DSA", "815D")]
        MFR815DSA = 0x04,

        [EnumValueDescription("MFR1004DSA", "1004D")]
        MFR1004DSA = 0x08,
        // named by the movement-title entry: the message types under other names
        MessageFR815 = MFR815,
        MessageMFR1004 = MFR1004,
        MessageFR815DSA = MFR815DSA,
        MessageMFR1004DSA = MFR1004DSA
    }
}
