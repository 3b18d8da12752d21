namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Segment R : Type du rapport de message (accepté, rejeté)
    /// </summary>
    public enum CodeOnLineRapportTypeLigneMessageSynchro
    {
        /// <summary>
        /// NonEnvoye is value 0, so a new report line starts as not sent.
        /// </summary>
        NonEnvoye,
        Rejet,
        Accepte,
        // named by callers; no file shows its code
        MessageSuccess,
        Erreur,
        Information,
    }
}
