using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de gestion des profils commerciaux
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IProfilCommercialService
    {
        /// <summary>
        /// Méthode pour charger la liste des profils commerciaux
        /// </summary>
        /// <returns>La liste des profilsCommerciaux</returns>
        [OperationContract]
        BusinessResult<IEnumerable<ProfilCommercial>> ChargerListeProfilsCommerciaux();

        /// <summary>
        /// Méthode pour charger un profil commercial
        /// </summary>
        /// <param name="id">l'id du profil commercial</param>
        /// <returns>Un profil commercial</returns>
        [OperationContract]
        BusinessResult<ProfilCommercial> ChargerProfilCommercial(Guid id);

        /// <summary>
        /// Méthode pour charger la liste des profils commerciaux par liste d'Id
        /// </summary>
        /// <param name="listeId">les Id des profils commerciaux</param>
        /// <returns>La liste des ProfilsCommerciaux</returns>
        [OperationContract]
        BusinessResult<IEnumerable<ProfilCommercial>> ChargerListeProfilsCommerciauxParId(List<Guid> listeId);

        /// <summary>
        /// Méthode pour sauvegarder un profil commercial
        /// </summary>
        /// <param name="profilCommercial">le profil commercial à sauvegarder</param>
        [OperationContract]
        BusinessResult SauverProfilCommercial(ProfilCommercial profilCommercial);
    }
}
