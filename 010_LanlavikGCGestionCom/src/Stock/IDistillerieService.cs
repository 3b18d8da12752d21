using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Distillerie".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDistillerieService : IServiceBase
    {
        /// <summary>
        /// Charger une distillerie selon son identifiant
        /// </summary>
        /// <param name="distillerieId">identifiant de la distillerie à charger</param>
        [OperationContract]
        BusinessResult<Distillerie> ChargerDistillerieParId(Guid distillerieId);

        /// <summary>
        /// Sauvegarder une distillerie
        /// </summary>
        /// <param name="uneDistillerie">la distillerie à sauvegarder</param>
        [OperationContract]
        BusinessResult<Distillerie> SauverDistillerie(Distillerie uneDistillerie);

        /// <summary>
        /// Supprimer une distillerie
        /// </summary>
        /// <param name="distillerieId">Identifiant de la distillerie à supprimer</param>
        [OperationContract]
        BusinessResult SupprimerDistillerieParId(Guid distillerieId);
    }
}
