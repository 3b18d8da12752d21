using System;
using System.Linq;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Contracts.Facture;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Configuration;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service d'accès aux informations d'un client.
    /// </summary>
    public class ClientUIService : UIServiceCacheBase<ClientUIService, Guid, Client>
    { 
        /// <summary>
        /// Description d'accès au cahce des clients.
        /// </summary>
        static CacheDescription<Guid, Client> ClientCacheDescription = new CacheDescription<Guid, Client>(ConfigurationLocation.Process);

        /// <summary>
        /// Donne la description du cache du service.
        /// </summary>
        /// <returns>La description du cache du service.</returns>
        protected override CacheDescription<Guid, Client> GetCacheDescription()
        {
            return ClientCacheDescription;
        }

        /// <summary>
        /// Charge un client mis en cache.
        /// </summary>
        /// <param name="key">The cle du client.</param>
        /// <param name="br">The Résultat of operation.</param>
        /// <returns>Le client chargé.</returns>
        protected override Client ChargerElement(Guid key, out BusinessResult br)
        {
            br = new BusinessResult();
            Client result = null;
            // On charge le client par son id avec toutes les infos
            var clientResultat = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(key, InfosAChargerClientEnum.ADDITIONALINFO);
            br.Merge(clientResultat);
            // Without a client no family is read, and br keeps only the result of the client call.
            if (clientResultat.Value != null && clientResultat.Value.Item1 != null)
            {
                var resultatFamilleTiers = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerFamilleTiersParId(clientResultat.Value.Item1.FamilleTiersId);
                br.Merge(resultatFamilleTiers);
                if (br.IsSuccess)
                {
                    result = TiersTransformation.ClientSaisieVersClient(clientResultat.Value.Item1, resultatFamilleTiers.Value);

                    //On recupere l'identifiant du titre du tiers pour charger le titre.
                    //Je fais comme le ChargerParCode, et je verifie que le titre existe quand je charge le titre.
                    Guid? titreId;

                    // The title comes from the physical person when present, otherwise from the
                    // company description.
                    if (clientResultat.Value.Item1.PersonnePhysique != null)
                    {
                        titreId = clientResultat.Value.Item1.PersonnePhysique.Description.Titre;
                    }
                    else
                    {
                        titreId = clientResultat.Value.Item1.Entreprise.Description.Titre;
                    }

                    // A null or empty title id skips the title lookup and AdrFact.Titre stays as
                    // built by the transformation.
                    if (!GuidHelper.IsNullOrEmpty(titreId))
                    {
                        var resultatTitre = this.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Lanlavik.CFGIP.General.Parametres.Tiers.Titre { Id = titreId.Value });

                        br.Merge(resultatTitre);
                        // A failed title read leaves br failed, so the client is returned but the
                        // base class may treat the load as failed.
                        if (br.IsSuccess && resultatTitre.Value != null)
                        {
                            result.AdrFact.Titre = resultatTitre.Value.Code;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charger un element par son code.
        /// </summary>
        /// <param name="key">La clé d'accès.</param>
        /// <param name="businessResult">The BusinessResult to use.</param>
        /// <param name="chargerInutilisable">Fait que l'on charge ou non les tiers inutilisables.</param>
        /// <returns>The Element.</returns>
        public Client ChargerElementParCode(string key, out BusinessResult businessResult, bool chargerInutilisable = false)
        {
            Client rechercheClient = null;

            businessResult = new BusinessResult();
            // Code lookup is a linear scan of cached values using exact, case-sensitive
            // comparison.
            if (Cache != null && Cache.Values.Any())
            {
                rechercheClient = Cache.Values.FirstOrDefault(elt => string.Equals(elt.Code, key, StringComparison.Ordinal));
            }

            if (rechercheClient != null)
            {
                return rechercheClient;
            }

            // On charge le client par son code avec toutes les infos
            var clientResultat = ServiceProviderHelper<IClientService>.Instance.ChargerClientParCode(key, InfosAChargerClientEnum.ADDITIONALINFO);
            businessResult.Merge(clientResultat);
            if (clientResultat.Value != null && clientResultat.Value.Item1 != null)
            {
                var resultatFamilleTiers = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerFamilleTiersParId(clientResultat.Value.Item1.FamilleTiersId);
                businessResult.Merge(resultatFamilleTiers);
                if (businessResult.IsSuccess)
                {
                    rechercheClient = TiersTransformation.ClientSaisieVersClient(clientResultat.Value.Item1, resultatFamilleTiers.Value);

                    //On recupere l'identifiant du titre du tiers pour charger le titre.
                    //Je verifie que le titre existe quand je charge le titre.
                    Guid? titreId;

                    // The branch is chosen by which of PersonnePhysique or Entreprise is set, as the
                    // transformation above does.
                    if (clientResultat.Value.Item1.PersonnePhysique != null)
                    {
                        titreId = clientResultat.Value.Item1.PersonnePhysique.Description.Titre;
                    }
                    else
                    {
                        titreId = clientResultat.Value.Item1.Entreprise.Description.Titre;
                    }

                    if (!GuidHelper.IsNullOrEmpty(titreId))
                    {
                        var resultatTitre = this.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Lanlavik.CFGIP.General.Parametres.Tiers.Titre { Id = titreId.Value });

                        businessResult.Merge(resultatTitre);
                        if (businessResult.IsSuccess && resultatTitre.Value != null)
                        {
                            rechercheClient.AdrFact.Titre = resultatTitre.Value.Code;
                        }
                    }
                }

                // Unusable clients are never cached, so each lookup by code for them goes back to
                // the server.
                if (businessResult.IsSuccess && rechercheClient != null && !rechercheClient.Inutilisable)
                {
                    Cache.Add(rechercheClient);
                }
                else if (rechercheClient != null && rechercheClient.Inutilisable && !chargerInutilisable)
                {
                    rechercheClient = null;
                }
            }

            return rechercheClient;
        }

        /// <summary>
        /// Charger un element par son document id.
        /// </summary>
        /// <param name="documentId">La clé d'accès.</param>
        /// <param name="br">The BusinessResult to use.</param>
        /// <returns>The Element.</returns>
        public Client ChargerElementParDocumentId(Guid documentId, out BusinessResult br)
        {
            // This result is never added to the cache.
            Client result = null;
            br = new BusinessResult();

            // On charge le client par son id avec toutes les infos
            var resultatClient = ServiceProviderHelper<IClientService>.Instance.ChargerClientParDocumentId(documentId, InfosAChargerClientEnum.ADDITIONALINFO);
            br.Merge(resultatClient);
            if (resultatClient.Value != null && resultatClient.Value.Item1 != null)
            {
                var resultatFamilleTiers = ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerFamilleTiersParId(resultatClient.Value.Item1.FamilleTiersId);
                br.Merge(resultatFamilleTiers);
                if (br.IsSuccess)
                {
                    result = TiersTransformation.ClientSaisieVersClient(resultatClient.Value.Item1, resultatFamilleTiers.Value);

                    //On recupere l'identifiant du titre du tiers pour charger le titre.
                    //Je fais comme le ChargerParCode, et je verifie que le titre existe quand je charge le titre.
                    Guid? titreId;

                    if (resultatClient.Value.Item1.PersonnePhysique != null)
                    {
                        titreId = resultatClient.Value.Item1.PersonnePhysique.Description.Titre;
                    }
                    else
                    {
                        titreId = resultatClient.Value.Item1.Entreprise.Description.Titre;
                    }

                    if (!GuidHelper.IsNullOrEmpty(titreId))
                    {
                        var resultatTitre = this.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Lanlavik.CFGIP.General.Parametres.Tiers.Titre { Id = titreId.Value });

                        br.Merge(resultatTitre);
                        if (br.IsSuccess && resultatTitre.Value != null)
                        {
                            result.AdrFact.Titre = resultatTitre.Value.Code;
                        }
                    }
                }
            }

            if (br.IsSuccess && result != null)
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Fonction qui permet d'ajouter un client issu d'un autre flux de données au cache de la ClientUIService.
        /// </summary>
        /// <param name="client">Le client à ajouter au cache.</param>
        public void AjouterElementDansLeCache(Client client)
        {
            // An existing entry with the same Id is kept, not replaced by the incoming client.
            if (!this.Cache.ContainsByTechnicalKey(client.Id))
            {
                this.Cache.Add(client);
            }
        }
    }
}
