namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Type du filtre sur les contacts inutilisables dans la recherche de tiers
    /// </summary>
    public enum FiltreContactInutilisableEnum
    {
        /// <summary>
        /// On afficher uniquement les contacts utilisables
        /// </summary>
        Utilisable = 0,

        /// <summary>
        /// On afficher uniquement les contacts inutilisables
        /// </summary>
        Inutilisable = 1,

        /// <summary>
        /// On afficher tous les contacts
        /// </summary>
        Tous = 2,
        // named by callers; no file shows its code: the usable contacts under other names
        ChargerContactUtilisable = Utilisable,
        ChargerContactsUtilisables = Utilisable,
        // named by the record's contacts module (015): every contact, the unusable ones too, as Tous
        AucunFiltre = Tous,
        RecupInutilisable = Tous
    }
}
