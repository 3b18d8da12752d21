namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Interface définisssant les DataProvider gérant les chargements de cache.
    /// </summary>
    public interface IDataProviderGC
    {
        /// <summary>
        /// Permet d'ajouter une requête de cache pour être chargée.
        /// </summary>
        /// <param name="requeteCacheListe">RequeteCache à charger.</param>
        void AjouterRequeteCacheACharger( MIBEVIOAncServiceCacheBase requeteCacheListe);
    }
}
