// Missing from the first commit, written from its implementation (part 006 ProfilMesuresService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IProfilMesuresService : IServiceBase
    {
        [OperationContract]
        ProfilMesures ChargerProfilMesuresParId(Guid profilMesuresId, out BusinessResult br);

        [OperationContract]
        List<ProfilMesures> ChargerProfilsMesures(out BusinessResult br);

        [OperationContract]
        List<ProfilMesures> ChargerProfilsMesuresAvecFiltre(ProfilMesuresLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SauverProfilMesures(ProfilMesures profilMesures, out BusinessResult br);

        [OperationContract]
        void SupprimerProfilMesuresParId(Guid profilMesuresId, out BusinessResult br);
    }
}
