// GC's own proxy (GC.Common.UI), missing from the first commit, written from its caller (part 015's connector reception
// summary, whose "show errors" command opens it on the report of the CSV files it could not read): the proxy of the
// import report window, which opens the window modal on the report (ParamMessageRapportErreurUI) with the buttons given.
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    public partial class RapportErreurFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(RapportErreurForm).AssemblyQualifiedName; }
        }
    }
}
