// Missing from the first commit, written from their callers (part 005's e-declaration error report, part 015's
// documents and shipments): the proxies of the excise clearance and movement-document windows of GC.GestionCom.UI;
// the form is found by its name when it is opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class SaisieApurementFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Documents.SaisieApurementForm, GC.GestionCom.UI"; }
        }
    }

    public class SaisieTitreMouvementFormProxy : UIFormProxyBase
    {
        private static readonly SaisieTitreMouvementFormProxy _instance = new SaisieTitreMouvementFormProxy();

        /// <summary>The proxy that the documents' interop (TitreMouvementInteropUIManager) opens the entry through.</summary>
        public static SaisieTitreMouvementFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Documents.SaisieTitreMouvementForm, GC.GestionCom.UI"; }
        }
    }
}
