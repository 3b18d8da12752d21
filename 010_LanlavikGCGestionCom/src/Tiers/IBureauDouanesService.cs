using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// WCF contract for customs offices, both local records and the reference list, loaded by code,
    /// by filter, by id list or all at once. SauverBureauDouanes returns a string wrapped in
    /// BusinessResult, and doitGenererCode tells it whether to generate the code.
    /// SupprimerBureauDouanes takes the office id together with its address and contact ids, so the
    /// caller must supply all three.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBureauDouanesService : IServiceBase
    {
        /// <summary>
        /// data : code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<BureauDouanesReferentiel> ChargerBureauDouanesReferentielParCode(string code);

        /// <summary>
        /// data :  filtre
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<IEnumerable<BureauDouanes>> ChargerBureauxDouanesAvecFiltre(TiersFiltre filtre);

        /// <summary>
        /// data : aucune
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<IEnumerable<BureauDouanes>> ChargerBureauxDouanes();

        /// <summary>
        /// data : listeId
        /// </summary>
        /// <param name="listeId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<IEnumerable<BureauDouanes>> ChargerListeBureauxDouanesParId(List<Guid> listeId);

        /// <summary>
        /// data : aucune
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<IEnumerable<BureauDouanesReferentiel>> ChargerBureauxDouanesReferentiel();

        /// <summary>
        /// data : bureauDouanes
        /// </summary>
        /// <param name="bureauDouanes"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<string> SauverBureauDouanes(BureauDouanes bureauDouanes, bool doitGenererCode);

        /// <summary>
        /// data : bureauDouanesId, adresseId, coordonneesId
        /// </summary>
        /// <param name="bureauDouanesId"></param>
        /// <param name="adresseId"></param>
        /// <param name="coordonneesId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SupprimerBureauDouanes(Guid bureauDouanesId, Guid adresseId, Guid coordonneesId);
    }
}
