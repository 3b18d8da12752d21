/*
 * Exposes loading, saving and deleting of PlanCave records by forwarding each call to PlanCaveDAL,
 * with a new BusinessResult handed back through an out parameter that the DAL calls fill in.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    public class PlanCaveService : Lanlavik.ServiceModel.ServiceBase, IPlanCaveService
    {
        #region Members of IPlanCaveService

        public PlanCave ChargerPlanCaveParId(Guid id, out BusinessResult br)
        {
            br = new BusinessResult();
            return DAL.PlanCaveDAL.ChargerPlanCaveParId(id, br);
        }

        public IList<PlanCave> ChargerPlansCavesSeulement(out BusinessResult br)
        {
            br = new BusinessResult();
            return DAL.PlanCaveDAL.ChargerListePlansCavesSeulement(br);
        }

        public void SauverPlanCave(PlanCave planCave, out BusinessResult br)
        {
            br = new BusinessResult();
            using (Common.GCDataAccessSession dac = new Common.GCDataAccessSession(br, typeof(PlanCaveService)))
            {
                // Saving replaces by id: any existing record with this id is deleted first, then
                // the given one is inserted, and a failed delete skips the insert.
                DAL.PlanCaveDAL.SupprimerPlanCaveParId(planCave.Id, br);
                if (br.IsSuccess)
                {
                    DAL.PlanCaveDAL.AjouterPlanCave(planCave, br);
                    if (br.IsSuccess)
                    {
                        // Reached only when both the delete and the insert report success;
                        // otherwise the session is disposed without Complete.
                        dac.Complete();
                    }
                }
            }
        }

        public void SupprimerPlanCaveParId(Guid id, out BusinessResult br)
        {
            br = new BusinessResult();
            DAL.PlanCaveDAL.SupprimerPlanCaveParId(id, br);
        }

        #endregion Members of IPlanCaveService
    }
}
