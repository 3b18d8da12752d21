// Missing from the first commit, written from its implementation (part 006 TypeProduitEntretienService, a code/label service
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
    public interface ITypeProduitEntretienService : IServiceBase
    {
        [OperationContract]
        List<TypeProduitEntretien> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeProduitEntretien ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeProduitEntretien> codesLibellesAjoutes, IList<TypeProduitEntretien> codesLibellesModifies, IList<TypeProduitEntretien> codesLibellesSupprimes, out BusinessResult br);
    }
}
