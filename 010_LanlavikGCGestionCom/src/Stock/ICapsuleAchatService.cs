/*
 * Declares a WCF service contract to save, delete and load CapsuleAchat records by Guid and to
 * fetch a supplier Guid, with each operation reporting its outcome through an out BusinessResult.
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
    public interface ICapsuleAchatService : IServiceBase
    {
        [OperationContract]
        void SauverCapsuleAchat(CapsuleAchat capsuleAchatASauver, ExoComptaMat exoComptaMatNegociant, out BusinessResult gestionErreur);

        [OperationContract]
        void SupprimerCapsuleAchatParId(Guid Id, out BusinessResult gestionErreur);

        [OperationContract]
        CapsuleAchat ChargerCapsuleAchatParId(Guid Id, out BusinessResult gestionErreur);

        /// <summary>
        /// Takes no input, and the Guid? return can be null, so callers must check it before use.
        /// </summary>
        [OperationContract]
        Guid? DerniereCapsuleAchatFournisseurId(out BusinessResult gestionErreur);
    }
}
