// Missing from the first commit, written from its caller (part 005's regional details window, which saves the details of a
// custom regional setting): the setting dropped from the client cache, for every bonded warehouse it was kept for, so that it
// is read again from IParamRegionService.
using System;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParamRegionUIService
    {
        public void InvaliderElement(ParamRegion paramRegion)
        {
            foreach (Guid entrFiscId in _parEntrFisc.Where(p => p.Value != null && paramRegion != null
                && string.Equals(p.Value.Id, paramRegion.Id, StringComparison.Ordinal)).Select(p => p.Key).ToList())
            {
                _parEntrFisc.Remove(entrFiscId);
            }
        }
    }
}
