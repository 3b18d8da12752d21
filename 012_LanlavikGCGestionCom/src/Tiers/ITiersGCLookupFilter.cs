namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Filtre de type GestionCom pour la lookup des tiers (client / fournisseur)
    /// </summary>
    public interface ITiersGCLookupFilter
    {
        /// <summary>
        /// Two separate switches: unusable tiers and hidden tiers are shown independently.
        /// </summary>
        bool AfficherTiersInutilisables { get; set; }

        bool AfficherTiersNonVisibles { get; set; }
    }
}
