namespace Lanlavik.GC.GestionCom.Interop.SEPA
{
    /// <summary>
    /// Indique l'état d'un paiement lorsque la séquence est FRST où RCUR.
    /// </summary>
    public enum EtatSequenceInterop
    {
        /// <summary>
        /// Premier de la séquence.
        /// </summary>
        Premier,

        /// <summary>
        /// Suivant de la séquence.
        /// </summary>
        Suivant,

        /// <summary>
        /// Dernier de la séquence.
        /// </summary>
        Dernier,

        /// <summary>
        /// Séquence impossible (ponctuel).
        /// </summary>
        Aucun,
        // named by callers (ReglementInteropService): other names of the members above (same value)
        ESofadecid = Aucun,
        Finale = Dernier,
        Recurrent = Suivant,
    }

}
