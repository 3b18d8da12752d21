/*
 * Lookup filter for VinAlc holding a single EstAffichageCode flag.
 */
using Lanlavik.GC.Common;
using System;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class VinAlcLookupFilter
    {
        public bool EstAffichageCode { get; set; }
    }
}
