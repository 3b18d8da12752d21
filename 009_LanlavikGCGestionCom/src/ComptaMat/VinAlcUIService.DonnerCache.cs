// Missing from the first commit, written from its caller (part 005's register print, which names the Champagne register of
// each line from the wines and spirits it has loaded): the client cache of the wines and spirits itself.
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcUIService
    {
        public Cache<Guid, VinAlc> DonnerCache()
        {
            return Cache;
        }
    }
}
