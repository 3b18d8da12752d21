/*
 * Data provider for payment screens that hands out the shared ModeReglementUIService and
 * DeviseUIService through InstanceFor. Its request-cache hooks do no work: nothing is loaded into
 * ReglementRequetesCache, and missing data is never reported.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.Rules;
using Lanlavik.GC.TPV;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Reglements
{
    public class ReglementDataProvider : DataProviderGCBase<ReglementDataProvider, ReglementRequetesCache>
    {
        public ModeReglementUIService ModeReglementUIService
        {
            get
            {
                return InstanceFor<ModeReglementUIService>();
            }
        }
        public DeviseUIService DeviseUIService
        {
            get
            {
                return InstanceFor<DeviseUIService>();
            }
        }
        protected override void ChargerRequetesCache(
            ReglementRequetesCache requetesCache, 
            out BusinessResult br)
        {
            // A new BusinessResult is returned without any loading, because this provider preloads
            // nothing.
            br = new BusinessResult();
        }

        protected override bool RechercherDonneesManquantes(ReglementRequetesCache requetesCache)
        {
            // Always false, so no missing data is ever reported for the request cache.
            return false;
        }
    }
}
