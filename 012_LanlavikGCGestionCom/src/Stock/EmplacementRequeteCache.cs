/*
 * Specializes RequeteCacheBase for Guid keys and Emplacement values without adding any members.
 */
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class EmplacementRequeteCache : RequeteCacheBase<Guid, Emplacement>
    {
    }
}
