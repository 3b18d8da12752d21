/*
 * Empty data-contract subclass of RequetesCacheBase that declares no members of its own.
 */
using Lanlavik.Data.RequetesProxyCache;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class CommonRequetesCache : RequetesCacheBase
    {
    }
}
