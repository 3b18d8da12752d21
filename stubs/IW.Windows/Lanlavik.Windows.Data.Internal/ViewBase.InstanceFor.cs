// Stands in for the maker's view (Lanlavik.Windows.Data.Internal.ViewBase.InstanceFor<T>()): the shared object of a type,
// the one its module hands out (the disgorging lines read the depot services so).
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>The shared object of this type.</summary>
        public T InstanceFor<T>() where T : class, new() { return ModuleInstances.For<T>(); }
    }
}
