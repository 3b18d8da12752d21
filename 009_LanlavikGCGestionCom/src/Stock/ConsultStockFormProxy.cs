// Missing from the first commit, written after the other form proxies of GC.GestionCom.UI: the proxy of the stock
// consultation window (ConsultStockForm), found by its name, through which the shell opens that screen.
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        private static readonly ConsultStockFormProxy _instance = new ConsultStockFormProxy();

        public static ConsultStockFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.ConsultStockForm, GC.GestionCom.UI"; }
        }
    }
}
