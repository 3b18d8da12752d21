// Missing from the first commit, written after the other form proxies of GC.GestionCom.UI: the proxy of the window justifying the GC stock against the excise stock
// (JustificationStockGcComptaMatForm), found by its name, through which the shell opens that screen.
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class JustificationStockGcComptaMatFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        private static readonly JustificationStockGcComptaMatFormProxy _instance = new JustificationStockGcComptaMatFormProxy();

        public static JustificationStockGcComptaMatFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.JustificationStockGcComptaMatForm, GC.GestionCom.UI"; }
        }
    }
}
