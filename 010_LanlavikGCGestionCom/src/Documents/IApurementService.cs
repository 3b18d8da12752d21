/*
 * Declares a WCF contract to list Apurement records filtered by optional dates and a non-apuré
 * flag, and to save a batch of them, reporting errors through out BusinessResult parameters.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
    [ServiceContract]
    [StandardFaults]
    public interface IApurementService : IServiceBase
    {
        [OperationContract]
        List<Apurement> ChargerListe(DateTime? dateDebut, DateTime? dateFin, bool nonApure, out BusinessResult businessResult);

        [OperationContract]
        void Sauver(IList<Apurement> listeApurement, out BusinessResult gestionErreurs);
    }
}
