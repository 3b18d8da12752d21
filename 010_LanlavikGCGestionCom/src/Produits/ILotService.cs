#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// WCF service contract for lots. The older operations report errors through an out parameter
    /// marked with InteropServices.Out, and the newer ones return BusinessResult&lt;T&gt;. Some
    /// loads return only PdtLotId and LotNr, so other properties of the lots they return cannot be
    /// relied on.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ILotService : IServiceBase
    {
        /// <summary>
        /// Supprimer la liste d'identifiant des lots
        /// </summary>
        /// <param name="listeLotId"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void SupprimerListeIdLot(List<Guid> listeLotId, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <summary>
        /// Charge un lot à partir de son identifiant
        /// </summary>
        /// <param name="lotId"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        Lot Charger(Guid lotId, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <summary>
        /// Ajouter un lot en n'indiquant que l'identifiant, le libellé et la date de fabrication
        /// </summary>
        /// <param name="lot"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        void AjouterLot(Lot lot, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <summary>
        /// Charge la liste des lots
        /// </summary>
        [OperationContract]
        BusinessResult<List<Lot>> ChargerListeLots();

        /// <summary>
        /// Charger la liste des Lots contenant les colonnes PdtLotId, LotNr uniquement
        /// </summary>
        /// <param name="listeLotId"></param>
        /// <param name="listeNrLot"></param>
        [OperationContract]
        BusinessResult<List<Lot>> ChargerListeLotparIdEtNrLot(List<Guid> listeLotId, List<string> listeNrLot);

        /// <summary>
        /// Charge la liste des lots à partir de la liste d'identifiant
        /// </summary>
        /// <param name="listeLotId">Liste des identifiants des lots à rechercher</param>
        [OperationContract]
        BusinessResult<List<Lot>> ChargerListeLotsParLotId(List<Guid> listeLotId);

        /// <summary>
        /// Charger la liste des nrLot depuis la liste d'Id LotID donnée
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, String>> ChargerNrLotsDepuisListeId(List<Guid> listeLotId);
    }
}
