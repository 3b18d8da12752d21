// Missing from the first commit, written from its caller (part 005's regional settings, SaisieParametrageRegionalModule): the
// loading of a tax warehouse's regional settings (the warehouse, the domain's counters, its regional setting with the
// warehouse's details, its declaration settings) and the check made before its electronic DRM is switched on. Served by 014's
// ParamGenerauxRegionauxService.
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IParamGenerauxComptaMatService
    {
        [OperationContract]
        void ChargerParamGenerauxComptaMat(Guid entrFiscId, ref EntrFisc entrFisc, ref ParamDomaine paramDomaine, ref ParamRegion paramRegion,
            ref ParamEntrFisc paramEntrFisc, ref BusinessResult businessResult);

        [OperationContract]
        BusinessResult ControlerActivationDRMDematerialisation(EntrFisc entrFisc, string paysAppli);
    }
}
