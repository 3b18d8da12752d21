// Stands in for the maker's manager of a screen's item module (Lanlavik.Windows.Data.UIModuleManager): the module manager
// that a module's Manager is cast to for the layout events (LoadFormatState / SaveFormatState) of the form showing it.
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIModuleManager : ModuleManager
    {
    }
}
