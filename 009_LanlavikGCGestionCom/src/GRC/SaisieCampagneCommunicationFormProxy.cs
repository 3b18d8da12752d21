// Missing from the first commit, written from its callers (part 015's customer and supplier records, which refuse a deletion while a campaign is open): the proxy of GC.GestionCom.UI's SaisieCampagneCommunicationForm, found by its
// name; the callers ask whether the form it opened is showing.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieCampagneCommunicationFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieCampagneCommunicationForm, GC.GestionCom.UI"; }
        }
    }
}
