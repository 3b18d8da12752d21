namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Mode de navigation lors du déplacement dans la liste de navigation.
    /// </summary>
    public enum ModeDefilement
    {
        /// <summary>
        /// Ligne moves one row at a time; Page moves a whole page.
        /// </summary>
        Ligne = 0,
        Page = 1,
    }
}
