namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Enumération des types de Positionnement du curseur
    /// </summary>
    public enum PositionnementCurseurEnum
    {
        /// <summary>
        /// Where the caret goes when a field takes focus.
        /// </summary>
        DebutDeTexte,
        FinDeTexte,
        SelectionTexte,
        Defaut
    }
}
