using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import
{
    /// <summary>
    /// Service de sauvegarde d'élements de tiers importés
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImportTiersService : IServiceBase
    {
        /// <summary>
        /// Sauvegarde une liste de clients
        /// </summary>
        [OperationContract]
        List<BusinessResult<ClientSaisie>> SauverListeClient(List<ClientSaisie> listeASauver);

        /// <summary>
        /// Sauvegarde une liste de fournisseurs
        /// </summary>
        [OperationContract]
        List<BusinessResult<FournisseurSaisie>> SauverListeFournisseur(List<FournisseurSaisie> listeASauver);

        /// <summary>
        /// Sauvegarde les données annexes (classifications, remises, dates validité prix)
        /// </summary>
        [OperationContract]
        BusinessResult SauverDonneesAnnexes(ImportTiersAnnexes importTiersAnnexes);

        /// <summary>
        /// Sauvegarde une liste de collaborateurs
        /// </summary>
        [OperationContract]
        List<BusinessResult<CollaborateurGC>> SauverListeCollaborateurs(List<CollaborateurGC> listeASauver);

        /// <summary>
        /// Sauvegarde la liste de clients avec les contacts spécifiés en paramètres.
        /// </summary>
        /// <exception cref="BusinessException"> le paramètre listeContacts n'a pas de valeur </exception>
        /// <remarks>
        /// Chaque contact rencontré dans le paramètre listeContact sera vérifié puis étant inscrit dans la base de données et assigné à son tiers.
        /// S'il est déjà présent, un nouveau contact ne sera pas sauvé, SAUF si le <see cref="ContactTiersGC.Siret"/> a changé.
        ///</remarks>>
        /// <returns> Si le traitement est correcte (BusinessResult.Code = 0) la liste des client avec contacts est renvoyée </returns>
        [OperationContract]
        BusinessResult<List<BusinessResult<ClientSaisie>>> SauverListeClientAvecContacts(List<ClientSaisie> listeASauver, List<ContactTiersGC> listeContacts);

        /// <summary>
        /// Sauvegarde la liste de fournisseurs avec les contacts spécifiés en paramètres.
        /// </summary>
        /// <exception cref="BusinessException"> le paramètre listeContacts n'a pas de valeur </exception>
        /// <remarks>
        /// Chaque contact rencontré dans le paramètre listeContact sera vérifié puis étant inscrit dans la base de données et assigné à son tiers.
        /// S'il est déjà présent, un nouveau contact ne sera pas sauvé, SAUF si le <see cref="ContactTiersGC.Siret"/> a changé.
        ///</remarks>>
        /// <returns> Si le traitement est correcte (BusinessResult.Code = 0) la liste des fournisseurs avec contacts est renvoyée </returns>
        [OperationContract]
        BusinessResult<List<BusinessResult<FournisseurSaisie>>> SauverListeFournisseurAvecContacts(List<FournisseurSaisie> listeASauver, List<ContactTiersGC> listeContacts);
    }
}
