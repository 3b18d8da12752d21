using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface de service RegulActivationDRMDematAlcoolService.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRegulActivationDRMDematAlcoolService : IServiceBase
    {
        /// <see cref="IRegulActivationDRMDematAlcoolService.SauverParamRegionaux"/>
        [OperationContract]
        BusinessResult SauverParamRegionaux(EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, ParamDomaine paramDomaine, ParamRegion paramRegion,
            ContexteJournal contexteJournal, Boolean regulDematAlcoolNecessaire, Boolean estRegistreDeCave, out Guid paramEntrFiscId);
    }

}
