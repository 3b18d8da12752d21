// Missing from the first commit, written from its implementation (part 006 src/Interventions/LotVendangeService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Analyses;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface ILotVendangeService : IServiceBase
    {
        [OperationContract]
        List<LotVendange> ChargerLotsVendanges(out BusinessResult br);

        [OperationContract]
        LotVendange ChargerLotVendangeParId(Guid lotVendangeId, out BusinessResult br);

        [OperationContract]
        List<LotVendange> ChargerLotsVendangesAvecFiltre(LotVendangeLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        List<LotVendange> ChargerLotsVendangesEntreDeuxDates(DateTime? dtDebut, DateTime? dtFin, out BusinessResult br);

        [OperationContract]
        void SupprimerLotVendangeParId(Guid lotVendangeId, out BusinessResult br);

        [OperationContract]
        BusinessResult SupprimerLotsVendangeParIds(IEnumerable<Guid> lotsVendangeIds);

        [OperationContract]
        void SauverLotVendange(LotVendange lotVendange, out int numero, out BusinessResult br);

        [OperationContract]
        List<LotVendange> ChargerLotsVendangesParEncepagementIdPourUnePeriode(Guid encepagementId, DateTime? dtDebut, DateTime? dtFin, out BusinessResult br);

        [OperationContract]
        List<LotVendange> ChargerLotsVendangesParRemplissageId(Guid remplissageId, out BusinessResult br);

        [OperationContract]
        LotVendange ObtenirDerniertLotSasie(out BusinessResult br);

        [OperationContract]
        string ObtenirNrDerniertLotSasie(out BusinessResult br);
    }
}
