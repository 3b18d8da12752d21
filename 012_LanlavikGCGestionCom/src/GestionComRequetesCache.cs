/*
 * Serializable cache-request type that adds no members to RequetesCacheBase.
 */
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom
{
    [DataContract]
    public class GestionComRequetesCache : RequetesCacheBase
    {
    }
}
