// Missing from the first commit, written from its callers (the inventory entry, which opens the start-up inventory wizard
// on the parameters of the inventory; the wizard fills their lines): the proxy of AssistantInventaireDemarrageForm, named
// by its type name.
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
