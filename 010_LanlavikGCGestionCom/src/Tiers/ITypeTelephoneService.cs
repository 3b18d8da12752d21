using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : types de téléphones (codes et libellés)
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITypeTelephoneService : IServiceBase
    {
        [OperationContract]
        List<TypeTelephone> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeTelephone ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeTelephone> codesLibellesAjoutes, IList<TypeTelephone> codesLibellesModifies, IList<TypeTelephone> codesLibellesSupprimes, out BusinessResult br);
    }
}
