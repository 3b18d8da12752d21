// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (part 015's standard import
// interop manager, which runs it from the native side to import the containers' inventory): the proxy of that import's
// module (ImportInventairesModule, part 015, beside the articles' inventory import ImportInventairesArticlesModule).
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ImportInventairesModuleProxy : ModuleProxy
    {
        protected override string ModuleTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.ImportInventairesModule, GC.GestionCom.UI"; }
        }
    }
}
