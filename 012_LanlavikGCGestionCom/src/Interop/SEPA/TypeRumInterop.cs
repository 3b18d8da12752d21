namespace Lanlavik.GC.GestionCom.Interop.SEPA
{
    /// <summary>
    /// Les type de RUM.
    /// </summary>
    public enum TypeRumInterop
    {
        /// <summary>
        /// Séquence de paiement unique.
        /// </summary>
        Ponctuel,

        /// <summary>
        /// indique que le RUM sera utilisé dans une séquence de paiement récurrente.
        /// </summary>
        Sequentiel,
        // named by callers (ReglementInteropService): other names of the members above (same value)
        Permanent = Sequentiel,
        Transitoire = Ponctuel,
    }

}
