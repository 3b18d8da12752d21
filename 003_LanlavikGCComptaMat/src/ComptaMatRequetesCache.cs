using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// DataContract representant les cache du domaine ComptaMat
    /// </summary>
    [DataContract]
    public class ComptaMatRequetesCache : RequetesCacheBase
    {
    }
}
