// Stands in for more of the maker's link between a view and its module (Lanlavik.Windows.Data.IUIModule.Manager): a view
// reaches the manager of the module that runs it, to run the module's commands (a free zone saves its settings first).
namespace Lanlavik.Windows.Data
{
    public partial interface IUIModule
    {
        /// <summary>The manager that runs the module's commands.</summary>
        ModuleManager Manager { get; }
    }

    public abstract partial class UIItemModule<TEntity, TView>
    {
        ModuleManager IUIModule.Manager { get { return Manager; } }
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        ModuleManager IUIModule.Manager { get { return Manager; } }
    }
}
