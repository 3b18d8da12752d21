/*
 * Adds nothing to RequetesCacheBase; it only gives it a data contract type of its own in the
 * accounting namespace.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Compta
{
    [DataContract]
    public class ComptaRequetesCache : RequetesCacheBase
    {
    }
}
