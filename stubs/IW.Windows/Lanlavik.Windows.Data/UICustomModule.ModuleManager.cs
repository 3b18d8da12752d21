// Stands in for the maker's custom module with a manager of its own (Lanlavik.Windows.Data.UICustomModule<TEntity, TModuleManager>):
// the module's Manager is one of the manager type the module names, made with the module.
namespace Lanlavik.Windows.Data
{
    public partial class UICustomModule<TEntity, TModuleManager> : UICustomModule<TEntity>
        where TEntity : class, new()
        where TModuleManager : UIModuleManager, new()
    {
        public UICustomModule(params UIModuleOption[] options) : base(options) { UtiliserManager(new TModuleManager()); }

        /// <summary>The module's manager, of the type the module names.</summary>
        public new TModuleManager Manager { get { return (TModuleManager)base.Manager; } }
    }

    public partial class UICustomModule<TEntity>
    {
        /// <summary>Makes this manager the module's own.</summary>
        internal void UtiliserManager(ModuleManager manager)
        {
            manager.Owner = this;
            _manager = manager;
        }
    }
}
