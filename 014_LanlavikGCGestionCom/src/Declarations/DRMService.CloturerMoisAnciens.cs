// Missing from the first commit, written from its callers: the contract's closing of the old months takes its result as out
// (part 005's closing screen), the service's own method as ref (part 014's inventories); the contract's runs the same closing.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class DRMService
    {
        void IDRMService.CloturerMoisAnciens(DRM drm, DateTime dtLimite, ExoComptaMat exoComptaSocieNegociant, bool sansEdition, out BusinessResult businessResult)
        {
            businessResult = null;
            CloturerMoisAnciens(drm, dtLimite, exoComptaSocieNegociant, sansEdition, ref businessResult);
        }
    }
}
