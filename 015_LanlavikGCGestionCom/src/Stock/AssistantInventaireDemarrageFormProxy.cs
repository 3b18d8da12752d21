// Missing from the first commit, written from its callers (the inventory entry, which opens the start-up inventory wizard
// on the parameters of the inventory; the wizard fills their lines): the proxy of AssistantInventaireDemarrageForm. It names
// the form by its type name, as the wizard's code-behind is not in the build yet: while it is not, opening it refuses with
// the framework's "form not available".
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AssistantInventaireDemarrageFormProxy : UIFormProxyBase
    {
        private static readonly AssistantInventaireDemarrageFormProxy _instance = new AssistantInventaireDemarrageFormProxy();

        public static AssistantInventaireDemarrageFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrageForm, GC.GestionCom.UI"; }
        }
    }
}
