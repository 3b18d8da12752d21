// Stands in for the maker's InstanceFor<T>() on any object provider, as the Lanlavik.* files that do not open
// Lanlavik.ComponentModel reach it: the same lookup as Lanlavik.ComponentModel.ObjectProviderExtensions.
using Lanlavik.ComponentModel;

namespace Lanlavik
{
    public static class ObjectProviderInstanceForExtensions
    {
        public static T InstanceFor<T>(this IObjectProvider provider) where T : class, new()
        {
            return Lanlavik.ComponentModel.ObjectProviderExtensions.InstanceFor<T>(provider);
        }
    }
}
