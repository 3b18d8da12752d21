using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Classe de services pour la gestion de la 1ere liste pour les informations LibreDoc.ZoneLibre pour les documents.
    /// </summary>
    public class ZoneLibreListeLigne1UIService : Common.UIServiceListeCacheBase<ZoneLibreListeLigne1UIService, String, ZoneLibreListeLigne>
    {
        #region Fields

        /// <summary>
        /// Description de cache utilisée pour faire le lien avec les informations de la liste.
        /// </summary>
        private static Data.CacheDescription<String, ZoneLibreListeLigne> ZoneLibreListe1CacheDescription = new Data.CacheDescription<String, ZoneLibreListeLigne>(ComponentModel.ObjectScope.Session);

        #endregion Fields

        #region Methods

        /// <summary>
        /// Charger la liste des élements à mettre dans le cache.
        /// </summary>
        /// <returns>
        /// La liste des éléments chargés.
        /// </returns>
        protected override System.Collections.Generic.IEnumerable<ZoneLibreListeLigne> ChargerListe(out Data.BusinessResult br)
        {
            // The 1 selects the first free-form list. It must differ from the 2 used by the
            // second-list service, or both caches would hold the same values.
            return GestionCom.Interop.DocumentInteropServiceProxy.Instance.ChargerListeZoneLibreListe(1, out br);
        }

        /// <summary>
        /// Se charge de fournir de retourner la description du cache des élements de la liste.
        /// </summary>
        /// <returns>La description du cache des données clients.</returns>
        protected override Data.CacheDescription<String, ZoneLibreListeLigne> GetCacheDescription()
        {
            // Each list service keeps its own static description, so the first and second lists
            // never share cache entries even though they hold the same line type.
            return ZoneLibreListe1CacheDescription;
        }

        #endregion Methods
    }
}
