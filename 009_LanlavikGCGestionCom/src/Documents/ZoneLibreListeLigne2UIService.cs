using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Classe de services pour la gestion de la 2eme liste pour les informations LibreDoc.ZoneLibre pour les documents.
    /// </summary>
    public class ZoneLibreListeLigne2UIService : Common.UIServiceListeCacheBase<ZoneLibreListeLigne2UIService, String, ZoneLibreListeLigne>
    {
        #region Fields

        /// <summary>
        /// Description de cache utilisée pour faire le lien avec les informations de la liste.
        /// </summary>
        private static Data.CacheDescription<String, ZoneLibreListeLigne> ZoneLibreListe2CacheDescription = new Data.CacheDescription<String, ZoneLibreListeLigne>(ComponentModel.ObjectScope.Session);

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
            // The 2 selects the second free-form list. Changing it to 1 would make this cache a
            // copy of the first list.
            return GestionCom.Interop.DocumentInteropServiceProxy.Instance.ChargerListeZoneLibreListe(2, out br);
        }

        /// <summary>
        /// Se charge de fournir de retourner la description du cache des élements de la liste.
        /// </summary>
        /// <returns>La description du cache des données clients.</returns>
        protected override Data.CacheDescription<String, ZoneLibreListeLigne> GetCacheDescription()
        {
            // Separate from the first list's description on purpose. Sharing it would mix the two
            // lists in one session cache.
            return ZoneLibreListe2CacheDescription;
        }

        #endregion Methods
    }
}
