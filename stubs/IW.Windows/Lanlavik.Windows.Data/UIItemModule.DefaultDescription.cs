// Stands in for the maker's item module base (UIItemModule.DefaultDescription, InstanceFor<T>(description),
// CanExecuteDefault): a module asks for its data providers with its default description, which gives the shared
// instance of each (the one of the provider's own DefaultDescription when it has one); a command with no rule of its
// own can run when the module has a current item.
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>The description the module's providers are asked with: their shared instances.</summary>
        protected static readonly IObjectDescription DefaultDescription = new DescriptionInstancesPartagees();

        /// <summary>The instance described: the one of a typed description, else the shared instance of the type.</summary>
        public T InstanceFor<T>(IObjectDescription description) where T : class, new()
        {
            var typee = description as IObjectDescription<T>;
            return typee != null ? ObjectContext.Resolve(typee) : ObjectContext.ResolveType<T>();
        }

        /// <summary>The default rule of a command: the module shows an item.</summary>
        public bool CanExecuteDefault()
        {
            return CurrentItem != null;
        }

        private sealed class DescriptionInstancesPartagees : IObjectDescription
        {
        }
    }
}
