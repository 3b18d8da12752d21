// Missing from the first commit, written after the other form proxies of GC.GestionCom.UI: the proxy of the stock menu settings window
// (SaisieParamMenuStockForm), found by its name, through which the shell opens that screen.
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieParamMenuStockFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        private static readonly SaisieParamMenuStockFormProxy _instance = new SaisieParamMenuStockFormProxy();

        public static SaisieParamMenuStockFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieParamMenuStockForm, GC.GestionCom.UI"; }
        }
    }
}
