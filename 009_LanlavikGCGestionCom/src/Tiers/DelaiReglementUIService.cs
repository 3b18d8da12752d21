using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Configuration;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service d'accès aux informations des délais de règlement.
    /// </summary>
    public class DelaiReglementUIService : UIServiceListeCacheBase<DelaiReglementUIService, String, DelaiReglement>
    {
        /// <summary>
        /// Description du cache pour les délais de règlement.
        /// </summary>
        static CacheDescription<String, DelaiReglement> delaiReglementCacheDescription = new CacheDescription<string, DelaiReglement>(ConfigurationLocation.User);

        /// <summary>
        /// Donne la description du cache du service.
        /// </summary>
        /// <returns>La description du cache du service.</returns>
        protected override CacheDescription<string, DelaiReglement> GetCacheDescription()
        {
            return delaiReglementCacheDescription;
        }

        /// <summary>
        /// Méthode permettant de charger la liste des délais de règlement spécifique à chaque service.
        /// </summary>
        /// <returns>Liste des délais de règlement.</returns>
        protected override BusinessResult<IEnumerable<DelaiReglement>> ChargerListe()
        {
            // The list is loaded whole and cached per user, keyed by a string.
            return DelaiReglementInteropServiceProxy.Instance.ChargerListeDelaiReglement();
        }
    }
}
