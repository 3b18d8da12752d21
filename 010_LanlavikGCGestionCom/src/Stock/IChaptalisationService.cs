using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Chaptalisation".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IChaptalisationService : IServiceBase
    {
        /// <summary>
        /// Créer une nouvelle chaptalisation.
        /// </summary>
        [OperationContract]
        BusinessResult<Chaptalisation> Ajouter(Chaptalisation chaptalisation, ExoComptaMat exoComptaSocieNegociant);

        /// <summary>
        /// Modifier une chaptalisation existante.
        /// </summary>
        [OperationContract]
        BusinessResult Modifier(Chaptalisation chaptalisation, ExoComptaMat exoComptaSocieNegociant, out Guid mvtComptaMatId);

        /// <summary>
        /// Charger une chaptalisation à partir de son identifiant.
        /// </summary>
        [OperationContract]
        BusinessResult<Chaptalisation> ChargerParId(Guid chaptalisationId);

        /// <summary>
        /// Charger une liste de chaptalisations à partir de filtres définis (date, cuverie, cuvée, nature produit).
        /// </summary>
        [OperationContract]
        BusinessResult<List<Chaptalisation>> ChargerChaptalisationsAvecFiltre(ChaptalisationFiltre filtre);

        /// <summary>
        /// Supprimer une chaptalisation à partir de son identifiant.
        /// </summary>
        [OperationContract]
        BusinessResult Supprimer(Chaptalisation chaptalisation);

        /// <summary>
        /// Enregistrer les paramètres de Chaptalisation.
        /// </summary>
        [OperationContract]
        BusinessResult SauverParamChaptalisation(ParamChaptalisation param);

        /// <summary>
        /// Charger les paramètres de Chaptalisation.
        /// </summary>
        [OperationContract]
        BusinessResult<ParamChaptalisation> ChargerParamChaptalisation();
    }
}
