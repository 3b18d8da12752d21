// Missing from the first commit, written from its callers (part 005's print rules open the wine family of a product
// with no appellation; part 015's stock screens): the proxy of the wine family entry window of part 015, found by its
// name when it is opened.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public partial class SaisieFamVinAlcFormProxy : UIFormProxyBase
    {
        private static readonly SaisieFamVinAlcFormProxy _instance = new SaisieFamVinAlcFormProxy();

        public static SaisieFamVinAlcFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamVinAlcForm, GC.GestionCom.UI"; }
        }
    }
}
