// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (015's invoicing company
// module, which opens the chart of accounts through it): the proxy of the accounting start module IsaComptaModule
// (part 015, GC.GestionCom.UI), which checks the user's access and launches the accounting program with the option.
using Lanlavik.Windows;

namespace Lanlavik.GC.Common.Compta
{
    public partial class IsaComptaModuleProxy : ModuleProxy
    {
        protected override string ModuleTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Compta.IsaComptaModule, GC.GestionCom.UI"; }
        }
    }
}
