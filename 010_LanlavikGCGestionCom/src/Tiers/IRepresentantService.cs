using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : Représentant
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRepresentantService : IServiceBase
    {
        #region Sauvegardes

        /// <summary>
        /// Méthode pour sauvegarder un représentant
        /// </summary>
        /// <param name="representant">le représentant à sauvegarder</param>
        /// <param name="mettreAJourTauxClientsAssocies">Indique si les taux de remise et majorations des clients associés doivent êtres mis à jour</param>
        /// <param name="ignorerGestionCode">Indique si la génération du code doit être ignorée</param>
        [OperationContract]
        BusinessResult<string> SauverRepresentant(Representant representant, bool mettreAJourTauxClientsAssocies, bool ignorerGestionCode);

        #endregion Sauvegardes

        #region Chargements

        /// <summary>
        /// Méthode pour charger la liste des représentants
        /// </summary>
        /// <returns>La liste des représentants</returns>
        [OperationContract]
        BusinessResult<IEnumerable<Representant>> ChargerRepresentantsSansFiltre();

        #endregion Chargements

        /// <summary>
        /// Méthode pour supprimer la syphase du représentant
        /// </summary>
        /// <param name="representantId">Le représentant concerné</param>
        /// <param name="possedeAutreRole">Possède un autre role ou pas</param>
        /// <param name="typeDenomination">Le type de la dénomination</param>
        [OperationContract]
        BusinessResult SupprimerRepresentant(Guid representantId, bool possedeAutreRole, TypeDenomination typeDenomination);

        #region Représentant V2

        /// <summary>
        /// Méthode pour charger la liste des représentants avec filtre
        /// </summary>
        /// <param name="filtre">les informations de filtrage</param>
        /// <returns>La liste des représentants</returns>
        [OperationContract]
        BusinessResult<IEnumerable<Representant>> ChargerRepresentantsAvecFiltre(TiersFiltre filtre);

        /// <summary>
        /// Méthode pour charger un représentant par son code
        /// </summary>
        /// <param name="codeRepresentant">le code du représentant</param>
        /// <returns>Le représentant avec le code donné</returns>
        [OperationContract]
        BusinessResult<Representant> ChargerRepresentantParCode(string codeRepresentant);

        /// <summary>
        /// Méthode pour charger un représentant par son id
        /// </summary>
        /// <param name="idRepresentant">l'id du représentant</param>
        /// <returns>Le représentant avec l'id donné</returns>
        [OperationContract]
        BusinessResult<Representant> ChargerRepresentantParId(Guid idRepresentant);

        /// <summary>
        /// Méthode pour charger des représentants par leurs ids
        /// </summary>
        /// <param name="listeRepresentantId">La liste des ids de représentants</param>
        /// <returns>Collection de représentants</returns>
        [OperationContract]
        BusinessResult<IEnumerable<Representant>> ChargerListeRepresentantsParId(IEnumerable<Guid> listeRepresentantId);

        #endregion Représentant V2
    }
}
