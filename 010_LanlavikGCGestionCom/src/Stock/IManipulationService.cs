// Missing from the first commit, written from its callers (ManipulationUIService of part 009, the harvest and
// downgrading screens of part 015): the contract of the handling operations (ComptaMat Manipulation entities).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    [ServiceContract]
    [StandardFaults]
    public interface IManipulationService : IServiceBase
    {
        /// <summary>Every handling operation.</summary>
        [OperationContract]
        BusinessResult<List<Manipulation>> ChargerManipulationListe();

        /// <summary>The handling operations stored for a wine/alcohol and a vintage.</summary>
        [OperationContract]
        BusinessResult<List<Manipulation>> ChargerManipulationListeVinAlc(Guid vinAlcId, Guid? millesimeId);
    }
}
