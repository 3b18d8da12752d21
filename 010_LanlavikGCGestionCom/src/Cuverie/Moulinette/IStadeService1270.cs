// Missing from the first commit, written from its implementation (part 006 src/Moulinette/StadeService1270.cs): the WCF contract that the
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
    public interface IStadeService1270 : IServiceBase
    {
        [OperationContract]
        List<Stade1270> ChargerCodesLibelles(out BusinessResult br);
    }
}
