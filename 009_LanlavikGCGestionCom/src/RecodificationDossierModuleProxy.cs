// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (InitialisationBusinessDataProvider):
// the proxy of the module that recodes a newly initialised dossier and says how it ends (ParamRecodif): GC.Common.UI's
// RecodificationDossierModule.
using Lanlavik.Windows;

namespace Lanlavik.GC
{
    public partial class RecodificationDossierModuleProxy : ModuleProxy
    {
        protected override string ModuleTypeName
        {
            get { return "Lanlavik.GC.Common.RecodificationDossierModule, GC.Common.UI"; }
        }
    }
}
