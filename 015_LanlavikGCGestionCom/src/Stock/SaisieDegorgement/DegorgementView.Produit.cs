// Missing from the first commit, written from its callers (IDegorgementView, which the disgorging views read, and the
// view's own pieces): the view of the product disgorged, over the reference property ProduitProperty of
// DegorgementView.cs, in the form of the generated views beside it (DegorgementDestinationView.Produit).
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    public partial class DegorgementView
    {
        public StockProduitView Produit
        {
            get { return this.GetValue<StockProduitView>(ProduitProperty); }
        }
    }
}
