namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// The kinds of product characteristic that the till's quick buttons edit (the ticket's characteristic button
    /// names the one it shows).
    /// </summary>
    public enum TypeCaracteristique
    {
        /// <summary>The brand.</summary>
        Marque = 0,
    }
}
