// Stand-in for the maker's framework (Lanlavik.Data): the key that identifies an entity in the
// session caches (the technical key of a cached query).
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    [DataContract]
    public partial class EntityKey
    {
    }
}
