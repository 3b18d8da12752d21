// Missing from the first commit, written from its callers (part 005's DRM print and part 015's inventory entry, through
// IImpressionDAIService, part 004): the lines of the end-of-campaign inventory declaration (DAI). No file shows how its stock
// and capsule lines are worked out from the inventory and the movements; the service answers with an error saying so, and
// the lists empty, rather than figures of its own invention.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class ImpressionDAIService : ServiceBase, IImpressionDAIService
    {
        public BusinessResult ChargerDAIIterations(EntrFisc entrFisc, DateTime dtFinCampagne, bool capsStockPhyLivVte, out List<DAIIterationSTOCKFINCPG> iterationsStockFinCpg, out List<DAIIterationRecapCRD> iterationsRecapCrd)
        {
            iterationsStockFinCpg = new List<DAIIterationSTOCKFINCPG>();
            iterationsRecapCrd = new List<DAIIterationRecapCRD>();
            var businessResult = new BusinessResult();
            businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, ImpressionDRMService.CalculDRMIndisponible);
            return businessResult;
        }
    }
}
