using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : types de messages institutionnels (codes et libellés)
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITypeMessInstService : IServiceBase
    {
        [OperationContract]
        List<TypeMessInst> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeMessInst ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeMessInst> codesLibellesAjoutes, IList<TypeMessInst> codesLibellesModifies, IList<TypeMessInst> codesLibellesSupprimes, out BusinessResult br);
    }
}
