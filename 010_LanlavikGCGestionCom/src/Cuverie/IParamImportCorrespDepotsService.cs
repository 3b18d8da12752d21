// Missing from the first commit, written from its implementation (part 006 ParamImportCorrespDepotsService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamImportCorrespDepotsService : IServiceBase
    {
        [OperationContract]
        BusinessResult SauverCorrespondance(ParamImportCorrespDepots correspondance);

        [OperationContract]
        BusinessResult SauverListeCorrespondances(List<ParamImportCorrespDepots> listeCorrespondances);

        [OperationContract]
        BusinessResult<List<ParamImportCorrespDepots>> ChargerListeCorrespondances();

        [OperationContract]
        BusinessResult<ParamImportCorrespDepots> ChargerCorrespondanceParCodeV8(string codeV8);
    }
}
