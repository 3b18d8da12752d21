// Missing from the first commit, written from its implementation (part 006 src/Moulinette/StadeContenuService1270.cs): the WCF contract that the
// migration service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [ServiceContract]
    [StandardFaults]
    public interface IStadeContenuService1270 : IServiceBase
    {
        [OperationContract]
        BusinessResult<StadeContenu1270> ChargerStadeContenuADateParContenuId(DateTime dt, Guid contenuId);

        [OperationContract]
        BusinessResult<Dictionary<Guid, StadeContenu1270>> ChargerStadesContenusADate(DateTime dt);

        [OperationContract]
        BusinessResult SupprimerStadesContenusParContenusIds(List<Guid> contenusIds);

        [OperationContract]
        BusinessResult<List<StadeContenuMvt1270>> ChargerHistoriqueListeStadeContenuMvt(Guid contenuId, DateTime? enDate);

        [OperationContract]
        BusinessResult<List<StadeContenuMvt1270>> ChargerListeStadeContenuMvtParContenuIds(List<Guid> contenuIds, DateTime enDate);

        [OperationContract]
        BusinessResult<StadeContenuMvt1270> ChargerStadeContenuMvtADateParContenuId(DateTime dt, Guid contenuId);

        [OperationContract]
        BusinessResult<StadeContenuMvt1270> ChargerStadeContenuMvtAnterieurADateParContenuId(DateTime dt, Guid contenuId);
    }
}
