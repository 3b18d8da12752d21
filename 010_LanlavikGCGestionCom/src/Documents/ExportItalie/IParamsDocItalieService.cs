using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Impression;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Contract for the Italian export document settings and their counter.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamsDocItalieService : IServiceBase
    {
        /// <summary>
        /// Loads the single settings object; it takes no key.
        /// </summary>
        [OperationContract]
        BusinessResult<ParamsDocItalie> ChargerParamsDocItalie();

        /// <summary>
        /// Loads the per-customer entries that belong to one settings record.
        /// </summary>
        [OperationContract]
        BusinessResult<System.Collections.Generic.List<ParamDocItalieClient>> ChargerParamsDocItalieClient(System.Guid paramsDocItalieId);

        /// <param name="supprimerAncienneValeur"> La base ne peut pas supprimer une valeur commençant par un $.
        /// Si on modifie un client déjà existant on doit supprimer l'ancienne en plus d'ajouter la nouvelle.</param>
        [OperationContract]
        BusinessResult SauverParamsDocItalie(ParamsDocItalie paramsDocItalie, EtapeCreationParamDocItalieEnum etapeCreation, bool supprimerAncienneValeur);

        /// <summary>
        /// Increments the counter and returns the new value, while DonnerCompteur below reads it
        /// without changing it.
        /// </summary>
        [OperationContract]
        BusinessResult<int> DonnerCompteurIncremente();

        /// <summary>
        /// Reads the counter without changing it.
        /// </summary>
        [OperationContract]
        BusinessResult<int> DonnerCompteur();

        /// <summary>
        /// Overwrites the counter with the given value.
        /// </summary>
        [OperationContract]
        BusinessResult SauverCompteur(int compteur);
    }
}
