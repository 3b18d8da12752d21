// Missing from the first commit, written from its implementation (part 006 TypeEntretienService, a code/label service
// on CodeLibelleServiceBase): the WCF contract that the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface ITypeEntretienService : IServiceBase
    {
        [OperationContract]
        List<TypeEntretien> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeEntretien ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeEntretien> codesLibellesAjoutes, IList<TypeEntretien> codesLibellesModifies, IList<TypeEntretien> codesLibellesSupprimes, out BusinessResult br);
    }
}
