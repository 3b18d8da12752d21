// Missing from the first commit, written after the other form proxies of GC.GestionCom.UI: the proxy of the DRM help print window
// (AideDRMAvanceeForm), found by its name, through which the shell opens that screen.
namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    public partial class AideDRMAvanceeFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        private static readonly AideDRMAvanceeFormProxy _instance = new AideDRMAvanceeFormProxy();

        public static AideDRMAvanceeFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.Dematerialisation.AideDRMAvanceeForm, GC.GestionCom.UI"; }
        }
    }
}
