using Lanlavik.Data;

namespace Lanlavik.GC.Gamma.Commun
{
    /// <summary>
    /// Type du titre de mouvement
    /// </summary>
    public enum TypeTitreMouvement : int
    {
        /// <summary>
        /// Type DAA
        /// </summary>
        [EnumValueDescription("DAA", "DAA")]
        DAA = 0,
        /// <summary>
        /// Type DSA
        /// </summary>
        [EnumValueDescription("DSA", "DSA")]
        DSA,
        /// <summary>
        /// Type DAE
        /// </summary>
        [EnumValueDescription("DAE", "DAE")]
        DAE,
        /// <summary>
        /// Type DSAE
        /// </summary>
        [EnumValueDescription("DSAE", "DSAE")]
        DSAE,
        // named by the miscellaneous movements entry (015) (a movement document TRM); no file shows its code: its name stands as its code, the next free value
        TRM = 4,
    }
}
