// Missing from the first commit, written from its callers (part 005's DRM print screen, through the client cache
// DRMUIService of part 009): one declaration by its id, served by DRMService (014).
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IDRMService
    {
        [OperationContract(Name = "ChargerParId")]
        BusinessResult<DRM> ChargerParId(Guid drmId);
    }
}
