using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Configuration;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service d'accès aux informations des contacts.
    /// </summary>
    public class ContactListeUIService : UIServiceListeCacheBase<ContactListeUIService, Guid, ContactListe>
    {   
        /// <summary>
        /// Description d'accès au cache des contacts.
        /// </summary>
        static CacheDescription<Guid, ContactListe> contactListeCacheDescription = new CacheDescription<Guid, ContactListe>(ConfigurationLocation.User);

        /// <summary>
        /// Méthode permettant de charger la liste des contacts spécifique à chaque service.
        /// </summary>
        /// <returns>Liste des contacts.</returns>
        protected override BusinessResult<IEnumerable<ContactListe>> ChargerListe()
        {
            // The wait status is always turned off, even when the service call throws.
            Wait.EnableWaitStatus();
            try
            {
                return ServiceProviderHelper<IContactService>.Instance.ChargerContactsListe();
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Renvoie la liste des contacts issue de chargerListe() et les filtre à partir du filtre de paramètre ContactListeLookupFilter filtre.
        /// </summary>
        /// <param name="filtre">Un filtre avec les critères de recherche.</param>
        /// <returns>La liste des contacts issue de chargerListe().</returns>
        public virtual BusinessResult<IEnumerable<ContactListe>> DonnerListeVisible(ContactListeLookupFilter filtre)
        {
            BusinessResult<IEnumerable<ContactListe>> result = new BusinessResult<IEnumerable<ContactListe>>();
            // The empty list is overwritten by whichever service call runs; the filter's other
            // criteria are not used.
            result.Value = new List<ContactListe>();
            if (filtre.TiersId.HasValue)
            {
                // This reads straight from the service and bypasses the cache.
                result = ServiceProviderHelper<IContactService>.Instance.ChargerContactsListeParTiersId(filtre.TiersId.Value);
            }
            else
            {
                result = ServiceProviderHelper<IContactService>.Instance.ChargerContactsListe();
            }

            return result;
        }

        /// <summary>
        /// Donne la description du cache du service.
        /// </summary>
        /// <returns>La description du cache du service.</returns>
        protected override CacheDescription<Guid, ContactListe> GetCacheDescription()
        {
            return contactListeCacheDescription;
        }
    }
}
