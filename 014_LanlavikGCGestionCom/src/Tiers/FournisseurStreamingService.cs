/*
 * Serves lists of suppliers to service clients as serialized streams. Each public entry point
 * reads its input, a filter or a list of Guid ids, either from the parameters or by deserializing
 * the input stream. It then loads base supplier entries keyed by Guid from the data access layer
 * and fills in optional sections chosen by a flags enum, each fetched with one batched query over
 * all the ids. Errors and messages from every query are merged into the BusinessResult carried by
 * the response. On success the list is written with DataContractSerializer into a MemoryStream
 * rewound to position 0. The response and the stream are released when the current
 * OperationContext raises OperationCompleted, so every entry point must run inside a service
 * operation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Services des fournisseurs adapté aux flux
    /// </summary>
    public class FournisseurStreamingService : ServiceBase, IFournisseurStreamingService
    {
        /// <summary>
        /// Static constructor: C# runs it once, before the first instance is created or any static
        /// member is used, so the registration below is done before any filtering in this class.
        /// </summary>
        static FournisseurStreamingService()
        {
            // Registers types with ClientFournisseurListeRules for filter fields. The advanced
            // filtering further down builds predicates from filter field definitions that come
            // from the same rules class.
            ClientFournisseurListeRules.EnregistrerTypePourFilterField();
        }

        /// <summary>
        /// Permet de charger une liste de fournisseurs.
        /// <para />En fonction des paramètres de chargement (<see cref="FournisseurListeChargerParameters.InfosACharger"/>) certaines informations complémentaires peuvent être chargées.
        /// </summary>
        /// <param name="fournisseurListeChargerParameters">Paramètres du chargement.</param>
        /// <returns>Un objet contenant une liste de fournisseurs, ainsi que les erreurs et/ou les messages d'information lors du chargement.</returns>
        public FournisseurListeChargerStreamResponse ChargerFournisseurListesAvecFiltre(FournisseurListeChargerParameters fournisseurListeChargerParameters)
        {
            // Unwraps the parameters and passes the filter and the flags to the shared loader. The
            // filter's runtime type must be ClientFournisseurLookupFilter or
            // TravauxClientFournisseurFiltre, otherwise the shared loader throws
            // ArgumentException.
            return ChargerFournisseurListesAvecFiltreInternal(fournisseurListeChargerParameters.Filtre, fournisseurListeChargerParameters.InfosACharger);
        }

        /// <summary>
        /// Charger la liste des fournisseurs à partir du filtre travaux
        /// </summary>
        /// <param name="parametres"></param>
        /// <returns></returns>
        public FournisseurListeChargerStreamResponse ChargerFournisseurListeAvecFiltreTravaux(TravauxFournisseurListeChargerParameters parametres)
        {
            // The Travaux filter is not a plain parameter here. It is deserialized from InStream
            // with a DataContractSerializer for TravauxClientFournisseurFiltre, so the client must
            // have written the stream with that same data contract. After that it follows the same
            // loading path as the lookup filter.
            TravauxClientFournisseurFiltre filtre = (TravauxClientFournisseurFiltre)new DataContractSerializer(typeof(TravauxClientFournisseurFiltre)).ReadObject(parametres.InStream);
            return ChargerFournisseurListesAvecFiltreInternal(filtre, parametres.InfosACharger);
        }

        /// <summary>
        /// Permet de charger une liste de fournisseur.
        /// </summary>
        /// <param name="parametres">Paramètres de chargement.</param>
        /// <returns>Une réponse.</returns>
        public FournisseurListeChargerStreamResponse ChargerListeFournisseurListeAvecListeId(FournisseurListeChargerStreamParameters parametres)
        {
            // Reads the requested ids as a DataContract-serialized List<Guid> from the input
            // stream. If the stream holds a nil list, the private overload rejects it with
            // ArgumentNullException.
            List<Guid> listeId = (List<Guid>)new DataContractSerializer(typeof(List<Guid>)).ReadObject(parametres.InStream);
            return ChargerListeFournisseurListeAvecListeId(listeId, parametres.InfosACharger);
        }

        /// <summary>
        /// Charger les fournisseurs à partir du <paramref name="filtre"/>
        /// </summary>
        /// <param name="filtre">Fournisseur à filtrer</param>
        /// <param name="infosACharger">Informations à charger</param>
        /// <returns></returns>
        public static FournisseurListeChargerStreamResponse ChargerFournisseurListesAvecFiltreInternal(IClientFournisseurFiltre filtre, InfosAChargerClientFournisseurListeEnum infosACharger)
        {

            // Creates the response and its BusinessResult first, so the Merge calls below always
            // have a target. The response is returned even when loading fails.
            FournisseurListeChargerStreamResponse fournisseurListeChargerStreamResponse = new FournisseurListeChargerStreamResponse();
            MemoryStream mstream = new MemoryStream();
            fournisseurListeChargerStreamResponse.Br = new BusinessResult();

            // WCF raises OperationCompleted after the reply has been sent. The MemoryStream
            // therefore stays open while the framework reads it and is closed only afterwards.
            // This requires OperationContext.Current to be non-null: called outside a service
            // operation, this public static method fails here with a NullReferenceException before
            // anything is loaded.
            OperationContext.Current.OperationCompleted += (sender, args) => { fournisseurListeChargerStreamResponse.Dispose(); mstream.Close(); };

            // Loads the base entries and the optional sections, then copies their errors and
            // messages into the response, so a client sees what failed even when no stream is
            // produced.
            BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes = ChargerFournisseurListes(filtre, infosACharger);
            fournisseurListeChargerStreamResponse.Br.Merge(brFournisseurListes);

            // When the load fails, Stream is never assigned and the caller has only Br to inspect.
            // Post-processing, filtering and serialization run only on success.
            if (brFournisseurListes.IsSuccess)
            {
                // --------------------------------------------------
                // #62430 Chargement du code département
                foreach (FournisseurListe fournisseurListe in brFournisseurListes.Value.Values)
                {
                    // Derives Departement only when CodePostal is non-blank and exactly 5
                    // characters long, counting the untrimmed string. For example "75011" gives
                    // "75". A 4-character or blank value leaves Departement untouched. Null
                    // entries in the dictionary are skipped.
                    if (fournisseurListe != null && !StringHelperGc.IsNullOrEmptyWithTrim(fournisseurListe.CodePostal) && fournisseurListe.CodePostal.Length == 5)
                    {
                        fournisseurListe.Departement = fournisseurListe.CodePostal.Substring(0, 2);
                    }

                    // InfosEntreprise is filled by AlimenterFournisseurListe only when the
                    // InformationsEntreprise flag was requested, so Siret is computed from Siren
                    // and Nic only under the same flag and only for entries that received that
                    // section.
                    if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InformationsEntreprise) && fournisseurListe != null && fournisseurListe.InfosEntreprise != null)
                    {
                        fournisseurListe.InfosEntreprise.Siret = EntrepriseRules.DonnerSiret(fournisseurListe.InfosEntreprise.Siren, fournisseurListe.InfosEntreprise.Nic);
                    }
                }

                // Filtering runs after enrichment and after the Departement and Siret values are
                // set, so the filters are applied to fully populated entries.
                List<FournisseurListe> clientListeFiltree = FiltrerFournisseurListes(brFournisseurListes.Value.Values, filtre);

                // The filtered list, not the whole loaded dictionary, is what the client receives.
                new DataContractSerializer(typeof(List<FournisseurListe>)).WriteObject(mstream, clientListeFiltree);
                // Rewinds the stream after writing. Without this the reader would start at the end
                // and see an empty body.
                mstream.Position = 0;
                fournisseurListeChargerStreamResponse.Stream = mstream;
            }

            // On success Stream holds the serialized List<FournisseurListe>. On failure Stream is
            // not set and Br carries the errors.
            return fournisseurListeChargerStreamResponse;
        }

        /// <summary>
        /// Permet de charger une liste de fournisseur à partir d'une liste d'id.
        /// </summary>
        /// <param name="listeId">Liste d'id.</param>
        /// <param name="infosACharger"> Informations à charger</param>
        /// <returns>Une réponse contenant le flux.</returns>
        private static FournisseurListeChargerStreamResponse ChargerListeFournisseurListeAvecListeId(IEnumerable<Guid> listeId, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            // The public entry point always passes a freshly deserialized list, so this check
            // catches a nil list written into the input stream.
            if (listeId == null)
            {
                throw new ArgumentNullException("listeId");
            }

            FournisseurListeChargerStreamResponse fournisseurListeChargerStreamResponse = new FournisseurListeChargerStreamResponse();
            fournisseurListeChargerStreamResponse.Br = new BusinessResult();
            MemoryStream mstream = new MemoryStream();
            fournisseurListeChargerStreamResponse.Br = new BusinessResult();

            // Same cleanup rule as the filter path: the stream and the response are released only
            // after WCF has finished sending the reply.
            OperationContext.Current.OperationCompleted += (sender, args) => { fournisseurListeChargerStreamResponse.Dispose(); mstream.Close(); };

            // Loads base entries directly by id. This path has no filter dispatch, no Departement
            // or Siret post-processing and no advanced filtering.
            BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes = DAL.FournisseurDAL.ChargerListeFournisseurListeAvecListeId(listeId);
            // Enrichment runs here without the IsSuccess check used in ChargerFournisseurListes.
            // Whether anything loads is decided by the guard on Value at the top of
            // AlimenterFournisseurListe.
            AlimenterFournisseurListe(infosACharger, brFournisseurListes);

            fournisseurListeChargerStreamResponse.Br.Merge(brFournisseurListes);

            if (brFournisseurListes.IsSuccess)
            {
                // Serializes every loaded entry as a List<FournisseurListe>, in the dictionary's
                // enumeration order, then rewinds the stream for reading.
                new DataContractSerializer(typeof(List<FournisseurListe>)).WriteObject(mstream, brFournisseurListes.Value.Values.ToList());
                mstream.Position = 0;
                fournisseurListeChargerStreamResponse.Stream = mstream;
            }

            return fournisseurListeChargerStreamResponse;
        }

        /// <summary>
        /// Charger les fournisseurs
        /// </summary>
        /// <param name="filtre">Filtre permettant de charger les fournisseurs</param>
        /// <param name="infosACharger">Informations à charger</param>
        private static BusinessResult<Dictionary<Guid, FournisseurListe>> ChargerFournisseurListes(IClientFournisseurFiltre filtre, InfosAChargerClientFournisseurListeEnum infosACharger)
        {
            BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes = null;

            // Dispatches on the filter's runtime type to the matching base query. A null filter
            // matches neither `is` test and ends in the ArgumentException below. The same two-way
            // dispatch is repeated in FiltrerFournisseurListes, so a new filter type must be added
            // in both places.
            if (filtre is ClientFournisseurLookupFilter)
            {
                brFournisseurListes = DAL.FournisseurDAL.ChargerFournisseurListesBase((ClientFournisseurLookupFilter)filtre);
            }
            else if (filtre is TravauxClientFournisseurFiltre)
            {
                brFournisseurListes = DAL.FournisseurDAL.ChargerFournisseurListesBaseDepuisFiltreTravaux((TravauxClientFournisseurFiltre)filtre);
            }
            else
            {
                // Thrown before any data access, so an unsupported filter produces an exception,
                // not a failed BusinessResult.
                throw new ArgumentException("Not supported type", "filtre");
            }

            // Les autres informations dépendent de la réussite du premier chargement
            if (brFournisseurListes.IsSuccess)
            {
                AlimenterFournisseurListe(infosACharger, brFournisseurListes);
            }

            return brFournisseurListes;
        }

        /// <summary>
        /// Filtrer les fournisseurs
        /// </summary>
        /// <param name="listeFournisseur">Liste des fournisseurs à filtrer</param>
        /// <param name="filtre">Filtre à appliquer</param>
        private static List<FournisseurListe> FiltrerFournisseurListes(IEnumerable<FournisseurListe> listeFournisseur, IClientFournisseurFiltre filtre)
        {
            List<FournisseurListe> clientListeFiltree = null;

            if (filtre is ClientFournisseurLookupFilter)
            {
                // Lookup filters go through FiltrerFournisseurListesAvecFiltresPermanants, whose
                // result is used directly as the list.
                clientListeFiltree = ClientFournisseurListeRules.FiltrerFournisseurListesAvecFiltresPermanants(listeFournisseur, (ClientFournisseurLookupFilter)filtre);
            }
            else if (filtre is TravauxClientFournisseurFiltre)
            {
                // The result of the Travaux variant is copied into a new List, because FindAll
                // below is a List<T> method.
                clientListeFiltree = new List<FournisseurListe>(ClientFournisseurListeRules.FiltrerFournisseurListesAvecFiltresPermanents(listeFournisseur, (TravauxClientFournisseurFiltre)filtre));
            }
            else
            {
                throw new ArgumentException("Not supported type", "filtre");
            }

            // Advanced filtering is applied on top of the permanent filters only when
            // ElementsFiltrage has entries. Otherwise the permanent-filter result is returned as
            // is.
            if (filtre.ElementsFiltrage.IsNullOrEmpty() == false)
            {
                // Builds one predicate from the filter elements. The field definitions come from
                // the filter's ChampsFiltrage when given, and otherwise from the default set
                // produced by CreerFilterFieldsFournisseur.
                Predicate<FournisseurListe> predicat = FiltreAvanceeRules.ConstruitPredicatFiltresAvances<FournisseurListe>(
                    filtre.ElementsFiltrage,
                    filtre.ChampsFiltrage.IsNullOrEmpty() ? ClientFournisseurListeRules.CreerFilterFieldsFournisseur() : filtre.ChampsFiltrage);

                // FindAll returns a new list containing only the entries the predicate accepts, so
                // the previous list is replaced, not modified.
                clientListeFiltree = clientListeFiltree.FindAll(predicat);
            }

            return clientListeFiltree;
        }

        /// <summary>
        /// Alimenter les fournisseurs
        /// </summary>
        /// <param name="infosACharger">Informations à charger</param>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        private static void AlimenterFournisseurListe(InfosAChargerClientFournisseurListeEnum infosACharger, BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes)
        {
            // Nothing is loaded when the base result has no entries, which avoids sending DAL
            // queries with an empty id list.
            if (brFournisseurListes.Value.IsNullOrEmpty() == false)
            {
                // Takes the keys once and reuses the list for every section, so every batched
                // query covers exactly the ids of the base load.
                List<Guid> listeIdsFournisseurListe = brFournisseurListes.Value.Keys.ToList();

                // Each flag is tested on its own and loads one section, in the order written.
                // Every loader merges its result into brFournisseurListes, so a failing section
                // marks the whole result while the other sections still load.
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.CoordonneesLivraison))
                {
                    ChargerFournisseurListesCoordonneesLivraisonParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.Coordonnees))
                {
                    ChargerFournisseurListesCoordonneesParIds(brFournisseurListes, listeIdsFournisseurListe);
                }
                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosGrc))
                {
                    ChargerFournisseurListesInfosGRCParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosFacturation))
                {
                    ChargerFournisseurListesInfosFacturationParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InformationsEntreprise))
                {
                    ChargerFournisseurListesInfosEntrepriseParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.ZonesLibres))
                {
                    ChargerFournisseurListesZonesLibresParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.Documents))
                {
                    ChargerFournisseurListesDocumentsParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InfosTransport))
                {
                    ChargerClientFournisseurListesInfosTransportParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InformationsEdi))
                {
                    // Requesting InformationsEdi throws NotSupportedException. The sections for
                    // the flags tested above have already been queried by then, and the exception
                    // leaves this method instead of being returned in the BusinessResult.
                    throw new NotSupportedException("Fournisseur n'a pas d'information EDI");
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InformationBancaires))
                {
                    ChargerClientFournisseurListesCoordonneesBancairesParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.Regroupements))
                {
                    ChargerFournisseurListesRegroupementsTransfertsDocumentsParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InformationsComptables))
                {
                    ChargerFournisseurListesInformationsComptablesParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InformationsAccises))
                {
                    ChargerFournisseurListesInformationsAccisesParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                if (infosACharger.HasFlag(InfosAChargerClientFournisseurListeEnum.InformationBlocNotes))
                {
                    ChargerFournisseurListesBlocNotesParIds(brFournisseurListes, listeIdsFournisseurListe);
                }

                // Contact names are loaded on every call that reaches this point, whatever flags
                // were requested.
                ChargerFournisseurListesInfosContactsParIds(brFournisseurListes, listeIdsFournisseurListe);
            }
        }

        /// <summary>
        /// Charger les zones libres des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesZonesLibresParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Fetches the free zones for all ids in one query. This method is the template for the
            // section loaders below: one batched DAL call, a Merge of its status, then attachment
            // by key.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> brFournisseurListesZonesLibres = DAL.FournisseurDAL.ChargerFournisseurListesZonesLibresParIds(listeIdsFournisseurListe);
            // The section result is merged even when it failed, so its errors travel up with the
            // supplier list.
            brFournisseurListes.Merge(brFournisseurListesZonesLibres);
            // Values are attached only when the section query succeeded and returned something. On
            // failure the existing properties are left as they were.
            if (brFournisseurListesZonesLibres.IsSuccess && brFournisseurListesZonesLibres.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeZonesLibres> kvp in brFournisseurListesZonesLibres.Value)
                {
                    // Ids returned by the query that are not in the base dictionary are ignored.
                    // Base entries with no matching row keep their current ZonesLibres value.
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].ZonesLibres = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les informations entreprises des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesInfosEntrepriseParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Company details come from FournisseurDAL. For suppliers absent from the result,
            // InfosEntreprise is left unset, and in the filter path the Siret computation is then
            // skipped.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>> brFournisseurListesInformationsEntreprise = DAL.FournisseurDAL.ChargerFournisseurListesInfosEntrepriseParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesInformationsEntreprise);
            if (brFournisseurListesInformationsEntreprise.IsSuccess && brFournisseurListesInformationsEntreprise.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeEntreprise> kvp in brFournisseurListesInformationsEntreprise.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].InfosEntreprise = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les informations de facturations des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesInfosFacturationParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Billing information follows the same pattern: one batched query, Merge, then
            // assignment of InfosFacturation for matching ids.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>> brFournisseurListesInformationsFacturation = DAL.FournisseurDAL.ChargerFournisseurListesInfosFacturationParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesInformationsFacturation);
            if (brFournisseurListesInformationsFacturation.IsSuccess && brFournisseurListesInformationsFacturation.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeFacturation> kvp in brFournisseurListesInformationsFacturation.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].InfosFacturation = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les informations grc des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesInfosGRCParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // GRC information follows the same pattern and fills InfosGRC for matching ids.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>> brFournisseurListesInformationsGRC = DAL.FournisseurDAL.ChargerFournisseurListesInfosGRCParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesInformationsGRC);
            if (brFournisseurListesInformationsGRC.IsSuccess && brFournisseurListesInformationsGRC.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeGRC> kvp in brFournisseurListesInformationsGRC.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].InfosGRC = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les informations coordonnées des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesCoordonneesParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Unlike most sections, the general coordinates come from ClientDAL's shared
            // client/supplier query, not from FournisseurDAL.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonnees>> brFournisseurListesCoordonnees = DAL.ClientDAL.ChargerClientFournisseurListesCoordonneesParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesCoordonnees);
            if (brFournisseurListesCoordonnees.IsSuccess && brFournisseurListesCoordonnees.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeCoordonnees> kvp in brFournisseurListesCoordonnees.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].Coordonnees = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        ///  Charger les coordonnées livraison par défaut
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Liste des identifiants des fournisseurs</param>
        private static void ChargerFournisseurListesCoordonneesLivraisonParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Loads the default delivery coordinates and stores them in
            // CoordonneesLivraisonDefaut.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesLivraison>> brFournisseurListesCoordonnees = DAL.FournisseurDAL.ChargerFournisseurListesCoordonneesLivraisonParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesCoordonnees);
            if (brFournisseurListesCoordonnees.IsSuccess && brFournisseurListesCoordonnees.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeCoordonneesLivraison> kvp in brFournisseurListesCoordonnees.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].CoordonneesLivraisonDefaut = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les documents des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesDocumentsParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Documents are fetched in one batch and stored per supplier in Documents.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>> brFournisseurListesDocuments = DAL.FournisseurDAL.ChargerFournisseurListesDocumentsParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesDocuments);
            if (brFournisseurListesDocuments.IsSuccess && brFournisseurListesDocuments.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeDocuments> kvp in brFournisseurListesDocuments.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].Documents = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les informations transport des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerClientFournisseurListesInfosTransportParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Transport data needs extra work before it is attached: the day list is flattened
            // into the JoursSemaine text.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>> brFournisseurListesInformationsTransport = DAL.FournisseurDAL.ChargerFournisseurListesInfosTransportParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesInformationsTransport);
            if (brFournisseurListesInformationsTransport.IsSuccess && brFournisseurListesInformationsTransport.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeTransport> kvp in brFournisseurListesInformationsTransport.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        // An empty or missing JoursSemaineListe leaves JoursSemaine as returned by
                        // the query.
                        if (!kvp.Value.JoursSemaineListe.IsNullOrEmpty())
                        {
                            foreach (string js in kvp.Value.JoursSemaineListe)
                            {
                                // A blank JoursSemaine is reset to empty before the first day is
                                // appended. A non-blank one gets a ", " separator. Example: null
                                // with ["Lundi", "Mardi"] gives "Lundi" and then "Lundi, Mardi".
                                // If the query already filled JoursSemaine, the days are appended
                                // after the existing text.
                                if (!StringHelperGc.IsNullOrEmptyWithTrim(kvp.Value.JoursSemaine))
                                {
                                    kvp.Value.JoursSemaine += ", ";
                                }
                                else
                                {
                                    kvp.Value.JoursSemaine = string.Empty;
                                }

                                // Appends the current day after the separator or after the reset,
                                // so no separator appears before the first day.
                                kvp.Value.JoursSemaine += js;
                            }
                        }

                        // The transport object is attached after its text is built, so the
                        // supplier sees the joined JoursSemaine.
                        brFournisseurListes.Value[kvp.Key].InfosTransport = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les Coordonnees bancaires des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerClientFournisseurListesCoordonneesBancairesParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Bank details also come from ClientDAL's shared client/supplier query and are stored
            // in CoordonneesBancaires.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonneesBancaires>> brFournisseurListesCoordonneesBancaires = DAL.ClientDAL.ChargerClientFournisseurListesCoordonneesBancairesParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesCoordonneesBancaires);
            if (brFournisseurListesCoordonneesBancaires.IsSuccess && brFournisseurListesCoordonneesBancaires.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeCoordonneesBancaires> kvp in brFournisseurListesCoordonneesBancaires.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].CoordonneesBancaires = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les regroupements de transferts de documents des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesRegroupementsTransfertsDocumentsParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Document transfer groupings are loaded from FournisseurDAL and stored in
            // Regroupements.
            BusinessResult<Dictionary<Guid, RegroupementsTransfertsDocuments>> brClientListesRegroupements = DAL.FournisseurDAL.ChargerFournisseurListesRegroupementsTransfertsDocumentsParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brClientListesRegroupements);
            if (brClientListesRegroupements.IsSuccess && brClientListesRegroupements.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, RegroupementsTransfertsDocuments> kvp in brClientListesRegroupements.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].Regroupements = kvp.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Charge les informations comptable des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Liste des fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Liste des Id Fournisseur</param>
        private static void ChargerFournisseurListesInformationsComptablesParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Accounting information is stored in InfosComptables for each supplier found in the
            // base dictionary.
            BusinessResult<Dictionary<Guid, InformationsComptables>> brFournisseurListesInformationsComptables = DAL.FournisseurDAL.ChargerFournisseurListesInformationsComptablesParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesInformationsComptables);
            if (brFournisseurListesInformationsComptables.IsSuccess && brFournisseurListesInformationsComptables.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, InformationsComptables> kvp in brFournisseurListesInformationsComptables.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].InfosComptables = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Charger les informations Accises des fournisseurs
        /// </summary>
        /// <param name="brFournisseurListes">Fournisseurs</param>
        /// <param name="listeIdsFournisseurListe">Id des fournisseurs</param>
        private static void ChargerFournisseurListesInformationsAccisesParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Excise information is stored in InfosAccises, following the same batched pattern.
            BusinessResult<Dictionary<Guid, InformationsAccises>> brFournisseurListesInformationsAccises = DAL.FournisseurDAL.ChargerFournisseurListesInformationsAccisesParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesInformationsAccises);
            if (brFournisseurListesInformationsAccises.IsSuccess && brFournisseurListesInformationsAccises.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, InformationsAccises> kvp in brFournisseurListesInformationsAccises.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].InfosAccises = kvp.Value;
                    }
                }
            }
        }


        /// <summary>
        /// Permet de "compléter" une liste de ClientFournisseurListe  avec le bloc note.
        /// </summary>
        /// <param name="brFournisseurListes">Liste de ClientFournisseurListe permettant de limiter le chargement et renseigner le résultat.</param>
        /// <param name="listeIdsFournisseurListe">Id des ClientFournisseurListe.</param>
        private static void ChargerFournisseurListesBlocNotesParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Notes arrive as a plain string per id and are copied into BlocNotes. The same DAL
            // method also serves ChargerFournisseurSaisieBlocNotesParIds.
            BusinessResult<Dictionary<Guid, string>> brFournisseurListesBlocNotes = DAL.FournisseurDAL.ChargerFournisseurListesBlocNotesParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesBlocNotes);
            if (brFournisseurListesBlocNotes.IsSuccess && brFournisseurListesBlocNotes.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, string> kvp in brFournisseurListesBlocNotes.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurListes.Value[kvp.Key].BlocNotes = kvp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Chargement des Réf infos contacts
        /// </summary>
        /// <param name="brFournisseurListes"></param>
        /// <param name="listeIdsFournisseurListe"></param>
        private static void ChargerFournisseurListesInfosContactsParIds(BusinessResult<Dictionary<Guid, FournisseurListe>> brFournisseurListes, List<Guid> listeIdsFournisseurListe)
        {
            // Contact names come from ClientDAL as a list of strings per id. They are combined
            // into a single text, not stored as a list.
            BusinessResult<Dictionary<Guid, List<string>>> brFournisseurListesInfosContacts = DAL.ClientDAL.ChargerClientFournisseurListesInfosContactsParIds(listeIdsFournisseurListe);
            brFournisseurListes.Merge(brFournisseurListesInfosContacts);
            if (brFournisseurListesInfosContacts.IsSuccess && brFournisseurListesInfosContacts.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, List<string>> kvp in brFournisseurListesInfosContacts.Value)
                {
                    if (brFournisseurListes.Value.ContainsKey(kvp.Key))
                    {
                        // NomContacts is rebuilt from Nom on every load, so repeated calls do not
                        // pile up names. If Nom is null, C# string concatenation treats it as
                        // empty and the text starts with a space.
                        brFournisseurListes.Value[kvp.Key].NomContacts = brFournisseurListes.Value[kvp.Key].Nom;
                        foreach (string nomCompletContact in kvp.Value)
                        {
                            // Each contact name is appended after a single space. Example: Nom "N"
                            // with contacts ["A B", "C D"] gives "N A B C D".
                            brFournisseurListes.Value[kvp.Key].NomContacts += " " + nomCompletContact;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permet de charger une liste de fournisseurs singulière intégrée GRC
        /// </summary>
        /// <param name="parametres"></param>
        /// <returns></returns>
        public FournisseurChargerStreamResponse ChargerListeFournisseurPublipostageAvecListeId(FournisseurChargerParameters parametres)
        {
            // The id list is deserialized from the input stream with a DataContractSerializer for
            // List<Guid>. A nil list leads to the ArgumentNullException just below.
            List<Guid> listeId = (List<Guid>)new DataContractSerializer(typeof(List<Guid>)).ReadObject(parametres.InStream);

            // The exception names the parameters object, because the ids came from its stream.
            if (listeId == null)
            {
                throw new ArgumentNullException("parametres");
            }

            FournisseurChargerStreamResponse fournisseurListeChargerStreamResponse = new FournisseurChargerStreamResponse();
            fournisseurListeChargerStreamResponse.Br = new BusinessResult();
            MemoryStream mstream = new MemoryStream();

            // Same deferred cleanup as the other streaming methods: it runs after the reply has
            // been sent and needs a current OperationContext.
            OperationContext.Current.OperationCompleted += (sender, args) => { fournisseurListeChargerStreamResponse.Dispose(); mstream.Close(); };

            // Chargement des fournisseurs
            BusinessResult<IEnumerable<TiersPublipostage>> brFournisseur = DAL.FournisseurDAL.ChargerListeFournisseurPublipostageAvecListeId(listeId);
            // Free zones are loaded for the requested ids directly, not for the ids the
            // publipostage query actually returned, and without checking that query's success.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> brFournisseurZonesLibres = DAL.FournisseurDAL.ChargerFournisseurListesZonesLibresParIds(listeId);
            brFournisseur.Merge(brFournisseurZonesLibres);
            if (brFournisseurZonesLibres.IsSuccess &&
                brFournisseurZonesLibres.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, ClientFournisseurListeZonesLibres> kvp in brFournisseurZonesLibres.Value)
                {
                    // Each free-zone row is matched by a linear search through the loaded tiers
                    // using GuidHelper.IsEqual. The cost grows with the number of rows times the
                    // number of tiers, and rows with no matching tiers are dropped.
                    TiersPublipostage fournisseur =
                       brFournisseur.Value.FirstOrDefault(x => GuidHelper.IsEqual(x.Id, kvp.Key));
                    if (fournisseur != null) fournisseur.ListeZonesLibres = kvp.Value;
                }
            }

            // The response status combines the publipostage load and the free-zone load, because
            // they were merged into brFournisseur above.
            fournisseurListeChargerStreamResponse.Br.Merge(brFournisseur);

            // Serializes the tiers, with their ListeZonesLibres, only when the combined result
            // succeeded. Otherwise Stream stays unset.
            if (brFournisseur.IsSuccess)
            {
                new DataContractSerializer(typeof(List<TiersPublipostage>)).WriteObject(mstream, brFournisseur.Value);
                mstream.Position = 0;
                fournisseurListeChargerStreamResponse.Stream = mstream;
            }

            return fournisseurListeChargerStreamResponse;
        }

        /// <summary>
        /// Permet de charger une liste de fournisseurs singulière intégrée Saisie
        /// </summary>
        /// <param name="fournisseurSaisieChargerParameters"></param>
        /// <returns></returns>
        public FournisseurListeChargerStreamResponse ChargerListeFournisseurSaisie(FournisseurSaisieChargerParameters fournisseurSaisieChargerParameters)
        {
            FournisseurListeChargerStreamResponse fournisseurListeChargerStreamResponse = new FournisseurListeChargerStreamResponse();
            fournisseurListeChargerStreamResponse.Br = new BusinessResult();
            MemoryStream mstream = new MemoryStream();

            OperationContext.Current.OperationCompleted += (sender, args) => { fournisseurListeChargerStreamResponse.Dispose(); mstream.Close(); };

            // Each supplier is loaded through FournisseurService one id at a time, not with a
            // batched query, using a fixed set of flags.
            FournisseurService fournisseurService = new FournisseurService();
            // The flags are fixed here: the caller cannot choose which information is loaded for
            // the Saisie list.
            InfosAChargerFournisseurEnum _infosACharger = (InfosAChargerFournisseurEnum.CoordonneesInformationsContactPrincipal | InfosAChargerFournisseurEnum.FournisseurComplet);
            BusinessResult<Dictionary<Guid, FournisseurSaisie>> brFournisseurSaisie = new BusinessResult<Dictionary<Guid, FournisseurSaisie>>();
            brFournisseurSaisie.Value = new Dictionary<Guid, FournisseurSaisie>();

            // ListeTiersId must hold distinct ids. A repeated id makes Dictionary.Add below throw
            // ArgumentException.
            foreach (Guid item in fournisseurSaisieChargerParameters.Filtre.ListeTiersId)
            {
                BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brFournisseur = fournisseurService.ChargerFournisseurParId(item, _infosACharger);
                fournisseurListeChargerStreamResponse.Br.Merge(brFournisseur);
                // The test reads the merged response result, not the result of this single call.
                // Whether an earlier failure stops later suppliers from being added therefore
                // depends on how Merge combines statuses.
                if (fournisseurListeChargerStreamResponse.Br.IsSuccess)
                {
                    // Keys the dictionary by the Id of the loaded FournisseurSaisie, taken from
                    // Item1 of the tuple.
                    brFournisseurSaisie.Value.Add(brFournisseur.Value.Item1.Id, brFournisseur.Value.Item1);
                }
            }

            // Only suppliers that were actually added take part in the notes query.
            List<Guid> listeIds = brFournisseurSaisie.Value.Keys.ToList();

            // Chargement du Bloc-Notes
            ChargerFournisseurSaisieBlocNotesParIds(brFournisseurSaisie, listeIds);

            // Unlike the other methods, this one always writes and assigns the stream, even after
            // load failures. It serializes a Dictionary<Guid, FournisseurSaisie> rather than a
            // list.
            new DataContractSerializer(typeof(Dictionary<Guid, FournisseurSaisie>)).WriteObject(mstream, brFournisseurSaisie.Value);
            mstream.Position = 0;
            fournisseurListeChargerStreamResponse.Stream = mstream;

            return fournisseurListeChargerStreamResponse;
        }

        /// <summary>
        /// Permet de "compléter" une liste de FournisseurSaisie avec le bloc note.
        /// </summary>
        /// <param name="brFournisseurSaisie">Liste de FournisseurSaisie permettant de limiter le chargement et renseigner le résultat.</param>
        /// <param name="listeIdFournisseurSaisie">Id des FournisseurSaisie.</param>
        private static void ChargerFournisseurSaisieBlocNotesParIds(BusinessResult<Dictionary<Guid, FournisseurSaisie>> brFournisseurSaisie, List<Guid> listeIdFournisseurSaisie)
        {
            // Reuses the supplier-list notes query. Status is merged into brFournisseurSaisie, not
            // into the response's Br, so notes errors do not reach the caller through the
            // response.
            BusinessResult<Dictionary<Guid, string>> brFournisseurSaisieBlocNotes = DAL.FournisseurDAL.ChargerFournisseurListesBlocNotesParIds(listeIdFournisseurSaisie);
            brFournisseurSaisie.Merge(brFournisseurSaisieBlocNotes);
            if (brFournisseurSaisieBlocNotes.IsSuccess && brFournisseurSaisieBlocNotes.Value.IsNullOrEmpty() == false)
            {
                foreach (KeyValuePair<Guid, string> kvp in brFournisseurSaisieBlocNotes.Value)
                {
                    if (brFournisseurSaisie.Value.ContainsKey(kvp.Key))
                    {
                        brFournisseurSaisie.Value[kvp.Key].BlocNotes = kvp.Value;
                    }
                }
            }
        }
    }
}
