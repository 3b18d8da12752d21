using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>Base item module of the GC screens: the framework's item module over one entity view.</summary>
    public abstract partial class UIItemModuleGC<TEntity, TView> : UIItemModule<TEntity, TView>
        where TEntity : class where TView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
    {
        protected UIItemModuleGC() { }

        protected UIItemModuleGC(params UIModuleOption[] options) : base(options) { }
    }
}
