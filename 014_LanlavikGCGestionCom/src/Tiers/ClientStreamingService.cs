/*
 * Serves client lists and client entry records to WCF callers. Each reply carries a BusinessResult
 * and, on success, a MemoryStream holding a DataContractSerializer payload. Requests come in
 * through public methods that read a filter, a list of ids or a list of codes, some of them
 * deserialized from an input stream. The shared pipeline loads base rows from ClientDAL keyed by
 * client id, enriches them in place according to flag enums, filters them in memory and serializes
 * them. Every step merges its BusinessResult into the one passed onward, so later steps test
 * IsSuccess before using values, and reply streams are released in OperationCompleted handlers.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Transactions;
    using Lanlavik.CFGIP.General;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.CFGIP.General.Entities;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.Common.Tiers.Contracts;
    using Lanlavik.GC.GestionCom.GRC;
    using Lanlavik.GC.GestionCom.Scripter;
    using Lanlavik.GC.GestionCom.Tiers.DAL;
    using Lanlavik.ServiceModel;
    using LanlavikCommonContracts = Lanlavik.GC.Common.Contracts;

    /// <summary>
    /// Service de gestion en streaming des clients
    /// </summary>
    public class ClientStreamingService : ServiceBase, IClientStreamingService
    {
        /// <summary>
        /// Initialise le constructeur statique.
        /// </summary>
        static ClientStreamingService()
        {
            // Runs once, before any member of the class is first used, so the registration done by
            // ClientFournisseurListeRules.EnregistrerTypePourFilterField is in place before
            // FiltrerClientListes builds advanced-filter predicates from CreerFilterFieldsClient
            // or caller-supplied fields.
            ClientFournisseurListeRules.EnregistrerTypePourFilterField();
        }

        /// <summary>
        /// Charges les clients liste correspondant au filtre demandé
        /// </summary>
        /// <param name="clientListeChargerParameters">paramètres de chargement des clients liste</param>
        /// <returns> liste des clients demandés</returns>
        public ClientListeChargerStreamResponse ChargerClientListesAvecFiltre(ClientListeChargerParameters clientListeChargerParameters)
        {
            // The filter arrives already deserialized in the parameters. It must be a
            // ClientFournisseurLookupFilter or a TravauxClientFournisseurFiltre; any other runtime
            // type makes ChargerClientListes throw ArgumentException before anything is loaded.
            return ChargerClientListesAvecFiltreInternal(clientListeChargerParameters.Filtre, clientListeChargerParameters.InfosACharger);
        }

        /// <summary>
        /// Charge un les clients liste correspondant au filtre Travaux.
        /// </summary>
        /// <param name="parametres">Paramètres contenant le filtre</param>
        /// <returns>
        /// liste des clients demandés
        /// </returns>
        public ClientListeChargerStreamResponse ChargerClientListeAvecFiltreTravaux(TravauxClientListeChargerParameters parametres)
        {
            // The Travaux filter is sent as a DataContractSerializer payload in InStream and cast
            // back to TravauxClientFournisseurFiltre, so the stream must hold exactly that
            // contract type or ReadObject or the cast fails before any loading starts.
            return ChargerClientListesAvecFiltreInternal((TravauxClientFournisseurFiltre)new DataContractSerializer(typeof(TravauxClientFournisseurFiltre)).ReadObject(parametres.InStream), parametres.InfosACharger);
        }

        /// <summary>
        /// Charger les clients / fournisseurs liste à partir de leur id
        /// </summary>
        /// <param name="parametres">Paramètres de chargement</param>
        /// <returns>
        /// Réponse de chargement des clients liste à partir d'une liste d'Id
        /// </returns>        
        public ClientListeChargerStreamResponse ChargerListeClientListeAvecListeId(ClientListeChargerStreamParameters parametres)
        {
            // The ids travel as a serialized List<Guid> in InStream. The private overload then
            // loads, enriches and serializes them, without the in-memory filtering, the
            // NombreTiersMax cap or the derived Departement and Siret values of the filter path.
            return ChargerListeClientListeAvecListeId(
                    (IEnumerable<Guid>)(List<Guid>)new DataContractSerializer(typeof(List<Guid>)).ReadObject(parametres.InStream),
                    parametres.InfosACharger);
        }

        /// <summary>
        /// Charges les clients liste correspondant au filtre demandé
        /// </summary>
        /// <param name="filtre">Filtre</param>
        /// <param name="infosACharger">enemuartion des informations à charger</param>
        /// <returns>
        /// liste des clients demandés
        /// </returns>
        public static ClientListeChargerStreamResponse ChargerClientListesAvecFiltreInternal(IClientFournisseurFiltre filtre, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            // Loads, enriches, derives, filters and caps the client list, then serializes it into
            // the reply stream. The reply always carries a Br, but Stream is set only when loading
            // succeeded, so callers must check Br before reading Stream.
            ClientListeChargerStreamResponse clientListeChargerStreamResponse = new ClientListeChargerStreamResponse();

            MemoryStream memoryStream = new MemoryStream();

            clientListeChargerStreamResponse.Br = new BusinessResult();

            // The handler fires when WCF has finished the operation, after the streamed reply has
            // been read, so the response and the memory stream are released only then; disposing
            // them before returning would cut off the reply. OperationContext.Current is
            // dereferenced without a null test, so this method must run inside a WCF operation.
            OperationContext.Current.OperationCompleted += (sender, args) =>
            {
                clientListeChargerStreamResponse.Dispose();
                memoryStream.Close();
            };

            // ChargerClientListes picks the DAL query from the filter's runtime type and fills the
            // sections selected by infosACharger. The Merge that follows copies its errors and
            // warnings into the reply's Br.
            BusinessResult<Dictionary<Guid, ClientListe>> brClientListes = ChargerClientListes(filtre, infosACharger);
            clientListeChargerStreamResponse.Br.Merge(brClientListes);

            if (brClientListes.IsSuccess)
            {
                foreach (ClientListe clientListe in brClientListes.Value.Values)
                {
                    // The département is the first two characters of a five-character postal code.
                    // For example, CodePostal "69003" gives Departement "69". Codes reported empty
                    // by IsNullOrEmptyWithTrim, or of any other length, leave Departement
                    // unchanged. This step runs before FiltrerClientListes, so filters see the
                    // derived value.
                    if (clientListe != null && !StringHelperGc.IsNullOrEmptyWithTrim(clientListe.CodePostal) && clientListe.CodePostal.Length == 5)
                    {
                        clientListe.Departement = clientListe.CodePostal.Substring(0, 2);
                    }

                    // Siret is rebuilt only when the entreprise section was requested, because
                    // AlimenterClientListe fills InfosEntreprise only under that same flag.
                    // EntrepriseRules.DonnerSiret computes it from Siren and Nic.
                    if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosEntreprise))
                    {
                        if (clientListe != null && clientListe.InfosEntreprise != null)
                        {
                            clientListe.InfosEntreprise.Siret = Common.Tiers.EntrepriseRules.DonnerSiret(clientListe.InfosEntreprise.Siren, clientListe.InfosEntreprise.Nic);
                        }
                    }
                }

                // Narrows the enriched rows in memory. The permanent filters specific to the
                // filter type run first, then any advanced filter elements.
                List<ClientListe> listeClients = FiltrerClientListes(brClientListes.Value.Values, filtre);

                // A cap applies only when NombreTiersMax has a positive value. With NombreTiersMax
                // 100 and 150 matching clients, a warning is added and the list is emptied, so the
                // caller gets an empty list plus the warning rather than a truncated list. With
                // 100 or fewer matches, or a null or zero cap, all rows are sent.
                if (filtre.NombreTiersMax.HasValue && filtre.NombreTiersMax > 0 && listeClients.Count > filtre.NombreTiersMax)
                {
                    clientListeChargerStreamResponse.Br.AddWarning(
                        BusinessErrorKindsGestionCom.Client.NbMaxAtteint,
                        BusinessErrorResGestionCom.Client.NbMaxAtteint);
                    listeClients.Clear();
                }

                // The payload is a List<ClientListe>, the type callers must use to read it back.
                // Position is reset to 0 so the reader starts at the beginning rather than at the
                // end left by WriteObject.
                new DataContractSerializer(typeof(List<ClientListe>)).WriteObject(memoryStream, listeClients);
                memoryStream.Position = 0;
                clientListeChargerStreamResponse.Stream = memoryStream;
            }

            return clientListeChargerStreamResponse;
        }

        /// <summary>
        /// Charges les clients ids liste correspondant au filtre demandé
        /// </summary>
        /// <param name="filtre">filtre permettant de charger la liste de ids  clients liste</param>
        /// <param name="infosACharger">enum des informations à charger</param>
        /// <returns>
        /// Liste des Ids des clients demandés
        /// </returns>
        private static BusinessResult<List<Guid>> ChargerClientIdsAvecFiltreInternal(IClientFournisseurFiltre filtre, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            // Runs the same load, derive and filter steps as ChargerClientListesAvecFiltreInternal
            // but returns only the ids of the surviving clients, with no stream, no handler and no
            // NombreTiersMax cap. ChargerListeClientSaisie uses it to turn a Travaux filter into
            // an id list.
            BusinessResult<List<Guid>> brIds = new BusinessResult<List<Guid>>();
            BusinessResult<Dictionary<Guid, ClientListe>> brClientListes = ChargerClientListes(filtre, infosACharger);
            brIds.Merge(brClientListes);

            // brIds carries the merged outcome of the load, so a failed load returns the errors
            // with Value left unset.
            if (brIds.IsSuccess)
            {
                foreach (ClientListe clientListe in brClientListes.Value.Values)
                {
                    // Same derivation as in the streaming path, so "13008" gives "13". It runs
                    // before filtering because the advanced filter tests the enriched rows.
                    if (clientListe != null && !StringHelperGc.IsNullOrEmptyWithTrim(clientListe.CodePostal) && clientListe.CodePostal.Length == 5)
                    {
                        clientListe.Departement = clientListe.CodePostal.Substring(0, 2);
                    }

                    if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosEntreprise))
                    {
                        if (clientListe != null && clientListe.InfosEntreprise != null)
                        {
                            clientListe.InfosEntreprise.Siret = Common.Tiers.EntrepriseRules.DonnerSiret(clientListe.InfosEntreprise.Siren, clientListe.InfosEntreprise.Nic);
                        }
                    }
                }

                List<ClientListe> listeClients = FiltrerClientListes(brClientListes.Value.Values, filtre);

                // Only ids are kept and the enriched ClientListe objects are dropped. The order
                // follows the filtered list, which itself follows the dictionary's enumeration.
                brIds.Value = listeClients.Select(x => x.Id).ToList();
            }

            return brIds;
        }

        /// <summary>
        /// Charges les clients / fournisseurs liste à partir de leur id
        /// </summary>
        /// <param name="listeId">Liste des id</param>
        /// <param name="infosACharger">Infos à charger</param>
        /// <returns>
        /// Réponse de chargement des clients liste à partir d'une liste d'Id
        /// </returns>        
        private static ClientListeChargerStreamResponse ChargerListeClientListeAvecListeId(IEnumerable<Guid> listeId, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            // Requires.NotNull rejects a null id list before any response, stream or handler is
            // created.
            Requires.NotNull(listeId, "listeId");
            ClientListeChargerStreamResponse clientListeChargerStreamResponse = new ClientListeChargerStreamResponse();
            clientListeChargerStreamResponse.Br = new BusinessResult();

            MemoryStream memoryStream = new MemoryStream();
            clientListeChargerStreamResponse.Br = new BusinessResult();
            // Released after WCF has sent the reply, as in ChargerClientListesAvecFiltreInternal,
            // which again requires a current operation context.
            OperationContext.Current.OperationCompleted += (sender, args) =>
            {
                clientListeChargerStreamResponse.Dispose();
                memoryStream.Close();
            };

            // Loads base rows for the given ids only. AlimenterClientListe is called without
            // testing IsSuccess and does nothing when IsNullOrEmpty reports the dictionary empty.
            BusinessResult<Dictionary<Guid, ClientListe>> brClientListes = ClientDAL.ChargerListeClientListeAvecListeId(listeId);
            AlimenterClientListe(infosACharger, brClientListes);

            clientListeChargerStreamResponse.Br.Merge(brClientListes);
            if (brClientListes.IsSuccess)
            {
                // All loaded rows are sent as List<ClientListe>, in dictionary order, with no
                // filtering and no cap.
                new DataContractSerializer(typeof(List<ClientListe>)).WriteObject(memoryStream, brClientListes.Value.Values.ToList());
                memoryStream.Position = 0;
                clientListeChargerStreamResponse.Stream = memoryStream;
            }

            return clientListeChargerStreamResponse;
        }

        /// <summary>
        /// Charges les clients liste selon le filtre fourni
        /// </summary>
        /// <param name="filtre">filtre permettant de charger la liste de clients liste</param>
        /// <param name="infosACharger">Informations à charger</param>
        /// <returns>
        /// Liste des clients demandés
        /// </returns>
        private static BusinessResult<Dictionary<Guid, ClientListe>> ChargerClientListes(IClientFournisseurFiltre filtre, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            // Dispatches on the filter's runtime type. A lookup filter uses
            // ClientDAL.ChargerClientListesBase and a Travaux filter uses
            // ChargerClientListesBaseDepuisFiltreTravaux. Any other type, including a null filter
            // for which both is tests are false, throws ArgumentException.
            BusinessResult<Dictionary<Guid, ClientListe>> brClientListes = null;
            if (filtre is ClientFournisseurLookupFilter)
            {
                brClientListes = ClientDAL.ChargerClientListesBase((ClientFournisseurLookupFilter)filtre);
            }
            else if (filtre is TravauxClientFournisseurFiltre)
            {
                brClientListes = ClientDAL.ChargerClientListesBaseDepuisFiltreTravaux((TravauxClientFournisseurFiltre)filtre);
            }
            else
            {
                throw new ArgumentException("Not supported type", "filtre");
            }

            // Enrichment runs only on a successful base load. Each loader then fills sections of
            // the ClientListe objects held in the dictionary, in place.
            if (brClientListes.IsSuccess)
            {
                AlimenterClientListe(infosACharger, brClientListes);
            }

            return brClientListes;
        }

        /// <summary>
        /// Techniquement, la ChargerClientListes ne peut pas filtrer sur tous les champs du fait de l'architecture de chargement de listes
        /// de clients/fournisseurs.   
        /// Cette méthode permet de faire le filtrage en code C#, ce qui ne risque pas d'être fortement pénalisant au niveau des performances, au vu du peu de clients liste en base.    
        /// </summary>
        private static List<ClientListe> FiltrerClientListes(IEnumerable<ClientListe> listeClient, IClientFournisseurFiltre filtre)
        {
            // Builds a new list from listeClient in two stages. The first stage depends on the
            // filter type, using the rules method for lookup filters or the one for Travaux
            // filters. The second stage runs only when ElementsFiltrage has elements and keeps the
            // rows matching the advanced predicate. An unsupported or null filter throws
            // ArgumentException, as in ChargerClientListes.
            List<ClientListe> listeClients = null;

            if (filtre is ClientFournisseurLookupFilter)
            {
                listeClients = ClientFournisseurListeRules.FiltrerClientListesAvecFiltresPermanants(listeClient, (ClientFournisseurLookupFilter)filtre);
            }
            else if (filtre is TravauxClientFournisseurFiltre)
            {
                // The Travaux rules result is wrapped in a new List<ClientListe> so that FindAll
                // below can run on it.
                listeClients = new List<ClientListe>(ClientFournisseurListeRules.FiltrerClientListesAvecFiltresPermanents(listeClient, (TravauxClientFournisseurFiltre)filtre));
            }
            else
            {
                throw new ArgumentException("Not supported type", "filtre");
            }

            if (!filtre.ElementsFiltrage.IsNullOrEmpty())
            {
                // The predicate is built from ElementsFiltrage against the field list in
                // ChampsFiltrage; when the caller sends no fields, the default client fields from
                // CreerFilterFieldsClient are used. FindAll returns a new list holding only rows
                // for which the predicate is true, in their original order.
                Predicate<ClientListe> predicat = FiltreAvanceeRules.ConstruitPredicatFiltresAvances<ClientListe>(filtre.ElementsFiltrage, filtre.ChampsFiltrage.IsNullOrEmpty() ? ClientFournisseurListeRules.CreerFilterFieldsClient() : filtre.ChampsFiltrage);
                listeClients = listeClients.FindAll(predicat);
            }

            return listeClients;
        }

        /// <summary>
        /// Algorithme comportant l'ensemble des systèmes de chargement de la lsite client/fournisseur
        /// </summary>
        /// <param name="infosACharger">enum indiquant ce qu'il faut charger dans la liste client</param>
        /// <param name="brClientListes">business result contenant la liste client</param>
        private static void AlimenterClientListe(InfosAChargerClientFournisseurListeEnum infosACharger, BusinessResult<Dictionary<Guid, ClientListe>> brClientListes)
        {
            // Each requested flag triggers one batched ClientDAL call covering all ids, and the
            // matching section is written into the ClientListe objects in the dictionary. Every
            // loader merges its result into brClientListes, so a failure is reported there while
            // the remaining loaders still run. Nothing is loaded when the dictionary is reported
            // empty.
            bool hasValue = !brClientListes.Value.IsNullOrEmpty();
            if (hasValue)
            {
                // The key list is taken once and shared by every loader, so all sections are
                // fetched for the same set of clients.
                List<Guid> listeIdsClientListe = brClientListes.Value.Keys.ToList();

                // Each flag is tested on its own with HasFlag, so any combination works. A value
                // with no flag set loads only the contacts at the end.
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraison)) { ChargerClientListesCoordonneesLivraisonParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.Coordonnees)) { ChargerClientListesCoordonneesParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosGRC)) { ChargerClientListesInfosGRCParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosFacturation)) { ChargerClientListesInfosFacturationParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosEntreprise)) { ChargerClientListesInfosEntrepriseParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.ZonesLibres)) { ChargerClientListesZonesLibresParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.Documents)) { ChargerClientListesDocumentsParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosTransport)) { ChargerClientFournisseurListesInfosTransportParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosEDI)) { ChargerClientInformationsEDIParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosBancaires)) { ChargerClientFournisseurListesCoordonneesBancairesParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.RegroupementsTransfertsDocuments)) { ChargerClientListesRegroupementsTransfertsDocumentsParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosComptables)) { ChargerClientListesInformationsComptablesParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosAccises)) { ChargerClientListesInformationsAccisesParIds(brClientListes, listeIdsClientListe); }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.BlocNotes)) { ChargerClientListesBlocNotesParIds(brClientListes, listeIdsClientListe); }

                // Contacts are loaded whatever the flags, so NomContacts is built on every
                // enriched row.
                ChargerClientListesInfosContactsParIds(brClientListes, listeIdsClientListe);
            }
        }
        #region Méthodes de chargement de la liste des clients liste

        /// <summary>
        /// Chargement des zones libres client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesZonesLibresParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // Pattern shared by the section loaders below: one batched DAL call, a Merge so its
            // errors reach the caller, and an assignment only for ids already in the dictionary.
            // Ids returned by the DAL but missing from the base rows are ignored, and clients
            // absent from the DAL result keep their section unset.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> brZonesLibres = ClientDAL.ChargerClientListesZonesLibresParIds(listeIdsClientListe);
            brClientListes.Merge(brZonesLibres);

            if (brZonesLibres.IsSuccess && !brZonesLibres.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeZonesLibres> item in brZonesLibres.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].ZonesLibres = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations d'entreprise client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesInfosEntrepriseParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // This section is filled before the callers compute Siret from Siren and Nic.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>> brInfosEntreprises = ClientDAL.ChargerClientListesInfosEntrepriseParIds(listeIdsClientListe);
            brClientListes.Merge(brInfosEntreprises);

            if (brInfosEntreprises.IsSuccess && !brInfosEntreprises.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeEntreprise> item in brInfosEntreprises.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].InfosEntreprise = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations de facturation client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesInfosFacturationParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>> brInfosFacturation = ClientDAL.ChargerClientListesInfosFacturationParIds(listeIdsClientListe);
            brClientListes.Merge(brInfosFacturation);

            if (brInfosFacturation.IsSuccess && !brInfosFacturation.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeFacturation> item in brInfosFacturation.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].InfosFacturation = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations de GRC client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesInfosGRCParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>> brInfosGRC = ClientDAL.ChargerClientListesInfosGRCParIds(listeIdsClientListe);
            brClientListes.Merge(brInfosGRC);

            if (brInfosGRC.IsSuccess && !brInfosGRC.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeGRC> item in brInfosGRC.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].InfosGRC = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des coordonnées client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesCoordonneesParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // This DAL call is the shared client/supplier coordinates query. Its rows land in
            // Coordonnees under the same key-presence rule as the other sections.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonnees>> brCoordonnes = ClientDAL.ChargerClientFournisseurListesCoordonneesParIds(listeIdsClientListe);
            brClientListes.Merge(brCoordonnes);

            if (brCoordonnes.IsSuccess && !brCoordonnes.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeCoordonnees> item in brCoordonnes.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].Coordonnees = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des coordonnées de livraison client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesCoordonneesLivraisonParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // The delivery coordinates loaded here go into CoordonneesLivraisonDefaut, one entry
            // per client id.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>> brCoordonneesLivraison = ClientDAL.ChargerClientListesCoordonneesLivraisonParIds(listeIdsClientListe);
            brClientListes.Merge(brCoordonneesLivraison);

            if (brCoordonneesLivraison.IsSuccess && !brCoordonneesLivraison.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeCoordonneesLivraison> item in brCoordonneesLivraison.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].CoordonneesLivraisonDefaut = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des documents client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesDocumentsParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>> brDocuments = ClientDAL.ChargerClientListesDocumentsParIds(listeIdsClientListe);
            brClientListes.Merge(brDocuments);

            if (brDocuments.IsSuccess && !brDocuments.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeDocuments> item in brDocuments.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].Documents = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations de transport client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientFournisseurListesInfosTransportParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>> brTransports = ClientDAL.ChargerClientListesInfosTransportParIds(listeIdsClientListe);
            brClientListes.Merge(brTransports);

            if (brTransports.IsSuccess && !brTransports.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeTransport> item in brTransports.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        // JoursSemaineListe is flattened into the JoursSemaine string with ", " as
                        // separator. For example, with an empty JoursSemaine and the list
                        // ["Lundi", "Mardi"], the first pass sets it to empty and appends "Lundi",
                        // and the second appends ", Mardi", giving "Lundi, Mardi". If JoursSemaine
                        // already held non-blank text, the days are appended after it with the
                        // separator.
                        if (!item.Value.JoursSemaineListe.IsNullOrEmpty())
                        {
                            foreach (string jourSemaine in item.Value.JoursSemaineListe)
                            {
                                // A value that IsNullOrEmptyWithTrim reports empty is reset to
                                // string.Empty before the first day is appended, so the joined
                                // text does not start with the separator.
                                if (!StringHelperGc.IsNullOrEmptyWithTrim(item.Value.JoursSemaine))
                                {
                                    item.Value.JoursSemaine += ", ";
                                }
                                else
                                {
                                    item.Value.JoursSemaine = string.Empty;
                                }

                                item.Value.JoursSemaine += jourSemaine;
                            }
                        }

                        // The transport object is assigned only after its JoursSemaine text has
                        // been built, so the row carries both the list and the joined string.
                        brClientListes.Value[item.Key].InfosTransport = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations EDI client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientInformationsEDIParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // EDI data is stored per client id and assigned to InfosEDI for ids present among the
            // base rows.
            BusinessResult<Dictionary<Guid, InformationsEDI>> brInformationsEDI = ClientDAL.ChargerClientListesInformationsEDIParIds(listeIdsClientListe);
            brClientListes.Merge(brInformationsEDI);

            if (brInformationsEDI.IsSuccess && !brInformationsEDI.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, InformationsEDI> item in brInformationsEDI.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].InfosEDI = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations des coordonnées bancaires client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientFournisseurListesCoordonneesBancairesParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesBancaires>> brCoordonneesBancaires = ClientDAL.ChargerClientFournisseurListesCoordonneesBancairesParIds(listeIdsClientListe);
            brClientListes.Merge(brCoordonneesBancaires);

            if (brCoordonneesBancaires.IsSuccess && !brCoordonneesBancaires.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeCoordonneesBancaires> item in brCoordonneesBancaires.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].CoordonneesBancaires = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations des regroupements et transferts de documents client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesRegroupementsTransfertsDocumentsParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // Grouping and transfer settings are attached as Regroupements, following the same
            // key-presence rule.
            BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> brRegroupements = ClientDAL.ChargerClientListesRegroupementsTransfertsDocumentsParIds(listeIdsClientListe);
            brClientListes.Merge(brRegroupements);

            if (brRegroupements.IsSuccess && !brRegroupements.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, RegroupementsTransfertsDocuments> item in brRegroupements.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].Regroupements = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations comptable client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesInformationsComptablesParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            BusinessResult<Dictionary<Guid, InformationsComptables>> brInformationsComptables = ClientDAL.ChargerClientListesInformationsComptablesParIds(listeIdsClientListe);
            brClientListes.Merge(brInformationsComptables);

            if (brInformationsComptables.IsSuccess && !brInformationsComptables.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, InformationsComptables> item in brInformationsComptables.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].InfosComptables = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations accises client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesInformationsAccisesParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            BusinessResult<Dictionary<Guid, InformationsAccises>> brInformationsAccises = ClientDAL.ChargerClientListesInformationsAccisesParIds(listeIdsClientListe);
            brClientListes.Merge(brInformationsAccises);

            if (brInformationsAccises.IsSuccess && !brInformationsAccises.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, InformationsAccises> item in brInformationsAccises.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].InfosAccises = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations du bloc notes client liste pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesBlocNotesParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // Bloc notes are plain strings per client id. Clients without an entry keep their
            // current BlocNotes.
            BusinessResult<Dictionary<Guid, string>> brBlocNotes = ClientDAL.ChargerClientListesBlocNotesParIds(listeIdsClientListe);
            brClientListes.Merge(brBlocNotes);

            if (brBlocNotes.IsSuccess && !brBlocNotes.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, string> item in brBlocNotes.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        brClientListes.Value[item.Key].BlocNotes = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des informations de contacts des clients listes pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientListes">BR contenant la liste des clients liste</param>
        /// <param name="listeIdsClientListe">Liste d'id de clients</param>
        private static void ChargerClientListesInfosContactsParIds(BusinessResult<Dictionary<Guid, ClientListe>> brClientListes, List<Guid> listeIdsClientListe)
        {
            // Contacts arrive as a list of name strings for each client id.
            BusinessResult<Dictionary<Guid, List<string>>> brInfosContacts = ClientDAL.ChargerClientFournisseurListesInfosContactsParIds(listeIdsClientListe);
            brClientListes.Merge(brInfosContacts);

            if (brInfosContacts.IsSuccess && !brInfosContacts.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, List<string>> item in brInfosContacts.Value)
                {
                    if (brClientListes.Value.ContainsKey(item.Key))
                    {
                        // NomContacts starts from the client's Nom, and each contact string is
                        // appended after a single space. For example, Nom "N" with contacts ["C1",
                        // "C2"] gives "N C1 C2". A client with an empty contact list gets just its
                        // Nom.
                        brClientListes.Value[item.Key].NomContacts = brClientListes.Value[item.Key].Nom;
                        foreach (string nomPrenom in item.Value)
                        {
                            brClientListes.Value[item.Key].NomContacts += " " + nomPrenom;
                        }
                    }
                }
            }
        }
        #endregion Méthodes de chargement de la liste des clients liste

        /// <summary>
        /// Charger les clients / fournisseurs saisie selon un filtre lié aux travaux
        /// </summary>
        /// <param name="parametres">Paramètres de chargement</param>
        /// <returns>
        /// Réponse de chargement des clients saisies selon un filtre Travaux.
        /// </returns>        
        public ClientListeChargerStreamResponse ChargerListeClientSaisieAvecFiltreTravaux(ClientSaisieChargerParameters parametres)
        {
            // The Travaux filter is read from InStream before the try block, so a bad payload
            // throws before any response object exists.
            TravauxClientFournisseurFiltre travauxClientFournisseurFiltre =
              (TravauxClientFournisseurFiltre)new DataContractSerializer(typeof(TravauxClientFournisseurFiltre))
                  .ReadObject(parametres.InStream);

            // The two variables form a handoff. streamResponse owns the object while it is built;
            // once complete, it is moved to response and streamResponse is set to null. The
            // finally block therefore disposes it only when an exception interrupted construction.
            ClientListeChargerStreamResponse response = null;
            ClientListeChargerStreamResponse streamResponse = null;
            try
            {
                streamResponse = new ClientListeChargerStreamResponse();
                streamResponse.Br = new BusinessResult();

                OperationContext context = OperationContext.Current;
                // Unlike the other entry points, this one accepts a missing operation context.
                // Outside WCF no handler is attached, and whoever receives the response is
                // responsible for disposing it.
                if (context != null)
                {
                    context.OperationCompleted += (object sender, EventArgs args) =>
                    {
                        // response is captured by the closure and is still null when the handler
                        // is registered. It is read when the event fires, by which time it holds
                        // the returned object, so that object is disposed after the reply is sent.
                        if (response != null)
                        {
                            response.Dispose();
                        }
                    };
                }

                BusinessResult<Dictionary<Guid, ClientSaisie>> br =
                    ChargerListeClientSaisie(parametres, travauxClientFournisseurFiltre);
                streamResponse.Br.Merge(br);

                // The memory stream is attached to the response only when both results succeeded
                // and a value exists; otherwise Stream stays unset and the reply carries only Br.
                MemoryStream stream = new MemoryStream();
                if (streamResponse.Br.IsSuccess && br.Value != null)
                {
                    // Unlike the list paths, the payload is the Dictionary<Guid, ClientSaisie>
                    // itself, so readers must deserialize with that dictionary type.
                    new DataContractSerializer(typeof(Dictionary<Guid, ClientSaisie>)).WriteObject(stream, br.Value);
                    stream.Position = 0;
                    streamResponse.Stream = stream;
                }

                if (streamResponse.Stream != null)
                {
                    streamResponse.Stream.Flush();
                    streamResponse.Stream.Position = 0;
                }

                response = streamResponse;
                streamResponse = null;
            }
            finally
            {
                if (streamResponse != null)
                {
                    streamResponse.Dispose();
                }
            }

            return response;
        }
        
        /// <summary>
        /// Charges les clients / fournisseurs saisie selon un filtre travaux
        /// </summary>
        /// <param name="parametres">Paramètres du service</param>
        /// <param name="travauxClientFournisseurFiltre">Filtre travaux</param>
        /// <returns>
        /// Réponse de chargement des clients saisie selon un filtre travaux
        /// </returns>        
        private static BusinessResult<Dictionary<Guid, ClientSaisie>> ChargerListeClientSaisie(
            ClientSaisieChargerParameters parametres, TravauxClientFournisseurFiltre travauxClientFournisseurFiltre)
        {
            // Turns the Travaux filter into a client id list through the ClientListe pipeline,
            // then loads full ClientSaisie records for those ids and adds other roles, extra data
            // and bloc notes. Each step merges into brClientSaisieFinal and returns at its first
            // failure, leaving Value unset. An empty id list returns success with an empty
            // dictionary.
            Requires.NotNull(travauxClientFournisseurFiltre, "travauxClientFournisseurFiltre");
            BusinessResult<Dictionary<Guid, ClientSaisie>> brClientSaisieFinal = new BusinessResult<Dictionary<Guid, ClientSaisie>>();

            // Every ClientListe section flag is requested, so the filtering inside
            // ChargerClientIdsAvecFiltreInternal runs on fully enriched rows before the ids are
            // kept.
            BusinessResult<List<Guid>> brListeId = ChargerClientIdsAvecFiltreInternal(
                travauxClientFournisseurFiltre,
                InfosAChargerClientFournisseurListeEnum.CoordonneesLivraison |
                InfosAChargerClientFournisseurListeEnum.Coordonnees |
                InfosAChargerClientFournisseurListeEnum.InfosGRC |
                InfosAChargerClientFournisseurListeEnum.InfosFacturation |
                InfosAChargerClientFournisseurListeEnum.InfosEntreprise |
                InfosAChargerClientFournisseurListeEnum.ZonesLibres |
                InfosAChargerClientFournisseurListeEnum.Documents |
                InfosAChargerClientFournisseurListeEnum.InfosTransport |
                InfosAChargerClientFournisseurListeEnum.InfosEDI |
                InfosAChargerClientFournisseurListeEnum.InfosBancaires |
                InfosAChargerClientFournisseurListeEnum.RegroupementsTransfertsDocuments |
                InfosAChargerClientFournisseurListeEnum.InfosComptables |
                InfosAChargerClientFournisseurListeEnum.InfosAccises |
                InfosAChargerClientFournisseurListeEnum.BlocNotes);
            brClientSaisieFinal.Merge(brListeId);
            
            if (!brListeId.IsSuccess)
            {
                return brClientSaisieFinal;
            }

            // An empty match returns success with an empty dictionary, without calling the
            // ClientSaisie loaders.
            if (brListeId.Value.IsEmpty())
            {
                brClientSaisieFinal.Value = new Dictionary<Guid, ClientSaisie>();
                return brClientSaisieFinal;
            }

            ////pour ne pas filtrer sur les filtres du client
            travauxClientFournisseurFiltre.FiltreStandard.ListeTiersId.Clear();
            // The request's own filter object is modified here. Its ListeTiersId now holds exactly
            // the matched ids, so the DAL load below targets those clients.
            travauxClientFournisseurFiltre.FiltreStandard.ListeTiersId.AddRange(brListeId.Value);

            // Only FiltreStandard reaches the DAL; the Travaux-specific criteria have already
            // acted through the id list. The sections to load come from parametres.InfosACharger,
            // which uses InfosAChargerClientEnum rather than the list flags.
            BusinessResult<Dictionary<Guid, ClientSaisie>> brDico = ChargerInformationsListeClientSaisieAvecFiltre(parametres.InfosACharger, travauxClientFournisseurFiltre.FiltreStandard);
            brClientSaisieFinal.Merge(brDico);

            if (!brClientSaisieFinal.IsSuccess)
            {
                return brClientSaisieFinal;
            }

            // Roles are resolved for all loaded clients in one call, with
            // GestionRolesTiersService.ObtenirRoles passed as the lookup delegate.
            brClientSaisieFinal.Merge(TiersRules.AssignerAutresRolesDesTiers(new GestionRolesTiersService().ObtenirRoles, brDico.Value.Values));
            if (!brClientSaisieFinal.IsSuccess)
            {
                return brClientSaisieFinal;
            }

            brClientSaisieFinal.Merge(RecupererInformationsSupplementairesListeClientSaisie(brDico.Value, travauxClientFournisseurFiltre));
            if (!brClientSaisieFinal.IsSuccess)
            {
                return brClientSaisieFinal;
            }

            // Bloc notes are written into the same ClientSaisie objects held by brDico, whose
            // dictionary then becomes the returned Value.
            ChargerClientSaisieBlocNotesParIds(brDico, brDico.Value.Keys.ToList());

            brClientSaisieFinal.Value = brDico.Value;

            return brClientSaisieFinal;
        }

        /// <summary>
        /// Recupérer les informations supplémentaires de la liste des clients saisie
        /// </summary>
        /// <param name="dicoClientSaisie">Dictionnaire contenant les clients saisie</param>
        /// <param name="travauxClientFournisseurFiltre">Critères de filtrage de la liste de clients saisie</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult RecupererInformationsSupplementairesListeClientSaisie(Dictionary<Guid, ClientSaisie> dicoClientSaisie, TravauxClientFournisseurFiltre travauxClientFournisseurFiltre)
        {
            // Completes each ClientSaisie in place. Taxes are loaded in one batch, and the
            // remaining data is fetched per client through the CFGIP and GC services. A failed
            // call returns at once with the merged errors, so clients processed before the failure
            // keep their additions and later ones are left as they were.
            BusinessResult brRetour = new BusinessResult();

            Lanlavik.CFGIP.General.Tiers.PersonnePhysiqueService personnePhysiqueService = new PersonnePhysiqueService();
            Lanlavik.CFGIP.General.Tiers.EntrepriseService entrepriseService = new Lanlavik.CFGIP.General.Tiers.EntrepriseService();
            Lanlavik.CFGIP.General.Tiers.EtablissementService etablissementService = new Lanlavik.CFGIP.General.Tiers.EtablissementService();
            Lanlavik.GC.Common.CoordonneesService coordonneesService = new Common.CoordonneesService();
            ContactService contactService = new ContactService();

            // Tax codes for all clients come in one call, keyed by client id. Clients without an
            // entry get no codes added.
            BusinessResult<Dictionary<Guid, List<string>>> brCodesTaxes = ClientDAL.ChargerListeCodesTaxeParClientIds(dicoClientSaisie.Keys.ToList());
            brRetour.Merge(brCodesTaxes);

            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            foreach (Guid clientId in dicoClientSaisie.Keys)
            {
                if (brCodesTaxes.Value.ContainsKey(clientId))
                {
                    dicoClientSaisie[clientId].Taxes.AddRange(brCodesTaxes.Value[clientId]);
                }

                BusinessResult<PersonnePhysique> brPersonnePhysique = personnePhysiqueService.LirePersonnePhysique(clientId);
                brRetour.Merge(brPersonnePhysique);

                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                dicoClientSaisie[clientId].PersonnePhysique = brPersonnePhysique.Value;

                // The entreprise and its établissements are read only when no PersonnePhysique
                // exists for the client. Only the first établissement is kept, or null when the
                // list is empty.
                if (dicoClientSaisie[clientId].PersonnePhysique == null)
                {
                    BusinessResult<Entreprise> brEntreprise = entrepriseService.LireEntreprise(clientId);
                    brRetour.Merge(brEntreprise);
                    if (!brRetour.IsSuccess)
                    {
                        return brRetour;
                    }

                    BusinessResult<List<Etablissement>> brEtablissement = etablissementService.LireListeEtablissements(clientId);
                    // A failure of the établissement read is accumulated in brRetour and caught by
                    // the IsSuccess check after TypeDenomination is set.
                    brRetour.Merge(brEtablissement);

                    dicoClientSaisie[clientId].Entreprise = brEntreprise.Value;
                    dicoClientSaisie[clientId].Etablissement = brEtablissement.Value.FirstOrDefault();
                }

                // TypeDenomination is derived from whichever of PersonnePhysique and Entreprise
                // was set above.
                dicoClientSaisie[clientId].TypeDenomination = TiersRules.MettreAjourTypeDenomination(dicoClientSaisie[clientId].PersonnePhysique, dicoClientSaisie[clientId].Entreprise);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }
                
                BusinessResult<List<Lanlavik.GC.Common.Telephone>> brTelephones = coordonneesService.ChargerTelephonesParTiersId(clientId);
                brRetour.Merge(brTelephones);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                BusinessResult<List<Lanlavik.GC.Common.Email>> brMails = coordonneesService.ChargerEmailsParTiersId(clientId);
                brRetour.Merge(brMails);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                // Telephones and emails are appended only after both loads succeeded, so a failure
                // on either leaves both lists unchanged for that client.
                dicoClientSaisie[clientId].Telephones.AddRange(brTelephones.Value);
                dicoClientSaisie[clientId].Emails.AddRange(brMails.Value);

                // The null-conditional treats a missing FiltreStandard as a request not to load
                // contacts. When contacts are loaded, only usable ones are requested through the
                // lookup filter.
                if (travauxClientFournisseurFiltre.FiltreStandard?.ChargerContacts == true)
                {
                    BusinessResult<List<ContactTiersGC>> brListeContacts = contactService.ChargerContacts(clientId, new ContactLookupFilter { FiltreContactInutilisable = FiltreContactInutilisableEnum.ChargerContactsUtilisables });
                    brRetour.Merge(brListeContacts);
                    if (!brListeContacts.IsSuccess)
                    {
                        return brRetour;
                    }

                    dicoClientSaisie[clientId].ListeContactTiers.AddRange(brListeContacts.Value);
                }
            }

            return brRetour;
        }

        /// <summary>
        /// Charge les informations des clients saisie
        /// </summary>
        /// <param name="infosACharger">Informations à charger</param>
        /// <param name="filtre">Filtre client fournisseur</param>        
        /// <returns>
        /// Dictionnaire de client saisie
        /// </returns>
        private static BusinessResult<Dictionary<Guid, ClientSaisie>> ChargerInformationsListeClientSaisieAvecFiltre(InfosAChargerClientEnum infosACharger, ClientFournisseurFiltre filtre)
        {
            // Loads base ClientSaisie records matching the filter, then, for each flag in
            // infosACharger, loads one section and writes it into the records. Sections run in a
            // fixed order, and the first failure returns brClientSaisie with whatever was filled
            // so far. Nothing beyond the base load happens when it failed or found no client.
            BusinessResult<Dictionary<Guid, ClientSaisie>> brClientSaisie = ClientDAL.ChargerListeClientSaisie(filtre);

            if (brClientSaisie.IsSuccess && brClientSaisie.Value != null && !brClientSaisie.Value.Keys.IsNullOrEmpty())
            {
                if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsFacturation))
                {
                    BusinessResult<Dictionary<Guid, InformationsFacturation>> brInformationsFacturation = ClientDAL.ChargerInformationsFacturationParClientIds(brClientSaisie.Value.Keys.ToList());
                    brClientSaisie.Merge(brInformationsFacturation);

                    if (brClientSaisie.IsSuccess && brInformationsFacturation.Value != null)
                    {
                        foreach (Guid tiersId in brInformationsFacturation.Value.Keys)
                        {
                            // The indexer requires every id returned by the section query to be a
                            // key of the base dictionary; an unknown id would throw
                            // KeyNotFoundException. The same holds for the other batched sections
                            // below.
                            brClientSaisie.Value[tiersId].InformationsFacturation = brInformationsFacturation.Value[tiersId];
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsComptables))
                {
                    BusinessResult<Dictionary<Guid, InformationsComptables>> brInformationsComptables = ClientDAL.ChargerInformationsComptablesParClientIds(brClientSaisie.Value.Keys.ToList());
                    brClientSaisie.Merge(brInformationsComptables);

                    if (brClientSaisie.IsSuccess && brInformationsComptables.Value != null)
                    {
                        foreach (Guid tiersId in brInformationsComptables.Value.Keys)
                        {
                            brClientSaisie.Value[tiersId].InformationsComptables = brInformationsComptables.Value[tiersId];
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.RegroupementsTransfertsDocuments))
                {
                    BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> brRegroupementsTransfertsDocuments = ClientDAL.ChargerRegroupementsTransfertsDocumentsParClientIds(brClientSaisie.Value.Keys.ToList());
                    brClientSaisie.Merge(brRegroupementsTransfertsDocuments);

                    if (brClientSaisie.IsSuccess && brRegroupementsTransfertsDocuments.Value != null)
                    {
                        foreach (Guid tiersId in brRegroupementsTransfertsDocuments.Value.Keys)
                        {
                            brClientSaisie.Value[tiersId].RegroupementsTransfertsDocuments = brRegroupementsTransfertsDocuments.Value[tiersId];
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsGRC))
                {
                    BusinessResult<Dictionary<Guid, InformationsGRC>> brInformationsGRC = ClientDAL.ChargerInformationsGRCParClientIds(brClientSaisie.Value.Keys.ToList());
                    brClientSaisie.Merge(brInformationsGRC);

                    if (brClientSaisie.IsSuccess && brInformationsGRC.Value != null)
                    {
                        // Fair and show ids are loaded only after the GRC section succeeded. GRC
                        // data is assigned only when both loads succeeded, and each client's ids
                        // are appended to FoiresSalon on its assigned InformationsGRC.
                        BusinessResult<Dictionary<Guid, List<Guid>>> brListeFoireSalon = ClientDAL.ChargerListeFoireSalonParClientIds(brClientSaisie.Value.Keys.ToList());
                        brClientSaisie.Merge(brListeFoireSalon);

                        if (brClientSaisie.IsSuccess && brListeFoireSalon.Value != null)
                        {
                            foreach (Guid tiersId in brInformationsGRC.Value.Keys)
                            {
                                brClientSaisie.Value[tiersId].InformationsGRC = brInformationsGRC.Value[tiersId];
                                if (brListeFoireSalon.Value.ContainsKey(tiersId))
                                {
                                    brClientSaisie.Value[tiersId].InformationsGRC.FoiresSalon.AddRange(brListeFoireSalon.Value[tiersId]);
                                }
                            }
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsAccises))
                {
                    BusinessResult<Dictionary<Guid, InformationsAccises>> brInformationsAccises = ClientDAL.ChargerInformationsAccisesParClientIds(brClientSaisie.Value.Keys.ToList());
                    brClientSaisie.Merge(brInformationsAccises);

                    if (brClientSaisie.IsSuccess && brInformationsAccises.Value != null)
                    {
                        foreach (Guid tiersId in brInformationsAccises.Value.Keys)
                        {
                            brClientSaisie.Value[tiersId].InformationsAccises = brInformationsAccises.Value[tiersId];
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsEDI))
                {
                    BusinessResult<Dictionary<Guid, InformationsEDI>> brInformationsEDI = ClientDAL.ChargerInformationsEDIsParClientIds(brClientSaisie.Value.Keys.ToList());
                    brClientSaisie.Merge(brInformationsEDI);

                    if (brClientSaisie.IsSuccess && brInformationsEDI.Value != null)
                    {
                        foreach (Guid tiersId in brInformationsEDI.Value.Keys)
                        {
                            brClientSaisie.Value[tiersId].InformationsEDI = brInformationsEDI.Value[tiersId];
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.ZonesLibres))
                {
                    // Zones libres first need the configuration for the client tiers type. When no
                    // zone is configured, no per-client load happens and the section stays unset.
                    BusinessResult<ParamGenTiers> brParamGenTiers = new ParamGenTiersService().ChargerParamGenTiersEtZonesLibres(TypeTiersEnum.Cli);
                    brClientSaisie.Merge(brParamGenTiers);

                    if (brClientSaisie.IsSuccess && brParamGenTiers.Value != null)
                    {
                        if (!brParamGenTiers.Value.ListeZonesLibres.IsNullOrEmpty())
                        {
                            foreach (Guid clientId in brClientSaisie.Value.Keys)
                            {
                                // One service call per client merges the configured zone template
                                // with that client's stored values. The first failing client stops
                                // the loop and the method.
                                BusinessResult<ListeValeursZonesLibresTiers> brZonesLibre = ChargerZonesLibresParClientId(clientId, brParamGenTiers.Value);
                                brClientSaisie.Merge(brZonesLibre);
                                if (brZonesLibre.IsSuccess)
                                {
                                    brClientSaisie.Value[clientId].ListeValeursZonesLibresTiers = brZonesLibre.Value;
                                }
                                else
                                {
                                    return brClientSaisie;
                                }
                            }
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.Documents))
                {
                    // Document forms come in one batch keyed by client id and are assigned to
                    // ListeFormesDocuments.
                    BusinessResult<Dictionary<Guid, ListeFormesDocuments>> brFormesDocuments = ClientDAL.ChargerListeFormesDocumentsParClientIds(brClientSaisie.Value.Keys.ToList());
                    brClientSaisie.Merge(brFormesDocuments);

                    if (brClientSaisie.IsSuccess && brFormesDocuments.Value != null)
                    {
                        foreach (Guid tiersId in brFormesDocuments.Value.Keys)
                        {
                            brClientSaisie.Value[tiersId].ListeFormesDocuments = brFormesDocuments.Value[tiersId];
                        }
                    }
                    else
                    {
                        return brClientSaisie;
                    }
                }

                if (infosACharger.HasFlag(InfosAChargerClientEnum.InformationsTransport))
                {
                    // Delivery addresses are fetched per client through
                    // AdresseLivraisonStreamingService and appended to each record's
                    // AdressesLivraison list.
                    foreach (Guid clientId in brClientSaisie.Value.Keys)
                    {
                        BusinessResult<List<AdresseLivraison>> brAdressesLivraison = ChargerAdressesLivraisonParClientId(clientId);
                        brClientSaisie.Merge(brAdressesLivraison);

                        if (brAdressesLivraison.IsSuccess)
                        {
                            brClientSaisie.Value[clientId].AdressesLivraison.AddRange(brAdressesLivraison.Value);
                        }
                        else
                        {
                            return brClientSaisie;
                        }
                    }
                }
            }

            return brClientSaisie;
        }

        /// <summary>
        /// Effectue l'appel au service de chargement des adresses de livraison à partir du clientId
        /// </summary>
        /// <param name="clientId">Identifiant du client pour lequel on veut charger les adresses de livraison</param>
        /// <returns>Business result contenant la liste des adresses de livraison</returns>
        private static BusinessResult<List<AdresseLivraison>> ChargerAdressesLivraisonParClientId(Guid clientId)
        {
            // Calls the delivery-address streaming service in process and reads its reply stream
            // back into a list. Value starts as an empty list, so on failure the caller gets an
            // empty list along with the errors.
            BusinessResult<List<AdresseLivraison>> brRetour = new BusinessResult<List<AdresseLivraison>>();
            brRetour.Value = new List<AdresseLivraison>();

            AdresseLivraisonStreamingService adresseLivraisonStreamingService = new AdresseLivraisonStreamingService();

            AdressesLivraisonChargerParameters adressesLivraisonChargerParameters = new AdressesLivraisonChargerParameters();
            adressesLivraisonChargerParameters.TiersId = clientId;
            adressesLivraisonChargerParameters.TypeTiers = TypeTiersEnum.Cli;

            AdressesLivraisonChargerStreamResponse response = adresseLivraisonStreamingService.ChargerAdressesLivraisonsParTiersId(adressesLivraisonChargerParameters);
            // The reply stream is read with the List<AdresseLivraison> contract before the reply's
            // Br is checked. The addresses are added only when Br reports success.
            List<AdresseLivraison> listeAdressesLivraison = (List<AdresseLivraison>)new DataContractSerializer(typeof(List<AdresseLivraison>)).ReadObject(response.Stream);

            brRetour.Merge(response.Br);
            if (brRetour.IsSuccess)
            {
                brRetour.Value.AddRange(listeAdressesLivraison);
            }

            return brRetour;
        }

        /// <summary>
        /// Method used to charge client zones libres and combine it into parametrage
        /// </summary>
        /// <param name="clientId">client identifier</param>
        /// <param name="paramGenTiers">parametrage content</param>
        /// <returns>Business result contenant les zones libres</returns>
        private static BusinessResult<ListeValeursZonesLibresTiers> ChargerZonesLibresParClientId(Guid clientId, ParamGenTiers paramGenTiers)
        {
            // Stored values come from ClientService. When that load fails or returns no value,
            // brRetour is returned as loaded, without the template.
            BusinessResult<ListeValeursZonesLibresTiers> brRetour = new ClientService().ChargerListeValeursZonesLibresParClientId(clientId);
            // The configured zones are turned into an empty template, and the client's stored
            // values are then applied to that template, which is what is returned.
            ListeValeursZonesLibresTiers listeValeursZoneLibre = ClientFournisseurRules.ListeTiersZoneLibreVersListeValeurZoneLibre(paramGenTiers.ListeZonesLibres);
            if (brRetour.IsSuccess && brRetour.Value != null)
            {
                ClientFournisseurRules.AlimenterValeurZoneLibre(listeValeursZoneLibre.ValeursZonesLibres, brRetour.Value.ValeursZonesLibres);
                // On success the returned value is the template filled with the stored values, not
                // the stored list itself, so the result follows the configured zone list.
                brRetour.Value = listeValeursZoneLibre;
            }

            return brRetour;
        }

        /// <summary>
        /// Charger les clients /fournisseurs à partir d'une liste d'Id
        /// </summary>
        /// <param name="parametres">Paramètres de chargement</param>
        /// <returns>
        /// Réponse de chargement des clients liste à partir d'une liste d'Id
        /// </returns>
        public ClientChargerStreamResponse ChargerListeClientPublipostageAvecListeId(ClientChargerParameters parametres)
        {
            // The ids are read from InStream as a List<Guid>. A null list raises
            // ArgumentNullException under the parameter name parametres.
            List<Guid> listeDeguid = (List<Guid>)new DataContractSerializer(typeof(List<Guid>)).ReadObject(parametres.InStream);
            if (listeDeguid == null)
            {
                throw new ArgumentNullException("parametres");
            }

            ClientChargerStreamResponse clientListeChargerStreamResponse = new ClientChargerStreamResponse();
            clientListeChargerStreamResponse.Br = new Data.BusinessResult();
            MemoryStream memoryStream = new MemoryStream();
            // Disposal is deferred until after the reply is sent, as in the other entry points,
            // which requires a current WCF operation context.
            OperationContext.Current.OperationCompleted += (sender, args) =>
            {
                clientListeChargerStreamResponse.Dispose();
                memoryStream.Close();
            };

            BusinessResult<IEnumerable<TiersPublipostage>> brClientsListe = ClientDAL.ChargerListeClientPublipostageAvecListeId(listeDeguid);
            // Zones libres are loaded for the same ids and merged into brClientsListe, so a
            // failure there makes the whole reply fail and no stream is written.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> brZonesLibres = ClientDAL.ChargerClientListesZonesLibresParIds(listeDeguid);
            brClientsListe.Merge(brZonesLibres);

            if (brZonesLibres.IsSuccess && !brZonesLibres.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeZonesLibres> clientListeZonesLibres in brZonesLibres.Value)
                {
                    // Each zone libre entry is matched to its record by a linear FirstOrDefault
                    // search on Id using IsEqual, and entries without a matching record are
                    // ignored. With n records and m entries this takes up to n·m comparisons.
                    TiersPublipostage tiersPublipostage = brClientsListe.Value.FirstOrDefault(x => x.Id.IsEqual(clientListeZonesLibres.Key));
                    if (tiersPublipostage != null)
                    {
                        tiersPublipostage.ListeZonesLibres = clientListeZonesLibres.Value;
                    }
                }
            }

            clientListeChargerStreamResponse.Br.Merge(brClientsListe);
            if (brClientsListe.IsSuccess)
            {
                // The records are serialized with the List<TiersPublipostage> contract, and
                // Position is reset so the reader starts at the beginning.
                new DataContractSerializer(typeof(List<TiersPublipostage>)).WriteObject(memoryStream, brClientsListe.Value);
                memoryStream.Position = 0;
                clientListeChargerStreamResponse.Stream = memoryStream;
            }

            return clientListeChargerStreamResponse;
        }

        /// <summary>
        /// Charger les clients / fournisseurs liste à partir de leur code
        /// </summary>
        /// <param name="parametres">Paramètres de chargement</param>
        /// <returns>
        /// Réponse de chargement des clients liste à partir d'une liste de code tiers
        /// </returns>        
        public ClientListeChargerStreamResponse ChargerListeClientListeAvecListeCode(ClientListeChargerStreamParameters parametres)
        {
            // The codes arrive as a serialized List<string>. ConnecteurId, when present, scopes
            // the codes to one connector.
            return ChargerListeClientListeAvecListeCode(
                    (IEnumerable<string>)(List<string>)new DataContractSerializer(typeof(List<string>)).ReadObject(parametres.InStream),
                    parametres.InfosACharger,
                    parametres.ConnecteurId);
        }

        /// <summary>
        /// Charges les clients / fournisseurs liste à partir de leur code tiers
        /// </summary>
        /// <param name="listeCode">Liste des code tiers</param>
        /// <param name="infosACharger">Infos à charger</param>
        /// <param name="connecteurId">Identifiant du connecteur</param>
        /// <returns>
        /// Réponse de chargement des clients liste à partir d'une liste de code tiers
        /// </returns>        
        private static ClientListeChargerStreamResponse ChargerListeClientListeAvecListeCode(IEnumerable<string> listeCode, InfosAChargerClientFournisseurListeEnum infosACharger, Guid? connecteurId)
        {
            // Resolves tiers codes to ClientListe rows. Without a connector id the rows are loaded
            // directly by code; with one, the codes are first turned into ids for that connector
            // and the rows are then loaded by id. Enrichment follows as in the id path, with no
            // filtering or cap.
            Requires.NotNull(listeCode, "listeCode");
            ClientListeChargerStreamResponse clientListeChargerStreamResponse = new ClientListeChargerStreamResponse();
            clientListeChargerStreamResponse.Br = new BusinessResult();

            MemoryStream memoryStream = new MemoryStream();
            clientListeChargerStreamResponse.Br = new BusinessResult();
            OperationContext.Current.OperationCompleted += (sender, args) =>
            {
                clientListeChargerStreamResponse.Dispose();
                memoryStream.Close();
            };

            BusinessResult<Dictionary<Guid, ClientListe>> brClientListes = new BusinessResult<Dictionary<Guid, ClientListe>>();

            // With a connector, a failed id lookup stops before the second query and Value stays
            // unset. Value is assigned only when both queries succeeded.
            if (connecteurId != null)
            {
                BusinessResult<List<Guid>> brClientListesIds = ClientDAL.ChargerListeClientIdParListeCodeTiersEtConnecteur(listeCode, connecteurId);
                brClientListes.Merge(brClientListesIds);

                if (brClientListes.IsSuccess)
                {
                    BusinessResult<Dictionary<Guid, ClientListe>> brClientListesAvecConnecteurId = ClientDAL.ChargerListeClientListeAvecListeId(brClientListesIds.Value);
                    brClientListes.Merge(brClientListesAvecConnecteurId);

                    if (brClientListes.IsSuccess)
                    {
                        brClientListes.Value = brClientListesAvecConnecteurId.Value;
                    }
                }
            }
            else
            {
                brClientListes = ClientDAL.ChargerListeClientListeAvecListeCode(listeCode);
            }

            // Enrichment is attempted whatever IsSuccess says, and AlimenterClientListe does
            // nothing when the dictionary is reported empty.
            AlimenterClientListe(infosACharger, brClientListes);

            clientListeChargerStreamResponse.Br.Merge(brClientListes);
            if (brClientListes.IsSuccess)
            {
                new DataContractSerializer(typeof(List<ClientListe>)).WriteObject(memoryStream, brClientListes.Value.Values.ToList());
                memoryStream.Position = 0;
                clientListeChargerStreamResponse.Stream = memoryStream;
            }

            return clientListeChargerStreamResponse;
        }

        /// <summary>
        /// Chargement des informations du bloc notes client saisie pour une liste d'Id de client
        /// </summary>
        /// <param name="brClientSaisie">BR contenant la liste des clients saisie</param>
        /// <param name="listeIdClientSaisie">Liste d'id de clients saisie</param>
        private static void ChargerClientSaisieBlocNotesParIds(BusinessResult<Dictionary<Guid, ClientSaisie>> brClientSaisie, List<Guid> listeIdClientSaisie)
        {
            // Mirrors ChargerClientListesBlocNotesParIds for ClientSaisie records: the same DAL
            // call, with assignment only for ids already present in the dictionary.
            BusinessResult<Dictionary<Guid, string>> brBlocNotes = ClientDAL.ChargerClientListesBlocNotesParIds(listeIdClientSaisie);
            brClientSaisie.Merge(brBlocNotes);

            if (brBlocNotes.IsSuccess && !brBlocNotes.Value.IsNullOrEmpty())
            {
                foreach (KeyValuePair<Guid, string> item in brBlocNotes.Value)
                {
                    if (brClientSaisie.Value.ContainsKey(item.Key))
                    {
                        brClientSaisie.Value[item.Key].BlocNotes = item.Value;
                    }
                }
            }
        }
    }
}
