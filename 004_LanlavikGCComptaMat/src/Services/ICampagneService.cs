// Missing from the first commit, written from their callers (part 005's electronic-filing data provider): the latest
// campaign of a tax warehouse, which CampagneService already answers, offered to the client; and the contract of the
// grouped INAO codes of an electronic-filing portal (served by 014's ParamGenerauxRegionauxService).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface ICampagneService
    {
        [OperationContract]
        BusinessResult<Campagne> ChargerDerniereCampagne(Guid entrFiscId);
    }

    [ServiceContract]
    [StandardFaults]
    public partial interface IParamGenerauxComptaMatService : IServiceBase
    {
        /// <summary>Les codes INAO regroupés du portail, par code INAO.</summary>
        [OperationContract]
        BusinessResult<Dictionary<string, DrmDematCodeInaoRegroupement>> ChargerListeDrmDematCodeInaoRegroupement(ParametreCst.TypeDRMPortailDemat typeDRMPortailDemat);
    }
}
