/*
 * Specializes the generic request cache for Campagne values keyed by Guid.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class CampagneRequeteCache : Common.RequeteCacheBase<Guid, Campagne>
    {
    }
}
