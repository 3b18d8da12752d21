/*
 * Treats two TiersZoneLibre entries as equal when GuidHelper finds their Ids equal, and hashes on
 * the Id so that lookups and grouping work by Id.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class ZoneLibreTiersGuidEqualityComparer : EqualityComparer<TiersZoneLibre>
    {
        public override bool Equals(TiersZoneLibre x, TiersZoneLibre y)
        {
            return GuidHelper.IsEqual(x.Id, y.Id);
        }

        public override int GetHashCode(TiersZoneLibre obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
