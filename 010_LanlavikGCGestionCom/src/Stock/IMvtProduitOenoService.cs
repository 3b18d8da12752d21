/*
 * Declares a WCF contract to load MvtProduitOeno records by id or by filter, save them and delete
 * them, each reporting its outcome in a BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Unlike the other contracts here, it does not extend IServiceBase. Save returns the stored
    /// record, not only a status.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMvtProduitOenoService
    {
        [OperationContract]
        BusinessResult<MvtProduitOeno> ChargerMvtProduitOenoParId(Guid mvtProduitOenoId);

        [OperationContract]
        BusinessResult<List<MvtProduitOeno>> ChargerMvtProduitOenoAvecFiltre(MvtProduitOenoFiltre filtre);

        [OperationContract]
        BusinessResult<MvtProduitOeno> SauverMvtProduitOeno(
            MvtProduitOeno mvtProduitOeno);

        [OperationContract]
        BusinessResult SupprimerMvtProduitOenoParId(
            Guid mvtProduitOenoId);
    }
}
