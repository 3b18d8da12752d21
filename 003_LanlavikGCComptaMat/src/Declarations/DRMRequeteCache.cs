using System;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour le client.
    /// Stockage du get Transport.
    /// </summary>
    [DataContract]
    public class DRMRequeteCache : RequeteCacheBase<Guid, DRM>
    {
    }
}
