// Stands in for the maker's InstanceFor<T>() on any object provider (Lanlavik.ComponentModel): the provider's instance
// of the type's public static DefaultDescription when it has one, else the shared instance of the type.
using System.Reflection;

namespace Lanlavik.ComponentModel
{
    public static partial class ObjectProviderExtensions
    {
        public static T InstanceFor<T>(this IObjectProvider provider) where T : class, new()
        {
            var field = typeof(T).GetField("DefaultDescription", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            var description = field == null ? null : field.GetValue(null) as IObjectDescription<T>;
            return description != null ? provider.InstanceFor(description) : ObjectContext.ResolveType<T>();
        }
    }
}
