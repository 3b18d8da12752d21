/*
 * Declares a WCF service contract to save, delete and load DegustFam records, with each operation
 * reporting errors through an out BusinessResult.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    [ServiceContract]
    [StandardFaults]
    public interface IDegustFamService : IServiceBase
    {
        /// <summary>
        /// Saving also takes the negociant ExoComptaMat data and returns a piece number through the
        /// out parameter NrPiece.
        /// </summary>
        [OperationContract]
        void SauverDegustFam(DegustFam degustFamASauver, ExoComptaMat exoComptaSocieNegociant, out int NrPiece, out BusinessResult gestionErreur);

        [OperationContract]
        void SupprimerDegustFamParId(Guid Id, out BusinessResult gestionErreur);

        [OperationContract]
        DegustFam ChargerDegustFamParId(Guid Id, out BusinessResult gestionErreur);

    }
}
