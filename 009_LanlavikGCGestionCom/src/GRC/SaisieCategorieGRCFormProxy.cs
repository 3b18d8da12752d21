// Missing from the first commit, written from its callers (the GRC category and subject lookups of part 015): the proxy
// of the GRC category entry window, found by its name when it is opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class SaisieCategorieGRCFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.SaisieCategorieGRCForm, GC.GestionCom.UI"; }
        }
    }
}
