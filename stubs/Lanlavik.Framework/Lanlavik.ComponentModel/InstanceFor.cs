// Stand-in for the maker's framework (Lanlavik.ComponentModel): InstanceFor<T>() without a
// description, which gives the shared instance of a type: the one of its public static
// DefaultDescription when it has one, else one instance per type built with new T().
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lanlavik.ComponentModel
{
    public partial class ObjectContext
    {
        private static readonly Dictionary<Type, object> InstancesByType = new Dictionary<Type, object>();

        public T InstanceFor<T>() where T : class, new()
        {
            return ResolveType<T>();
        }

        public static T ResolveType<T>() where T : class, new()
        {
            var field = typeof(T).GetField("DefaultDescription", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            var description = field == null ? null : field.GetValue(null) as IObjectDescription<T>;
            if (description != null)
            {
                return Resolve(description);
            }
            lock (InstancesByType)
            {
                object instance;
                if (!InstancesByType.TryGetValue(typeof(T), out instance))
                {
                    instance = new T();
                    InstancesByType.Add(typeof(T), instance);
                }
                return (T)instance;
            }
        }
    }

}

namespace Lanlavik.Data
{
    using Lanlavik.ComponentModel;

    public abstract partial class BusinessDataProviderBase
    {
        public T InstanceFor<T>() where T : class, new()
        {
            return ObjectContext.ResolveType<T>();
        }
    }
}

namespace Lanlavik.Runtime.InteropServices
{
    using Lanlavik.ComponentModel;

    public abstract partial class NativeObjectBase
    {
        public T InstanceFor<T>() where T : class, new()
        {
            return ObjectContext.ResolveType<T>();
        }
    }
}
