using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// WCF contract for loading and saving delivery addresses with request and response message
    /// objects instead of out parameters. On save, an entry whose address and building are both
    /// empty is deleted rather than stored. A caller that blanks both fields is therefore removing
    /// the address.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IAdresseLivraisonStreamingService : IServiceBase
    {
        #region ChargerAdressesLivraisonsParTiersId

        /// <summary>
        ///  Chargera la liste des BatimentAdressesLivraisonsChargerStreamResponse
        /// </summary>
        /// <param name="parametre"></param>
        /// <returns></returns>
        [OperationContract]
        AdressesLivraisonChargerStreamResponse ChargerAdressesLivraisonsParTiersId(AdressesLivraisonChargerParameters parametre);

        #endregion

        #region SauverAdressesLivraisons

        /// <summary>
        /// Sauvegarde les adresses livraison dans le référentiel ou les supprime si elles sont vides (adresse + batiment)
        /// </summary>
        /// <param name="parametre"></param>
        [OperationContract]
        AdressesLivraisonSauverResponse SauverAdressesLivraisons(AdressesLivraisonStreamParameters parametre);

        #endregion
    }
}
