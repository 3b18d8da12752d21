/*
 * Binds the generic RequeteCacheBase to integer keys and INAOAppellation values, adding no
 * members.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class INAOAppellationRequeteCache : RequeteCacheBase<int, INAOAppellation>
    {
    }
}
