/*
 * Binds RequeteCacheBase to integer keys and INAODenomination values, adding no members of its
 * own.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class INAODenominationRequeteCache : RequeteCacheBase<int, INAODenomination>
    {
    }
}
