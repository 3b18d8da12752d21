// Missing from the first commit, written from its caller (part 015's article interop manager, which opens it from the
// native side, not modal): the proxy of the CodeOnLine partner's settings and sending window; the form is found by its name.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    public class SaisieCodeOnLineFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm, GC.GestionCom.UI"; }
        }
    }
}
