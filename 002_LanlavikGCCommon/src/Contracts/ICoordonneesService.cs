// Missing from the first commit, written from its callers (part 015 GRCUIRules and the appointment view): the contract
// of the GC's service of the phones and e-mails of a third party (CoordonneesService, part 014), which the GRC screens
// call to fill an appointment's contact details.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    [ServiceContract]
    public partial interface ICoordonneesService
    {
        [OperationContract]
        BusinessResult<List<Telephone>> ChargerTelephonesParTiersId(Guid tiersId);

        [OperationContract]
        BusinessResult<List<Email>> ChargerEmailsParTiersId(Guid tiersId);
    }
}
