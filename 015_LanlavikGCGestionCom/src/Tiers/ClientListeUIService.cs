/*
 * Loads client list entries (ClientListe) keyed by Guid from a streaming client service and keeps
 * them in a cache. Both public ChargerListe overloads follow the same path: call the service,
 * merge its business result, and, on success only, pass the returned stream to AlimenterCache.
 * AlimenterCache deserializes the stream and reconciles each item with the cache. ChargerElement,
 * the per-key loader the cache base class uses, reuses the identifier overload with a single key.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class ClientListeUIService : UIServiceCacheBase<ClientListeUIService, Guid, ClientListe>
    {
        /// <summary>
        /// Description du cache pour ClientListeUIService
        /// </summary>
        private static CacheDescription<Guid, ClientListe> _clientListeCacheDescription = new CacheDescription<Guid, ClientListe>(Lanlavik.ComponentModel.ObjectScope.Module);

        #region UIServiceCacheBase Members

        protected override CacheDescription<Guid, ClientListe> GetCacheDescription() => _clientListeCacheDescription;

        /// <summary>
        /// Loads one key without extra info; on service failure or an empty answer, errors are
        /// merged and Value keeps its default.
        /// </summary>
        protected override BusinessResult<ClientListe> ChargerElement(Guid key)
        {
            var br = new BusinessResult<ClientListe>();

            var brListeClientListe = this.ChargerListe(new Guid[] { key }, InfosAChargerClientFournisseurListeEnum.Aucun);
            br.Merge(brListeClientListe);

            // A null or empty list is skipped, so a missing client yields no Value rather than an
            // exception.
            if (br.IsSuccess && !brListeClientListe.Value.IsNullOrEmpty())
            {
                br.Value = brListeClientListe.Value.FirstOrDefault();
            }

            return br;
        }

        #endregion UIServiceCacheBase members


        /// <summary>
        /// Chargement d'une liste de ClientListe pour un filtre et alimentation du cache.
        /// </summary>
        /// <param name="filtre">Filtre de recherche.</param>
        /// <returns>La liste des ClientListes.</returns>
        public BusinessResult<List<ClientListe>> ChargerListe(ClientFournisseurLookupFilter filtre)
            => ChargerListe(filtre, InfosAChargerClientFournisseurListeEnum.Aucun);

        public BusinessResult<List<ClientListe>> ChargerListe(ClientFournisseurLookupFilter filtre, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            var br = new BusinessResult<List<ClientListe>>();

            // The filter and the extra-info choice travel together in one parameters object.
            var resultatService = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerClientListesAvecFiltre(new ClientListeChargerParameters { Filtre = filtre, InfosACharger = infosACharger });

            br.Merge(resultatService.Br);
            
            if (resultatService.Br.IsSuccess)
            {
                // Copying into a List forces the lazy AlimenterCache iterator to run now, so the
                // stream is read and the cache updated before the method returns.
                br.Value = new List<ClientListe>(AlimenterCache(resultatService.Stream));
            }

            return br;
        }

        /// <summary>
        /// Chargement d'une liste de ClientListe pour une liste d'identifiants et alimentation du cache.
        /// </summary>
        /// <param name="listeId">Liste d'identifiants.</param>
        /// <param name="infosACharger">Cible pour le chargement de infos complémentaires.</param>
        /// <returns>La liste des ClientListes.</returns>
        public BusinessResult<List<ClientListe>> ChargerListe(IEnumerable<Guid> listeId, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            var br = new BusinessResult<List<ClientListe>>();

            using (var streamClientListeIn = new MemoryStream(1024))
            {
                // The identifiers are sent as a DataContract-serialized List<Guid>; ToList
                // materializes any lazy sequence first.
                DataContractSerializer contractSerializerClientListeId = new DataContractSerializer(typeof(List<Guid>));
                contractSerializerClientListeId.WriteObject(streamClientListeIn, listeId.ToList());
                streamClientListeIn.Flush();
                // Rewinding is required, otherwise the service would read from the end of the
                // stream and see no identifiers.
                streamClientListeIn.Position = 0;

                var resultatService = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerListeClientListeAvecListeId(new ClientListeChargerStreamParameters { InStream = streamClientListeIn, InfosACharger = infosACharger });

                br.Merge(resultatService.Br);
                if (resultatService.Br.IsSuccess)
                {
                    // Enumerated inside the using block, while the outgoing memory stream is still
                    // alive.
                    br.Value = new List<ClientListe>(AlimenterCache(resultatService.Stream));
                }
            }
            return br;
        }

        /// <summary>
        /// Désérialisation du Stream passé en paramètre pour avoir une liste de ClientListe
        /// et alimentations du cache.
        /// </summary>
        /// <param name="streamClientListe">Stream contenant la représentation sérializée d'une liste de ClientListe.</param>
        /// <returns>La liste des ClientListe.</returns>
        private IEnumerable<ClientListe> AlimenterCache(Stream streamClientListe)
        {
            // Because this method is an iterator, the null check only runs when enumeration
            // starts, not at the call.
            Requires.NotNull(streamClientListe, nameof(streamClientListe));

            var contractSerializerClientListeId = new DataContractSerializer(typeof(List<ClientListe>));

            var listeClientListe = (List<ClientListe>)contractSerializerClientListeId.ReadObject(streamClientListe);

            ClientListe clientListeCache;
            foreach (var clientListe in listeClientListe)
            {
                // When the Id is already cached, the cached instance is what gets yielded, so
                // callers share the cache's object; the freshly read item is passed to DeepCopy
                // with it.
                if (this.Cache.TryGetByTechnicalKey(clientListe.Id, out clientListeCache) && clientListeCache != null)
                {
                    clientListe.DeepCopy(clientListeCache);
                }
                else
                {
                    // A new Id is added to the cache, and the deserialized object itself becomes
                    // the cached instance.
                    this.Cache.Add(clientListe);
                    clientListeCache = clientListe;
                }
                yield return clientListeCache;
            }
        }
    }
}
