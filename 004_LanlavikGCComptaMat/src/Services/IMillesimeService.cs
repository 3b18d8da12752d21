// Missing from the first commit, written from its callers (part 006's technical-route print, part 009's vintage interop):
// the WCF contract of the vintages service (MillesimeService), which the GC server start hosts.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [ServiceContract]
    [StandardFaults]
    public partial interface IMillesimeService : IServiceBase
    {
        [OperationContract]
        List<Millesime> ChargerMillesime(out BusinessResult businessResult);
    }
}
