using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    /// <summary>
    /// Classe de services pour la gestion des informations LibreDoc.ZoneLibre pour les documents.
    /// </summary>
    public class ZoneLibreListeDocumentUIService : Common.UIServiceListeCacheBase<ZoneLibreListeDocumentUIService, String, ZoneLibreListeLigne>
    {
        #region Fields

        /// <summary>
        /// Description de cache utilisée pour faire le lien avec les informations cachées à dupliquer pour les Avoirs ou les préélèvements.
        /// </summary>
        private static Data.CacheDescription<String, ZoneLibreListeLigne> ZoneLibreListeDocumentCacheDescription = new Data.CacheDescription<String, ZoneLibreListeLigne>(ComponentModel.ObjectScope.Session);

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
            // Fills the document-level list of free-form field values. The out result is passed
            // through untouched, so any load failure reaches the base cache as reported by the
            // proxy.
            return GestionCom.Interop.DocumentInteropServiceProxy.Instance.ChargerListeZoneLibreListeDocument(out br);
        }

        /// <summary>
        /// Se charge de fournir de retourner la description du cache des élements de la liste.
        /// </summary>
        /// <returns>La description du cache des données clients.</returns>
        protected override Data.CacheDescription<String, ZoneLibreListeLigne> GetCacheDescription()
        {
            // Returned every time rather than built per call, so all callers share one
            // session-scoped cache. A new description here would give each call an empty cache.
            return ZoneLibreListeDocumentCacheDescription;
        }

        #endregion Methods
    }
}
