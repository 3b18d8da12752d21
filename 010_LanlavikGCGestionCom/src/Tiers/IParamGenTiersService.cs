using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de la gestion des paramètres généraux Tiers
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamGenTiersService
    {
        /// <summary>
        /// Charger la liste des tiers zones libres
        /// </summary>
        /// <returns>La liste des paramètres Tiers</returns>
        [OperationContract]
        BusinessResult<List<TiersZoneLibre>> ChargerListeTiersZonesLibres(TypeTiersEnum typeTiersEnum);

        /// <summary>
        /// Charger les paramètres Généraux des Tiers
        /// </summary>
        /// <returns>Les paramètres Généraux des Tiers</returns>
        [OperationContract]
        BusinessResult<ParamGenTiers> ChargerParamGenTiers();


        /// <summary>
        /// Charger les paramètres Généraux des Tiers et les zones libres
        /// </summary>
        /// <param name="typeTiers">Le type de tiers choisie </param>
        /// <returns> ParamGenTiers</returns>
        [OperationContract]
        BusinessResult<ParamGenTiers> ChargerParamGenTiersEtZonesLibres(TypeTiersEnum typeTiers);


        /// <summary>
        /// Sauvegarder les Paramètres Généraux des Tiers
        /// </summary>
        /// <param name="paramGenTiers">Les Paramètres Généraux des Tiers</param>
        [OperationContract]
        BusinessResult SauverParamGenTiers(ParamGenTiers paramGenTiers);

        /// <summary>
        /// Sauvegarder les Paramètres Généraux des Tiers et les zones libres
        /// </summary>
        /// <param name="paramGenTiers">ParamGenTiers</param>
        /// <param name="typeTiers">Le type de tiers choisie </param>
        [OperationContract]
        BusinessResult SauverParamGenTiersEtZonesLibres(ParamGenTiers paramGenTiers, TypeTiersEnum typeTiers);

        /// <summary>
        /// Charger la liste des valeurs zones libres
        /// </summary>
        /// <returns>Liste des valeurs zones libres</returns>
        [OperationContract]
        BusinessResult<List<TiersZoneLibreListeValeur>> ChargerZonesLibresListe();

        /// <summary>
        /// Sauvegarder la liste des valeurs zones libres d'une zone 
        /// </summary>
        /// <param name="listeTiersZonesLibresListeValeurs">Liste des TiersZonesLibresListeValeurs</param>
        /// <param name="iDZoneLibre">TiersZoneLibre.Id</param>
        [OperationContract]
        BusinessResult SauverTiersZonesLibresListeValeurs(List<TiersZoneLibreListeValeur> listeTiersZonesLibresListeValeurs, Guid iDZoneLibre);


    }
}
