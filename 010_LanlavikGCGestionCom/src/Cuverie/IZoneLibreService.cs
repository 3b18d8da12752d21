// Missing from the first commit, written from its implementation (part 006 ZoneLibreService.cs): the WCF contract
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
    public interface IZoneLibreService : IServiceBase
    {
        [OperationContract]
        List<TypeZoneLibre> ChargerTypesZonesLibres(out BusinessResult br);

        [OperationContract]
        void SauverTypesZonesLibres(List<TypeZoneLibre> typesZonesLibres, out BusinessResult br);

        [OperationContract]
        List<ValeurZoneLibre> ChargerValeursZonesLibres(out BusinessResult br);

        [OperationContract]
        List<ValeurZoneLibre> ChargerValeursZonesLibresAvecFiltre(ValeurZoneLibreLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SauverValeursZonesLibres(IList<ValeurZoneLibre> valeursZonesLibresAjoutees, IList<ValeurZoneLibre> valeursZonesLibresModifiees, IList<Guid> valeursZonesLibresIdsSupprimees, out BusinessResult br);
    }
}
