// Missing from the first commit, written from its implementation (part 006 FournisseurInterprofessionService.cs): the WCF contract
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
    public interface IFournisseurInterprofessionService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<FournisseurInterprofession>> ChargerListeFournisseurInterprofession();

        [OperationContract]
        BusinessResult<FournisseurInterprofession> ChargerFournisseurInterprofession(Guid tiersId);

        [OperationContract]
        BusinessResult SupprimerFournisseurInterprofession(Guid tiersId);

        [OperationContract]
        BusinessResult SauverListeFournisseurInterprofession(IList<FournisseurInterprofession> fournisseursInterprofession);
    }
}
