// Missing from the first commit, written from their callers (the lookups of part 015's third-party screens):
// the proxies of the code/label entry windows; the form is found by its name when it is opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class TypeMessInstFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.TypeMessInstForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieFonctionInterlocuteurFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieFonctionInterlocuteurForm, GC.GestionCom.UI"; }
        }
    }
}
