// Missing from the first commit, written from its callers (part 005's DRM print and part 015's inventory entry, which print
// the end-of-campaign inventory declaration, DAI): the contract of the DAI print data, served by ImpressionDAIService (014).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [ServiceContract]
    public partial interface IImpressionDAIService
    {
        /// <summary>The end-of-campaign stock lines and the capsule (CRD) summary lines of the warehouse's DAI at that date.</summary>
        [OperationContract]
        BusinessResult ChargerDAIIterations(EntrFisc entrFisc, DateTime dtFinCampagne, bool capsStockPhyLivVte, out List<DAIIterationSTOCKFINCPG> iterationsStockFinCpg, out List<DAIIterationRecapCRD> iterationsRecapCrd);
    }
}
