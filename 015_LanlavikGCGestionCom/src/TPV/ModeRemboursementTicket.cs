namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Classe renseignant le mode de remboursement du ticket en cours
    /// </summary>
    public enum ModeRemboursementTicket
    {
        /// <summary>
        /// None means the current ticket is not being refunded.
        /// </summary>
        None = 0,
        Identique = 1,
        Autre = 2,
        /// <summary>
        /// Avoir refunds the ticket as a credit note.
        /// </summary>
        Avoir = 3
    }
}
