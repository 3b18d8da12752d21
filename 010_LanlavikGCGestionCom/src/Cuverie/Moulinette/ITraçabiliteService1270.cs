// Missing from the first commit, written from its implementation (part 006 src/Moulinette/TraçabiliteService1270.cs): the WCF
// contract that the migration service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [ServiceContract]
    [StandardFaults]
    public interface ITraçabiliteService1270 : IServiceBase
    {
        [OperationContract]
        DateTime? DonnerDateVidageContenu(Guid contenuId, out BusinessResult br);
    }
}
