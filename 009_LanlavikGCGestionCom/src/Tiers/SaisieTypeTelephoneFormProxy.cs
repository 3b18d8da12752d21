// Missing from the first commit, written from its caller (the telephone-type lookup of part 015): the proxy of the
// telephone-type entry window, found by its name when it is opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class SaisieTypeTelephoneFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieTypeTelephoneForm, GC.GestionCom.UI"; }
        }
    }
}
