// Stand-in for the maker's framework (Lanlavik.Data.EntityKey.Match): whether the key is the key of that entity (its type and
// the values of its [Key] properties, as EntityKey.Create builds it).
namespace Lanlavik.Data
{
    public partial class EntityKey
    {
        public bool Match(object entity)
        {
            return entity != null && Equals(Create(entity));
        }
    }
}
