// Missing from the first commit, written from its implementation (part 006 CuveService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface ICuveService : IServiceBase
    {
        [OperationContract]
        List<Cuve> ChargerCuves(out BusinessResult br);

        [OperationContract]
        List<Cuve> ChargerCuvesAvecFiltre(CuveLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        Cuve ChargerCuveParId(Guid cuveId, out BusinessResult br);

        [OperationContract]
        void SauverCuve(Cuve cuve, out BusinessResult br);

        [OperationContract]
        void SupprimerCuveParId(Guid cuveId, out BusinessResult br);

        [OperationContract]
        void DupliquerCuve(Cuve cuve, List<string> codesContenantsACreer, out BusinessResult br);
    }
}
