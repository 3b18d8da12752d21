using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Fiches Dégorgement".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDegorgementService : IServiceBase
    {
        /// <summary>
        /// Ajout ou modification d'un dégorgement.
        /// </summary>
        /// <param name="degorgement">Le dégorgement à sauvegarder.</param>
        /// <param name="exoComptaSocieNegociant">Données de gestion de l'exercice de comptabilité matière en cours de saisie du dégorgement</param>
        /// <param name="estLogicielCuve">Vrai si le logiciel de gestion de cuves est installé</param>
        /// <param name="paramDegorgement">Paramètres de l'écran "Dégorgements"</param>
        [OperationContract]
        BusinessResult<Degorgement> SauverDegorgement(Degorgement degorgement, ExoComptaMat exoComptaSocieNegociant, bool estLogicielCuve, ParamDegorgement paramDegorgement);

        /// <summary>
        /// Supprimer un dégorgement.
        /// </summary>
        /// <param name="degorgementId">Identifiant du dégorgement à supprimer.</param>
        /// <param name="exoComptaSocieNegociant">Données de gestion de l'exercice de comptabilité matière en cours de suppressoion du dégorgement</param>
        [OperationContract]
        BusinessResult SupprimerDegorgement(Guid degorgementId, ExoComptaMat exoComptaSocieNegociant);

        /// <summary>
        /// Charger un dégorgement selon son identifiant.
        /// </summary>
        /// <param name="degorgementId">Identifiant du dégorgement à charger.</param>
        [OperationContract]
        BusinessResult<Degorgement> ChargerDegorgement(Guid degorgementId);

        /// <summary>
        /// Charger une ou plusieurs fiches dégorgement avec filtre(s)
        /// </summary>
        /// <param name="filtre">filtres d'affichage</param>
        [OperationContract]
        BusinessResult<List<Degorgement>> ChargerDegorgementsAvecFiltre(DegorgementFiltre filtre);

        /// <summary>
        /// Charger les BVD liés pour les fiches de dégorgement
        /// </summary>
        [OperationContract]
        BusinessResult<List<DegorgementTauxBVDLiesReferentiel>> ChargerListeTauxBVDLies();

    }
}
