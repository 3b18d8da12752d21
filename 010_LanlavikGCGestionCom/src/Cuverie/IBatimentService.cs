// Missing from the first commit, written from its implementation (part 006 BatimentService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IBatimentService : IServiceBase
    {
        [OperationContract]
        List<Batiment> ChargerBatiments(out BusinessResult br);

        [OperationContract]
        List<Batiment> ChargerBatimentsParLieuId(Guid lieuId, out BusinessResult br);

        [OperationContract]
        void SauverBatiments(IEnumerable<Batiment> batimentsAAjouter, IEnumerable<Batiment> batimentsAModifier, IEnumerable<Guid> batimentsIdASupprimer, out BusinessResult br);
    }
}
