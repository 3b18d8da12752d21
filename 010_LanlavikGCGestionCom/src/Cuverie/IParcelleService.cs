// Missing from the first commit, written from its implementation (part 006 ParcelleService.cs): the WCF contract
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
    public interface IParcelleService : IServiceBase
    {
        [OperationContract]
        List<Parcelle> ChargerParcelles(out BusinessResult br);

        [OperationContract]
        Parcelle ChargerParcelleParId(Guid parcelleId, out BusinessResult br);

        [OperationContract]
        List<Parcelle> ChargerParcellesAvecFiltre(ParcelleLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SupprimerParcelleParId(Guid parcelleId, out BusinessResult br);

        [OperationContract]
        void SauverParcelle(Parcelle parcelle, out BusinessResult br);

        [OperationContract]
        void ControlerParcelle(Parcelle parcelle, BusinessResult br);

        [OperationContract]
        List<Encepagement> ChargerEncepagements(out BusinessResult br);

        [OperationContract]
        List<Encepagement> ChargerEncepagementsAvecFiltre(EncepagementLookupFilter filtre, out BusinessResult br);
    }
}
