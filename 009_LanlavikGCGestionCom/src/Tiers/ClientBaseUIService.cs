/*
 * Keeps a process-level cache of ClientBase records keyed by Guid, where each record is filled in
 * groups chosen by ClientChargementEnum flags. A request first checks the cache, then fetches only
 * the groups that are still null through TiersInteropServiceProxy, and writes them into the cached
 * instance. Invalidation sets selected groups back to null, so the next request for those groups
 * reloads them. Batch loading sorts the ids into three sets: cached and complete, cached but
 * incomplete, and not cached. It then makes at most one server call for each of the last two sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Configuration;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service d'accès aux informations de tiers pouvant servir de clients.
    /// </summary>
    public class ClientBaseUIService : UIServiceCacheBase<ClientBaseUIService, Guid, ClientBase>
    {
        /// <summary>
        /// Description d'accès au cahce des clients.
        /// </summary>
        static CacheDescription<Guid, ClientBase> ClientCacheDescription = new CacheDescription<Guid, ClientBase>(ConfigurationLocation.Process);

        /// <summary>
        /// Donne la description du cache du service.
        /// </summary>
        /// <returns>La description du cache du service.</returns>
        protected override CacheDescription<Guid, ClientBase> GetCacheDescription()
        {
            return ClientCacheDescription;
        }

        /// <summary>
        /// Charge un client mis en cache.
        /// </summary>
        /// <param name="key">La clef du client à charger.</param>
        /// <param name="br">Le résultat de l'opération.</param>
        /// <returns>Le client chargé.</returns>
        protected override ClientBase ChargerElement(Guid key, out BusinessResult br)
        {
            // The cache loader asks for all eight groups, so an element loaded through the base
            // class's path has every group filled.
            ClientChargementEnum infosEnTeteACharger = ClientChargementEnum.Base | ClientChargementEnum.Facturation |
                                                       ClientChargementEnum.Livraison |
                                                       ClientChargementEnum.AdresseFacturation |
                                                       ClientChargementEnum.AdresseLivraison |
                                                       ClientChargementEnum.ZoneLibre |
                                                       ClientChargementEnum.EDI | ClientChargementEnum.Divers;
            // br is set by DonnerClientBaseParId; a failed or empty load returns null.
            return DonnerClientBaseParId(key, infosEnTeteACharger, out br);
        }

        /// <summary>
        /// Donne un client correspondant à la clé passée en paramètre.
        /// </summary>
        /// <param name="key">La clé du tiers recherché.</param>
        /// <param name="infosEnTeteACharger">La description du type d'informations à charger.</param>
        /// <param name="br">Le résultat de l'opération.</param>
        /// <returns>Le client correspondant.</returns>
        public ClientBase DonnerClientBaseParId(Guid key, ClientChargementEnum infosEnTeteACharger, out BusinessResult br)
        {
            // Starts with a fresh result so a cache hit with nothing missing returns without any
            // server call.
            br = new BusinessResult();
            ClientBase clientACompleter;

            // On cherche le client dans le cache
            if (!Cache.TryGetByTechnicalKey(key, out clientACompleter))
            {
                // Si cela n'a pas marché, on va le chercher sur le serveur
                clientACompleter = this.ChargerAppelService(key, infosEnTeteACharger, out br);
                // On ajoute le résultat dans le cache
                if (br.IsSuccess && clientACompleter != null)
                {
                    // Only a successful, non-null load is cached, so failures are retried on the
                    // next call instead of being stored.
                    this.AjouterElement(clientACompleter);
                }
            }
            else
            {
                // On a trouvé le client dans le cache, mais il n'a peut-être pas toutes les infos demandées
                ClientChargementEnum infosEnTeteAAjouter = DonnerInfosManquantesEntete(clientACompleter, infosEnTeteACharger);
                // A nonzero value means at least one requested group is null in the cached
                // instance. For example, asking for Base|EDI when only EDI is null gives EDI, and
                // only EDI is fetched.
                if (infosEnTeteAAjouter > 0)
                {
                    // Si des données entête demandées sont manquantes, on complète le client avec les infos manquantes
                    ClientBase clientAAjouter = this.ChargerAppelService(key, infosEnTeteAAjouter, out br);

                    // On failure the cached client is returned unchanged, still missing the groups
                    // that could not be loaded; the caller must check br.
                    if (br.IsSuccess)
                    {
                        // When the client is still cached, ChargerClientsBaseAppelService has
                        // already written the fetched groups into that cached instance and
                        // returned it, so both arguments refer to the same object.
                        CompleterClientBase(clientACompleter, clientAAjouter, infosEnTeteAAjouter);
                    }
                }
            }

            // May be null only when the client was absent from the cache and the load failed or
            // returned nothing.
            return clientACompleter;
        }

        /// <summary>
        /// Copies only the groups whose flag is set in infosEnteteAAjouter, so groups already
        /// present in the target are left as they are.
        /// </summary>
        private static void CompleterClientBase(ClientBase clientACompleter, ClientBase clientAAjouter, ClientChargementEnum infosEnteteAAjouter)
        {
            if ((infosEnteteAAjouter & ClientChargementEnum.Base) == ClientChargementEnum.Base)
            {
                // Base moves the seven identity fields together through TransfererBase rather than
                // a single property.
                TransfererBase(clientACompleter, clientAAjouter);
            }

            if ((infosEnteteAAjouter & ClientChargementEnum.Facturation) == ClientChargementEnum.Facturation)
            {
                clientACompleter.Facturation = clientAAjouter.Facturation;
            }

            if ((infosEnteteAAjouter & ClientChargementEnum.AdresseFacturation) == ClientChargementEnum.AdresseFacturation)
            {
                clientACompleter.AdresseFacturation = clientAAjouter.AdresseFacturation;
            }

            if ((infosEnteteAAjouter & ClientChargementEnum.Livraison) == ClientChargementEnum.Livraison)
            {
                clientACompleter.Livraison = clientAAjouter.Livraison;
            }

            if ((infosEnteteAAjouter & ClientChargementEnum.AdresseLivraison) == ClientChargementEnum.AdresseLivraison)
            {
                clientACompleter.AdresseLivraison = clientAAjouter.AdresseLivraison;
            }

            if ((infosEnteteAAjouter & ClientChargementEnum.ZoneLibre) == ClientChargementEnum.ZoneLibre)
            {
                clientACompleter.ZoneLibre = clientAAjouter.ZoneLibre;
            }

            if ((infosEnteteAAjouter & ClientChargementEnum.EDI) == ClientChargementEnum.EDI)
            {
                clientACompleter.EDI = clientAAjouter.EDI;
            }

            if ((infosEnteteAAjouter & ClientChargementEnum.Divers) == ClientChargementEnum.Divers)
            {
                clientACompleter.Divers = clientAAjouter.Divers;
            }
        }

        /// <summary>
        /// Returns the subset of infosACharger whose groups are null on clientBase; flags that were
        /// not requested are never reported, even when their groups are null.
        /// </summary>
        private static ClientChargementEnum DonnerInfosManquantesEntete(ClientBase clientBase, ClientChargementEnum infosACharger)
        {
            // Starts empty so that a fully loaded client yields None.
            ClientChargementEnum infosManquantes = ClientChargementEnum.None;
            // The base part, like the other groups, is missing when it was requested and Code is
            // null, as InvaliderElement(Base) leaves it.
            if (((infosACharger & ClientChargementEnum.Base) == ClientChargementEnum.Base) && clientBase.Code == null)
            {
                infosManquantes |= ClientChargementEnum.Base;
            }

            if (((infosACharger & ClientChargementEnum.Facturation) == ClientChargementEnum.Facturation) && clientBase.Facturation == null)
            {
                infosManquantes |= ClientChargementEnum.Facturation;
            }

            if (((infosACharger & ClientChargementEnum.AdresseFacturation) == ClientChargementEnum.AdresseFacturation) && clientBase.AdresseFacturation == null)
            {
                infosManquantes |= ClientChargementEnum.AdresseFacturation;
            }

            if (((infosACharger & ClientChargementEnum.Livraison) == ClientChargementEnum.Livraison) && clientBase.Livraison == null)
            {
                infosManquantes |= ClientChargementEnum.Livraison;
            }

            if (((infosACharger & ClientChargementEnum.AdresseLivraison) == ClientChargementEnum.AdresseLivraison) && clientBase.AdresseLivraison == null)
            {
                infosManquantes |= ClientChargementEnum.AdresseLivraison;
            }

            if (((infosACharger & ClientChargementEnum.ZoneLibre) == ClientChargementEnum.ZoneLibre) && clientBase.ZoneLibre == null)
            {
                infosManquantes |= ClientChargementEnum.ZoneLibre;
            }

            if (((infosACharger & ClientChargementEnum.EDI) == ClientChargementEnum.EDI) && clientBase.EDI == null)
            {
                infosManquantes |= ClientChargementEnum.EDI;
            }

            if (((infosACharger & ClientChargementEnum.Divers) == ClientChargementEnum.Divers) && clientBase.Divers == null)
            {
                infosManquantes |= ClientChargementEnum.Divers;
            }

            // A result of None tells callers that the cached instance can be used as is.
            return infosManquantes;
        }

        /// <summary>
        /// Charge un client via l'appel service.
        /// </summary>
        /// <param name="clientId">Id guid du client.</param>
        /// <param name="infosEnTeteACharger">Les infos en tête à charger.</param>
        /// <param name="br">The BusinessResult to use.</param>
        /// <returns>Le client chargé.</returns>
        private ClientBase ChargerAppelService(Guid clientId, ClientChargementEnum infosEnTeteACharger, out BusinessResult br)
        {
            ClientBase clientChargé;
            // The single id is wrapped in a list so that single and batch loads share one proxy
            // path.
            List<Guid> listeId = new List<Guid>();
            listeId.Add(clientId);
            List<ClientBase> listeBaseChargee = this.ChargerClientsBaseAppelService(listeId, infosEnTeteACharger, out br);
            // Null is returned both on failure and when the server returns no client for the id.
            if (br.IsSuccess && listeBaseChargee.Count > 0)
            {
                // Only the first element is taken, since one id was sent.
                clientChargé = listeBaseChargee.First();
                return clientChargé;
            }

            return null;
        }

        /// <summary>
        /// Fetches the listed ids with the given groups. Each result is merged into the instance
        /// already cached under its Id, or into a new ClientBase when none is cached. The returned
        /// list holds those target instances, not the raw proxy objects.
        /// </summary>
        private List<ClientBase> ChargerClientsBaseAppelService(List<Guid> listeId, ClientChargementEnum infosEnTeteACharger, out BusinessResult br)
        {
            // Created before the guard so that a null or empty id list returns an empty list
            // without calling the proxy.
            br = new BusinessResult();
            List<ClientBase> listeClients = new List<ClientBase>();

            if (listeId != null && listeId.Count > 0)
            {
                BusinessResult brOperationResult;
                List<ClientBase> listeBaseChargee = TiersInteropServiceProxy.Instance.ChargerListeClientBase(listeId, infosEnTeteACharger, out brOperationResult);
                // The proxy's result is merged, so its errors reach the caller through br.
                br.Merge(brOperationResult);
                foreach (ClientBase clientChargé in listeBaseChargee)
                {
                    // On cherche le client dans le cache
                    ClientBase clientACompleter;

                    // The cached instance is reused so that every holder of that reference sees
                    // the newly loaded groups.
                    if (!Cache.TryGetByTechnicalKey(clientChargé.Id, out clientACompleter))
                    {
                        clientACompleter = new ClientBase();
                    }

                    // The base fields are copied on every load, whether or not the Base flag was
                    // requested.
                    TransfererBase(clientACompleter, clientChargé);
                    // Every other group is copied only when requested, so groups loaded earlier on
                    // a cached instance survive a partial reload.
                    if ((infosEnTeteACharger & ClientChargementEnum.Facturation) == ClientChargementEnum.Facturation)
                    {
                        clientACompleter.Facturation = clientChargé.Facturation;
                    }

                    if ((infosEnTeteACharger & ClientChargementEnum.AdresseFacturation) == ClientChargementEnum.AdresseFacturation)
                    {
                        clientACompleter.AdresseFacturation = clientChargé.AdresseFacturation;
                    }

                    if ((infosEnTeteACharger & ClientChargementEnum.Livraison) == ClientChargementEnum.Livraison)
                    {
                        clientACompleter.Livraison = clientChargé.Livraison;
                    }

                    if ((infosEnTeteACharger & ClientChargementEnum.AdresseLivraison) == ClientChargementEnum.AdresseLivraison)
                    {
                        clientACompleter.AdresseLivraison = clientChargé.AdresseLivraison;
                    }

                    if ((infosEnTeteACharger & ClientChargementEnum.ZoneLibre) == ClientChargementEnum.ZoneLibre)
                    {
                        clientACompleter.ZoneLibre = clientChargé.ZoneLibre;
                    }

                    if ((infosEnTeteACharger & ClientChargementEnum.EDI) == ClientChargementEnum.EDI)
                    {
                        clientACompleter.EDI = clientChargé.EDI;
                    }

                    if ((infosEnTeteACharger & ClientChargementEnum.Divers) == ClientChargementEnum.Divers)
                    {
                        clientACompleter.Divers = clientChargé.Divers;
                    }

                    // New instances are not put in the cache here; callers decide whether to add
                    // them.
                    listeClients.Add(clientACompleter);
                }
            }

            return listeClients;
        }

        /// <summary>
        /// Copies the identity fields Id, Code, Nom, FamTiersId, EstVisible, EstInutilisable and
        /// Email from the reference to the target.
        /// </summary>
        private static void TransfererBase(ClientBase clientACompleter, ClientBase clientReference)
        {
            clientACompleter.Id = clientReference.Id;
            clientACompleter.Code = clientReference.Code;
            clientACompleter.Nom = clientReference.Nom;
            clientACompleter.FamTiersId = clientReference.FamTiersId;
            clientACompleter.EstVisible = clientReference.EstVisible;
            clientACompleter.EstInutilisable = clientReference.EstInutilisable;
            clientACompleter.Email = clientReference.Email;
        }

        /// <summary>
        /// Charge les client de base correspondants aux clés passées en paramètre.
        /// </summary>
        /// <param name="listeId">La liste des clés des client de base recherchés.</param>
        /// <param name="clientBaseChargement">Les informations à charger.</param>
        /// <param name="br">The BusinessResult to use.</param>
        /// <returns>Le client correspondant.</returns>
        public List<ClientBase> ChargerListeClients(List<Guid> listeId, ClientChargementEnum clientBaseChargement, out BusinessResult br)
        {
            // Public entry point that delegates directly to the internal batch loader.
            return this.ChargerListeClientInternal(listeId, clientBaseChargement, out br);
        }

        /// <summary>
        /// Returns the cached, completed and freshly loaded clients for the given ids, sorted by
        /// Code rather than in input order.
        /// </summary>
        private List<ClientBase> ChargerListeClientInternal(List<Guid> listeIdOri, ClientChargementEnum clientBaseChargement, out BusinessResult br)
        {
            List<Guid> listeGuidId = new List<Guid>();
            // Works on a copy, so the caller's list is not shrunk by the removals below.
            listeGuidId.AddRange(listeIdOri);
            br = new BusinessResult();
            List<ClientBase> listeClientsPasEnCache = new List<ClientBase>();
            List<ClientBase> listeClientsEnCache = new List<ClientBase>();
            List<Guid> listeClientsACompleter = new List<Guid>();
            Dictionary<Guid, ClientChargementEnum> dicInfosClientsAChargerEnTete = new Dictionary<Guid, ClientChargementEnum>();

            // on supprime de la liste, les id de client à charger déjà en cache et complets pour les infos manquantes.
            int i = 0;
            // The index advances only on a cache miss, because RemoveAt shifts the next id into
            // slot i. For [A, B, C], with A cached and complete, B not cached and C cached but
            // missing Facturation, the loop ends with [B] to load, A ready, and C to complete.
            while (i <= listeGuidId.Count - 1)
            {
                Guid idClient = listeGuidId[i];
                ClientBase clientRecherche = null;
                // TryGetByTechnicalKey gets the instance that is checked for missing groups.
                if (Cache.TryGetByTechnicalKey(idClient, out clientRecherche))
                {
                    ClientChargementEnum infosManquantes = DonnerInfosManquantesEntete(clientRecherche, clientBaseChargement);
                    if (infosManquantes > 0)
                    {
                        listeClientsACompleter.Add(idClient);
                        // Dictionary.Add throws if the same cached and incomplete id appears twice
                        // in the input.
                        dicInfosClientsAChargerEnTete.Add(idClient, infosManquantes);
                    }
                    else
                    {
                        // A cached and complete id repeated in the input is added here once for
                        // each occurrence.
                        listeClientsEnCache.Add(Cache.GetByTechnicalKey(idClient));
                    }

                    // Every cached id leaves the list, complete or not, so that only uncached ids
                    // go to the first server call.
                    listeGuidId.RemoveAt(i);
                }
                else
                {
                    i += 1;
                }
            }

            if (listeGuidId.Count > 0)
            {
                // This call replaces br, so its outcome decides whether the completion step below
                // runs.
                listeClientsPasEnCache = this.ChargerClientsBaseAppelService(listeGuidId, clientBaseChargement, out br);
                if (br.IsSuccess && listeClientsPasEnCache != null && listeClientsPasEnCache.Count > 0)
                {
                    // Only newly loaded clients are added to the cache; completed ones are already
                    // cached instances updated in place.
                    this.AjouterElements(listeClientsPasEnCache);
                }
            }

            // The completion call is skipped if loading the uncached clients failed.
            if (br.IsSuccess && listeClientsACompleter.Count > 0)
            {
                // A single call uses the union of the missing groups. For example, if C lacks
                // Facturation and D lacks EDI, both are fetched with Facturation|EDI, which also
                // overwrites any Facturation that D already had.
                ClientChargementEnum infosEnTeteACharger = RenvoyerInfosEnTeteACharger(dicInfosClientsAChargerEnTete);
                BusinessResult brComplement;
                List<ClientBase> listeClientsACompleterChargee = this.ChargerClientsBaseAppelService(listeClientsACompleter, infosEnTeteACharger, out brComplement);
                // Merging keeps any earlier error, so the partial success check below reflects
                // both calls.
                br.Merge(brComplement);
                if (br.IsSuccess)
                {
                    if (listeClientsACompleterChargee != null && listeClientsACompleterChargee.Count > 0)
                    {
                        listeClientsPasEnCache.AddRange(listeClientsACompleterChargee);
                    }
                }
            }

            if (listeClientsEnCache.Count > 0)
            {
                // Cached and complete clients are appended last; the final sort makes their
                // position irrelevant.
                listeClientsPasEnCache.AddRange(listeClientsEnCache);
            }

            // Sorting by Code with the default string comparer puts clients whose Code is null
            // first.
            return listeClientsPasEnCache.OrderBy(c => c.Code).ToList();
        }

        /// <summary>
        /// Fonction qui récupère toutes les informations à charger en entête, cad quand on ne récupère qu'une partie d'un client.
        /// </summary>
        /// <param name="dicInfos">La liste des clients et les information à charger.</param>
        /// <returns>ClientChargementEnum.</returns>
        private static ClientChargementEnum RenvoyerInfosEnTeteACharger(Dictionary<Guid, ClientChargementEnum> dicInfos)
        {
            // Starts from None so that an empty dictionary yields None.
            ClientChargementEnum infosEnTeteACharger = ClientChargementEnum.None;

            foreach (ClientChargementEnum infosACharger in dicInfos.Values.AsEnumerable().ToList())
            {
                // Combining with OR merges the clients' missing groups. For example, Facturation
                // from one client and EDI|Divers from another give Facturation|EDI|Divers.
                infosEnTeteACharger |= infosACharger;
            }

            return infosEnTeteACharger;
        }

        /// <summary>
        /// Fonction qui invalide des infos en tête du cache.
        /// </summary>
        /// <param name="infosEnTeteASupprimer">Les infos en tête à supprimer.</param>
        public void InvaliderCache(ClientChargementEnum infosEnTeteASupprimer)
        {
            // Applies the group invalidation to every cached key; the entries stay in the cache
            // with the chosen groups set to null.
            foreach (Guid key in Cache.TechnicalKeys)
            {
                InvaliderElement(key, infosEnTeteASupprimer);
            }
        }

        /// <summary>
        /// Fonction qui invalide des infos en tête d'un client du cache.
        /// </summary>
        /// <param name="key">La clé du client dans le cache.</param>
        /// <param name="infosEnTeteASupprimer">Les infos en tête à supprimer.</param>
        public void InvaliderElement(Guid key, ClientChargementEnum infosEnTeteASupprimer)
        {
            ClientBase clientRecherche = null;
            // A key that is not cached is ignored.
            if (Cache.TryGetByTechnicalKey(key, out clientRecherche))
            {
                if ((infosEnTeteASupprimer & ClientChargementEnum.Base) == ClientChargementEnum.Base)
                {
                    // For Base only Code is cleared, because Code is the field
                    // DonnerInfosManquantesEntete checks for the base group; the other base fields
                    // keep their values until the next reload.
                    clientRecherche.Code = null;
                }

                if ((infosEnTeteASupprimer & ClientChargementEnum.Facturation) == ClientChargementEnum.Facturation)
                {
                    // Each null assignment makes the group count as missing, so the next request
                    // that includes its flag fetches it again.
                    clientRecherche.Facturation = null;
                }

                if ((infosEnTeteASupprimer & ClientChargementEnum.AdresseFacturation) == ClientChargementEnum.AdresseFacturation)
                {
                    clientRecherche.AdresseFacturation = null;
                }

                if ((infosEnTeteASupprimer & ClientChargementEnum.Livraison) == ClientChargementEnum.Livraison)
                {
                    clientRecherche.Livraison = null;
                }

                if ((infosEnTeteASupprimer & ClientChargementEnum.AdresseLivraison) == ClientChargementEnum.AdresseLivraison)
                {
                    clientRecherche.AdresseLivraison = null;
                }

                if ((infosEnTeteASupprimer & ClientChargementEnum.ZoneLibre) == ClientChargementEnum.ZoneLibre)
                {
                    clientRecherche.ZoneLibre = null;
                }

                if ((infosEnTeteASupprimer & ClientChargementEnum.EDI) == ClientChargementEnum.EDI)
                {
                    clientRecherche.EDI = null;
                }

                if ((infosEnTeteASupprimer & ClientChargementEnum.Divers) == ClientChargementEnum.Divers)
                {
                    clientRecherche.Divers = null;
                }
            }
        }

        /// <summary>
        /// Fonction qui invalide des infos en tête d'une série de clients du cache.
        /// </summary>
        /// <param name="listeId">Les id des clients dans le cache.</param>
        public void InvaliderListeElements(List<Guid> listeId)
        {
            // The list is iterated directly, so it must not be null.
            foreach (Guid clientId in listeId)
            {
                // Calls the base class's one-argument overload, not the group-clearing
                // InvaliderElement of this class.
                base.InvaliderElement(clientId);
            }
        }
    }
}
