/*
 * Specializes RequeteCacheBase for Guid keys and DepotSociete values without adding any members.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class DepotSocieteRequeteCache : RequeteCacheBase<Guid, DepotSociete>
    {
    }
}
