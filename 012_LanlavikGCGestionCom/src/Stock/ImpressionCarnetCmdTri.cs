namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// CritereEntete de Tri de l'impression du carnet de commande.
    /// </summary>
    public enum ImpressionCarnetCmdTri
    {
        /// <summary>
        /// Implicit values start at 0, so CritereN is N - 1, e.g. Critere13 is 12.
        /// </summary>
        Critere1,
        Critere2,
        Critere3,
        Critere4,
        Critere5,
        Critere6,
        Critere7,
        Critere8,
        Critere9,
        Critere10,
        Critere11,
        Critere12,
        Critere13
    }
}
