using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface de service RegCaveParamDomaineService.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRegCaveParamDomaineService : IServiceBase
    {
        #region Méthodes métier

        /// <see cref="IRegCaveParamDomaineService.ChargerRegCaveParamDomaine"/>
        [OperationContract]
        RegCaveParamDomaine ChargerRegCaveParamDomaine(out BusinessResult businessResult);

        /// <see cref="IRegCaveParamDomaineService.SauverRegCaveParamDomaine"/>
        [OperationContract]
        void SauverRegCaveParamDomaine(RegCaveParamDomaine regCaveParamDomaine, out BusinessResult businessResult);

        /// <see cref="IRegCaveParamDomaineService.SauverCheminExport"/>
        [OperationContract]
        void SauverCheminExport(string valeurParam, out BusinessResult businessResult);

        /// <see cref="IRegCaveParamDomaineService.SauverConversionV11Incomplete"/>
        [OperationContract]
        void SauverConversionV11Incomplete(bool valeurParam, out BusinessResult businessResult);

        /// <see cref="IRegCaveParamDomaineService.RenvoyerEtIncrementerNrLiaison"/>
        [OperationContract]
        int RenvoyerEtIncrementerNrLiaison(out BusinessResult businessResult);

        #endregion Méthodes métier
    }
}
