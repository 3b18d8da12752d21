using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de gestion des foires salons
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFoiresSalonsService
    {
        /// <summary>
        /// Méthode pour charger une foire salon
        /// </summary>
        /// <param name="id">identifiant de la foire</param>
        /// <returns>Une foire salon</returns>
        [OperationContract]
        BusinessResult<FoireSalon> ChargerFoireSalon(Guid id);

        /// <summary>
        /// Méthode pour charger la liste des foires salons
        /// </summary> 
        /// <returns>La liste des foires salons</returns>
        [OperationContract]
        BusinessResult<IEnumerable<FoireSalon>> ChargerListeFoiresSalons();

        /// <summary>
        /// Méthode pour charger la liste des foires salons par liste d'Id
        /// </summary>
        /// <param name="listeId">les id des foires salons</param>
        /// <returns>La liste des foires salons</returns>
        [OperationContract]
        BusinessResult<IEnumerable<FoireSalon>> ChargerListeFoireSalonParId(List<Guid> listeId);

        /// <summary>
        /// Méthode pour sauvegarder une foire salon
        /// </summary>
        /// <param name="foireSalon">la foire salon à sauvegarder</param>
        [OperationContract]
        BusinessResult SauverFoireSalon(FoireSalon foireSalon);
    }
}
