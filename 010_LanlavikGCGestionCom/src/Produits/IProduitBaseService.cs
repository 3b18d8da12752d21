/*
 * Declares the WCF service contract for loading product base records by one id or by a list of
 * ids, with errors reported through an out BusinessResult.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    [ServiceContract]
    [StandardFaults]
    public interface IProduitBaseService : IServiceBase
    {
        /// <summary>
        /// Loads one record by id; the caller must check br, because failures are reported there
        /// and not through the return value.
        /// </summary>
        [OperationContract]
        ProduitBase ChargerProduitBaseParId(Guid id, ProduitBaseChargementEnum produitBaseChargement, out BusinessResult br);

        /// <summary>
        /// List form of the id load, which also takes a complementary filter alongside the loading
        /// option.
        /// </summary>
        [OperationContract]
        List<ProduitBase> ChargerListeProduitBaseParId(List<Guid> listeId, ProduitBaseChargementEnum produitBaseChargement, ProduitBaseChargementFilterCompl filtreCompl, out BusinessResult br);

        /// <summary>
        /// Charger la liste des produits avec les filtres standards
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> ChargerListeIdProduitTPV(ProduitBaseChargementFilter filtres, Int32 nombreProduit);
    }
}
