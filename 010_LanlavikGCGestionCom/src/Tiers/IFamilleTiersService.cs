using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : Famille de tiers
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFamilleTiersService : IServiceBase
    {
        /// <summary>
        /// Méthode pour charger la liste des familles de tiers liste
        /// </summary>
        /// <returns>La liste des FamilleTiersListe</returns>
        [OperationContract]
        BusinessResult<List<FamilleTiersListe>> ChargerListeFamilleTiersListe();

        /// <summary>
        /// Méthode pour charger la liste des familles de tiers
        /// </summary>        
        /// <returns>La liste des FamillesTiers</returns>
        [OperationContract]
        BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiers();

        /// <summary>
        /// Méthode pour charger la liste des familles de tiers par liste d'Id
        /// </summary>
        /// <param name="listeId">les Id des FamillesTiers</param>
        /// <returns>La liste des FamillesTiers</returns>
        [OperationContract]
        BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiersParId(List<Guid> listeId);

        /// <summary>
        /// Méthode pour charger une famille de tiers par son id
        /// </summary>
        /// <param name="id">l'id de la famille de tiers</param>
        /// <returns>Une famille de tiers</returns>
        [OperationContract]
        BusinessResult<FamilleTiers> ChargerFamilleTiersParId(Guid id);

        /// <summary>
        /// Méthode pour sauvegarder une famille de tiers
        /// </summary>
        /// <param name="familleTiers">la famille de tiers à sauvegarder</param>
        [OperationContract]
        BusinessResult SauverFamilleTiers(FamilleTiers familleTiers);

        /// <summary>
        /// Méthode pour supprimer une famille de tiers
        /// </summary>
        /// <param name="id">l'id de la famille de tiers à supprimer</param>
        [OperationContract]
        BusinessResult SupprimerFamilleTiers(Guid id);

        #region GestionCom 5.85
        /// <summary>
        /// Verifier si un code existe déjà dans FamilleTiers
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<bool> VerifierExistenceCodeDansFamilleTiers(string code);
        #endregion
    }
}
