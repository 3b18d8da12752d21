// Stands in for the maker's lookup module base (UILookupModuleBase.DefaultDescription, InstanceFor<T>(description)): a
// lookup asks for the UI services it loads its items through with its default description, which gives the shared
// instance of each service (the one of the service's own DefaultDescription when it has one).
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        /// <summary>The description the lookup's services are asked with: their shared instances.</summary>
        protected static readonly IObjectDescription DefaultDescription = new DescriptionServicesPartages();

        /// <summary>The service described: the one of a typed description, else the shared instance of the type.</summary>
        public T InstanceFor<T>(IObjectDescription description) where T : class, new()
        {
            var typee = description as IObjectDescription<T>;
            return typee != null ? ObjectContext.Resolve(typee) : ObjectContext.ResolveType<T>();
        }

        private sealed class DescriptionServicesPartages : IObjectDescription
        {
        }
    }
}
