// Missing from the first commit (GC's own ComptaMat service), written from its callers (part 015's movement-title entry,
// which finds the bonded warehouses of a document's depots): the distinct bonded warehouses that a company has on some
// depots, read from GCGestCom.DepotSociete as the date checks of MvtComptaMatService read them.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IEntrFiscService
    {
        [OperationContract]
        List<Guid> DonnerListeEntrFiscIdDepotSociete(Guid societeId, List<Guid> depotIds, out BusinessResult businessResult);
    }

    public partial class EntrFiscService
    {
        /// <summary>The bonded warehouses (distinct, set) that the company has on these depots; none for no depot.</summary>
        public List<Guid> DonnerListeEntrFiscIdDepotSociete(Guid societeId, List<Guid> depotIds, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            List<Guid> entrepots = new List<Guid>();
            if (depotIds == null || depotIds.Count == 0)
            {
                return entrepots;
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                entrepots = Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatService.EntrepotsFiscaux(session, societeId, depotIds);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return entrepots;
        }
    }
}
