using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// WCF contract for moving non-saleable stock to saleable as of a reference date.
    /// ExisteStockNonCommercialisableATransferer checks whether anything is due,
    /// DonnerStockNonCommercialisableATransferer loads it, and Sauver records the transfer and
    /// returns a list of ids. All three wrap their result in BusinessResult, which must be checked
    /// before the data is used.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITransfertStockCommercialisableService : IServiceBase
    {
        #region DonnerStockNonCommercialisableATransferer

        /// <summary>
        /// Service permettant de charger le stock non commercialisable devant faire l'objet d'un transfert à la date demandée
        /// </summary>
        /// <param name="dtReference"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<BasculementStockCommercialisable> DonnerStockNonCommercialisableATransferer(DateTime dtReference);

        #endregion

        #region Sauver

        /// <summary>
        /// Service permettant de sauver un transfert de stock commercialisable
        /// </summary>
        /// <param name="transfertStockCommercialisable"></param>
        [OperationContract]
        BusinessResult<List<Guid>> Sauver(TransfertStockCommercialisable transfertStockCommercialisable);

        #endregion

        #region ExisteStockNonCommercialisableATransferer

        /// <summary>
        /// Service permettant de vérifier qu'il y a du stock non commercialisable au 31/12/N-1 revenant à 0 au 1/01/N
        /// </summary>
        /// <param name="dtReference"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<bool> ExisteStockNonCommercialisableATransferer(DateTime dtReference);

        #endregion

    }
}
