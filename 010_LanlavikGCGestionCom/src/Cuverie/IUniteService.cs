// Missing from the first commit, written from its implementation (part 006 UniteService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using IW.Data;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IUniteService : IServiceBase
    {
        [OperationContract]
        Unite ChargerUniteParDonneeSystemeId(string donneeSystemeId, out BusinessResult br);

        [OperationContract]
        List<Unite> ChargerUnites(out BusinessResult br);

        [OperationContract]
        void SauverUnites(IList<Unite> unitesAjoutees, IList<Unite> unitesModifiees, IList<Guid> unitesSupprimees, out BusinessResult br);
    }
}
