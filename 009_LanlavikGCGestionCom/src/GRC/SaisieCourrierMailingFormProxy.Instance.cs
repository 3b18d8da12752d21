// Written from its caller (part 015's customer/supplier contacts, which close the mailing entry through
// UIFormProxy<SaisieCourrierMailingFormProxy> and open the new one through SaisieCourrierMailingFormProxy.Instance):
// the proxy's one instance, the same as UIFormProxy's, so the entry closed is the one opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieCourrierMailingFormProxy
    {
        public static SaisieCourrierMailingFormProxy Instance
        {
            get { return UIFormProxy<SaisieCourrierMailingFormProxy>.Instance; }
        }
    }
}
