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
        Critere13,
        // Other names the stock consultation gives the same sort criteria (same values).
        Crit_1 = Critere1, Crit_2 = Critere2, Crit_3 = Critere3, Crit_4 = Critere4, Crit_5 = Critere5, Crit_6 = Critere6, Crit_7 = Critere7,
        Crit_8 = Critere8, Crit_9 = Critere9, Crit_10 = Critere10, Crit_11 = Critere11, Crit_12 = Critere12, Crit_13 = Critere13
    }
}
