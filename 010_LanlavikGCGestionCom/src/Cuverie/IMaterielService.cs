// Missing from the first commit, written from its implementation (part 006 MaterielService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IMaterielService : IServiceBase
    {
        [OperationContract]
        Materiel ChargerMaterielParId(Guid materielId, out BusinessResult br);

        [OperationContract]
        List<Materiel> ChargerMateriels(out BusinessResult br);

        [OperationContract]
        List<Materiel> ChargerMaterielsAvecFiltre(MaterielLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SauverMateriel(Materiel materiel, out BusinessResult br);

        [OperationContract]
        void SupprimerMaterielParId(Guid materielId, out BusinessResult br);
    }
}
