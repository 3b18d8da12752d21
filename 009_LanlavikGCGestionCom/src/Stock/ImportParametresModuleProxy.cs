// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (part 015's standard import
// interop manager, which runs it from the native side to import the cellar's standard settings): the proxy of that
// import's module (ImportParametresModule, part 015, beside the inventory imports).
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ImportParametresModuleProxy : ModuleProxy
    {
        protected override string ModuleTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.ImportParametresModule, GC.GestionCom.UI"; }
        }
    }
}
