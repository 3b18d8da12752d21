using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de gestion des Pertes.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPerteService : IServiceBase
    {
        #region Pertes

        /// <see cref="IPerteService.Sauver"/>
        [OperationContract]
        void Sauver(
            Perte perteASauver,
            ExoComptaMat exoComptaSocieNegociant,
            out int NrPiece,
            Boolean modificationDepuisMiseBt,
            Boolean modificationDepuisDegorgement,
            Boolean estASynchroniser,
            out BusinessResult gestionErreurs);

        /// <see cref="IPerteService.ChargerParId"/>
        [OperationContract]
        Perte ChargerParId(
            Guid perteId,
            out BusinessResult gestionErreurs);

        /// <see cref="IPerteService.SupprimerParId"/>
        [OperationContract]
        void SupprimerParId(
            Guid perteId,
            Boolean suppressionDepuisMiseBt,
            Boolean suppressionDepuisDegorgement,
            out BusinessResult gestionErreurs);


        /// <see cref="IPerteService.SauverPerteIssueMiseBt(MisesBt,ExoComptaMat)"/>
        [OperationContract]
        BusinessResult SauverPerteIssueMiseBt(MisesBt miseBt, ExoComptaMat exoComptaSocieNegociant);

        /// <see cref="IPerteService.SupprimerPertesIssuesMiseBt"/>
        [OperationContract]
        BusinessResult SupprimerPertesIssuesMiseBt(MisesBt miseBt);

        /// <see cref="IPerteService.ChargerPertes"/>
        [OperationContract]
        BusinessResult<List<Perte>> ChargerPertes();

        #endregion Pertes
    }
}
