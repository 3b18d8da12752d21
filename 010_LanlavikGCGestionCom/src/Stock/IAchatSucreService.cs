/*
 * Declares a WCF service contract for AchatSucre records whose operations report errors through an
 * out BusinessResult rather than a return value; adding and modifying also take the negociant
 * ExoComptaMat exercise data and a cuve-autonome flag.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    [ServiceContract]
    [StandardFaults]
    public interface IAchatSucreService : IServiceBase
    {
        /// <summary>
        /// Ajouter returns three values as out parameters: the record Guid, a stock-movement Guid
        /// and a piece number.
        /// </summary>
        [OperationContract]
        void Ajouter(AchatSucre achatSucre,  ExoComptaMat exoComptaSocieNegociant, bool estCuveAutonome, out Guid achatSucreId, out Guid mvtStockId, out int nrPiece, out BusinessResult gestionErreurs);

        /// <summary>
        /// Modifier returns a single out Guid, named for a compta-mat movement, alongside the error
        /// result.
        /// </summary>
        [OperationContract]
        void Modifier(AchatSucre achatSucre, ExoComptaMat exoComptaSocieNegociant, bool estCuveAutonome, out Guid mvtComptaMatId, out BusinessResult gestionErreurs);

        [OperationContract]
        AchatSucre ChargerParId(Guid achatSucreId, out BusinessResult gestionErreurs);

        [OperationContract]
        void Supprimer(AchatSucre achatSucre, out BusinessResult gestionErreur);

        /// <summary>
        /// The supplier Guid is nullable, so callers must handle the case where there is none.
        /// </summary>
        [OperationContract]
        void RecupererParamVisuel(bool estLogicielViticoleSeul, out Guid produitId, out Guid? dernierFournisseurId, out BusinessResult gestionErreur);
    }
}
