namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Etape en cours dans l'assistant de l'inventaire de démarrage
    /// </summary>
    public enum EtapeAssistantInventaireDemarrageEnum
    {
        /// <summary>
        /// Values 0 to 6 follow declaration order, with Accueil first and Fin last.
        /// </summary>
        Accueil,
        Lots,
        NonCommercialisable,
        Commercialisable,
        AutresVracs,
        AutresLoges,
        Fin,
        // No file shows the codes of the members below: their names stand as their codes.
        DatesTirage,
        SaisieLignesAutresLoges,
        SaisieLignesAutresVracs,
        SaisieLignesDateCommercialisable,
        SaisieLignesDateTirage,
        // named by the start-up inventory wizard and its views; no file shows their codes
        Debut,
        Inventaire,
        AutresConteneurs,
        Champagne,
        ChampagneApart,
        ProduitAlcool,
        ProduitAlcoolApart,
        CommercAlcool,
        RetraitRegistreCave,
        VinBu,
    }
}
