/*
 * Loads the list of interventions ordered by date from InterventionDAL1270, passing
 * interventionInfosACharger straight through to it.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class InterventionService1270 : ServiceBase, IInterventionService1270
    {
        public BusinessResult<List<Intervention1270>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum1270 interventionInfosACharger)
        {
            BusinessResult<List<Intervention1270>> br = new BusinessResult<List<Intervention1270>>();
            // The same result object collects the DAL's errors and carries the returned list.
            br.Value = InterventionDAL1270.ChargerInterventionsOrdonneesParDate(interventionInfosACharger, br);
            return br;
        }
    }
}
