using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service UI des paramètres documents.
    /// </summary>
    public class ParamDocumentUIService : UIServiceListeCacheBase<ParamDocumentUIService, Guid, ParamDocument>
    {
        #region Objets

        /// <summary>
        /// Descriptif du cache.
        /// </summary>
        private static CacheDescription<Guid, ParamDocument> ParamDocumentCacheDescription =
            new CacheDescription<Guid, ParamDocument>(ObjectScope.Application);

        #endregion

        #region Chargement

        /// <summary>
        /// Donne la liste des paramètres généraux des documents.
        /// </summary>
        /// <param name="br"></param>
        /// <returns>La liste des paramètres généraux des documents.</returns>
        protected override IEnumerable<ParamDocument> ChargerListe(out BusinessResult br)
        {
            // The general document settings are read through the interop proxy and cached once for
            // the whole application.
            return DocumentInteropServiceProxy.Instance.ChargerParametreGeneralDocument(out br);
        }

        #endregion

        /// <summary>
        /// Retourner le cache correspondant
        /// </summary>
        protected override CacheDescription<Guid, ParamDocument> GetCacheDescription()
        {
            // Application scope, so a settings change is only seen after this cache is reloaded.
            return ParamDocumentCacheDescription;
        }
    }
}
