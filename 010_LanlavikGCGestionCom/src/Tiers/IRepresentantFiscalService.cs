using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : Représentant fiscal
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRepresentantFiscalService : IServiceBase
    {
        /// <summary>
        /// Méthode pour charger la liste des représentants fiscaux avec filtre
        /// </summary>
        /// <param name="filtre">les informations de filtrage</param>
        /// <returns>La liste des représentants fiscaux</returns>
        [OperationContract]
        BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscauxAvecFiltre(TiersFiltre filtre);

        /// <summary>
        /// Méthode pour charger la liste des représentants fiscaux
        /// </summary>
        /// <returns>La liste des représentants fiscaux</returns>
        [OperationContract]
        BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscaux();

        /// <summary>
        /// Méthode pour charger la liste des représentants fiscaux par liste d'Id
        /// </summary>
        /// <param name="listeId">les Id des représentants fiscaux</param>
        /// <returns>La liste des RepresentantsFiscaux</returns>
        [OperationContract]
        BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscauxParId(List<Guid> listeId);

        /// <summary>
        /// Méthode pour charger un représentant fiscal par son id
        /// </summary>
        /// <param name="tiersId">id de la personne concernée</param>
        /// <returns>Le représentant fiscal</returns>
        [OperationContract]
        BusinessResult<RepresentantFiscal> ChargerRepresentantFiscalParId(Guid tiersId);

        /// <summary>
        /// Méthode pour vérifier que le tiers est bien un représentant fiscal
        /// </summary>
        /// <param name="tiersId">id du tiers à vérifier</param>
        /// <returns>true si représenatnt fiscal, false, sinon</returns>
        [OperationContract]
        BusinessResult<bool> ExisterRepresentantFiscal(Guid tiersId);

        /// <summary>
        /// Méthode pour sauvegarder une personne qui a un rôle de représentant fiscale
        /// </summary>
        /// <param name="representantFiscal">le tiers à sauvegarder</param>
        /// <param name="ignorerGestionCode">Indique si la génération du code doit être ignorée</param>
        [OperationContract]
        BusinessResult<string> SauverRepresentantFiscal(RepresentantFiscal representantFiscal, bool ignorerGestionCode);

        /// <summary>
        /// Méthode pour supprimer la syphase du représentant fiscal
        /// </summary>
        /// <param name="id">Le représentant concerné</param>
        /// <param name="possedeAutreRole">Possède un autre role ou pas</param>
        [OperationContract]
        BusinessResult SupprimerRepresentantFiscal(Guid id, bool possedeAutreRole);
    }
}
