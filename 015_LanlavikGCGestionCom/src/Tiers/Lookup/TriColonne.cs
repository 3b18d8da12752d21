namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Les différents critères possible pour le tri d'une colonne.
    /// </summary>
    public enum TriColonne
    {
        /// <summary>
        /// Sort keys for the third party lookup; the description text is the value used for each
        /// key.
        /// </summary>
        [Data.EnumValueDescription("NOM", "NOM")] Nom,
        [Data.EnumValueDescription("CODE", "CODE")] Code,
    }
}
