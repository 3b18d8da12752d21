namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Les différents critères possible pour le tri d'une colonne.
    /// </summary>
    public enum TriColonne
    {
        /// <summary>
        /// Sort keys for the document lookup; the description text is the value used for each key.
        /// </summary>
        [Data.EnumValueDescription("NRDOCUMENT", "NRDOCUMENT")] NrDocument,
        [Data.EnumValueDescription("DATE", "DATE")] Date,
    }
}
