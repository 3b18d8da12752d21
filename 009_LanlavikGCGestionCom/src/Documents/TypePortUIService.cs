using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service UI des types de port.
    /// </summary>
    public class TypePortUIService : UIServiceListeCacheBase<TypePortUIService, string, TypePort>
    {
        #region Objets

        /// <summary>
        /// Descriptif du cache.
        /// </summary>
        private static CacheDescription<string, TypePort> TypePortCacheDescription =
            new CacheDescription<string, TypePort>(ObjectScope.Session);

        #endregion

        #region Chargement

        /// <summary>
        /// Donne la liste des types de port.
        /// </summary>
        /// <param name="br"></param>
        /// <returns>La liste des types de port.</returns>
        protected override IEnumerable<TypePort> ChargerListe(out BusinessResult br)
        {
            // Carriage types come from the interop layer and are cached for the session, keyed by
            // string.
            return DocumentInteropServiceProxy.Instance.ChargerListeTypePort(out br);
        }

        #endregion

        /// <summary>
        /// Retourner le cache correspondant
        /// </summary>
        protected override CacheDescription<string, TypePort> GetCacheDescription()
        {
            return TypePortCacheDescription;
        }
    }
}
