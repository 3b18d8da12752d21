// Missing from the first commit, written from its implementation (part 006 ProfilCourbesService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IProfilCourbesService : IServiceBase
    {
        [OperationContract]
        System.Collections.Generic.List<ProfilCourbes> ChargerProfilsCourbes(out BusinessResult br);

        [OperationContract(IsOneWay = true)]
        void SauverProfilCourbesOneWay(ProfilCourbes profilCourbes);
    }
}
