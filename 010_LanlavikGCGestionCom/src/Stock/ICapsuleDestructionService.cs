/*
 * Declares a WCF service contract to save, modify, load and delete CapsuleDestruction records,
 * with all four operations returning errors through an out BusinessResult; saving and modifying
 * also take the negociant ExoComptaMat exercise data.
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
    public interface ICapsuleDestructionService : IServiceBase
    {
        [OperationContract]
        void Modifier(CapsuleDestruction capsuleDestruction, ExoComptaMat exoComptaMatNegociant, out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauver returns the new record's Guid, a stock-movement Guid and a piece number as out
        /// parameters.
        /// </summary>
        [OperationContract]
        void Sauver(CapsuleDestruction capsuleDestructionASauver, ExoComptaMat exoComptaMatNegociant, out Guid idNouvCapsuleDestruction, out Guid mvtStockId, out int nrPiece, out BusinessResult gestionErreurs);

        [OperationContract]
        CapsuleDestruction ChargerSuivantId(Guid capsuleDestructionId, out BusinessResult gestionErreurs);

        [OperationContract]
        void SupprimerSuivantId(Guid capsuleDestructionId, out BusinessResult gestionErreurs);
    }
}
