using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti
{
    /// <summary>
    /// annotation du type des mouvements utilisés pour le repli chez CIEL VITI
    /// </summary>
    [Serializable]
    public enum TypeMvtRepDecTraType
    {
        /// <summary>
        /// Same members as the Bordeaux TypeMvtRepDecTraType, but a separate type in another
        /// namespace, so the two cannot be used in place of each other.
        /// </summary>
        REPLI,
        DECLASSEMENT,
        TRANSFERT_CHANGEMENT_APPELLATION,
        // No file shows these members' codes: their names stand as their codes.
        ChAfPro,
        ChAfSp,
        ChCompte,
    }
}
