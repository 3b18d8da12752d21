// Stands in for the maker's item module (Lanlavik.Windows.Data.UIItemModule: Context, Instance<T>()): the module's object
// context, which the prints it starts share (their SetContext), and the shared instance of a type (as InstanceFor<T>()).
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        private ObjectContext _context;

        /// <summary>The module's object context.</summary>
        public ObjectContext Context
        {
            get { return _context ?? (_context = new ObjectContext(this)); }
        }

        /// <summary>The shared instance of this type.</summary>
        public T Instance<T>() where T : class, new()
        {
            return InstanceFor<T>();
        }
    }
}
