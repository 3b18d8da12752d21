using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// annotation du type des mouvements utilisés pour le repli chez Bordeaux
    /// </summary>
    [Serializable]
    public enum TypeMvtRepDecTraType
    {
        /// <summary>
        /// The member names are the values exchanged; their order sets the underlying integers 0, 1
        /// and 2.
        /// </summary>
        REPLI,
        DECLASSEMENT,
        TRANSFERT_CHANGEMENT_APPELLATION,
        // No file shows these members' codes: their names stand as their codes.
        CHANGEMENT_COMPTE_APPELLATION,
    }
}
