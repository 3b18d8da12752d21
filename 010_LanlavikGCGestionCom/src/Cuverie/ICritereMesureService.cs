// Missing from the first commit, written from its implementation (part 006 CritereMesureService.cs): the WCF contract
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
    public interface ICritereMesureService : IServiceBase
    {
        [OperationContract]
        List<CritereMesure> ChargerCriteresMesures(out BusinessResult br);

        [OperationContract]
        List<CritereMesure> ChargerCriteresMesuresAvecFiltre(CritereMesureLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SauverCriteresMesures(IEnumerable<CritereMesure> criteresMesuresAjoutees, IEnumerable<CritereMesure> criteresMesuresModifiees, IEnumerable<Guid> criteresMesuresSupprimees, out BusinessResult br);

        [OperationContract]
        IEnumerable<CritereMesure> DonnerCriteresAnalytiquesADelta(IEnumerable<Guid> critereMesureIds, out BusinessResult br);
    }
}
