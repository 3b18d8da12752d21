// The module state that the views of a GC screen set on their module (IUIModule.IsCriticalState): true once the
// screen is to close. Held by the GC's own list modules like by the framework's.
namespace Lanlavik.GC.Common
{
    public abstract partial class FiltreListeModule<TFiltre, TFiltreView>
    {
        /// <summary>True once the screen is to close.</summary>
        public bool IsCriticalState { get; set; }
    }

    public abstract partial class NavigationListeModule<TEntity, TView>
    {
        /// <summary>True once the screen is to close.</summary>
        public bool IsCriticalState { get; set; }
    }
}
