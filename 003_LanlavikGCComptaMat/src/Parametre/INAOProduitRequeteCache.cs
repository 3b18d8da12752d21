/*
 * Binds RequeteCacheBase to integer keys and INAOProduit values without adding any members.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class INAOProduitRequeteCache : RequeteCacheBase<int, INAOProduit>
    {
    }
}
