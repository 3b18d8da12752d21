// Missing from the first commit, written from its callers (part 005's DRM print screen, which starts a warehouse's first
// declaration at the month of its first movement): the service's existing PremiereDt, now in its contract.
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract(Name = "PremiereDt")]
        DateTime? PremiereDt(Guid entrFiscId, out BusinessResult businessResult);
    }
}
