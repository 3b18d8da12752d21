// Missing from the first commit, written after the other form proxies of GC.GestionCom.UI: the proxy of the cellar register window
// (SaisieRegistreCaveForm), found by its name, through which the shell opens that screen.
namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRegistreCaveFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        private static readonly SaisieRegistreCaveFormProxy _instance = new SaisieRegistreCaveFormProxy();

        public static SaisieRegistreCaveFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveForm, GC.GestionCom.UI"; }
        }
    }
}
