// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (part 015's standard import
// interop manager, which runs it from the native side and reads back its error report, a MessageRapportErreurUI): the proxy
// of the module that imports the article families (ImportFamArtModule, part 015, beside the products' import wizard).
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.Produits
{
    public partial class ImportFamArtModuleProxy : ModuleProxy
    {
        protected override string ModuleTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Produits.ImportFamArtModule, GC.GestionCom.UI"; }
        }
    }
}
